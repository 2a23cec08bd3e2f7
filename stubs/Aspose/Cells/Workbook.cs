// Stand-in for the paid Aspose.Cells library: a workbook held by NPOI (xls/xlsx); LibreOffice makes its PDF.
using System.Collections.Generic;
using System.IO;
using NPOI.SS.UserModel;

namespace Aspose.Cells
{
  public class Workbook : System.IDisposable
  {
    internal IWorkbook Book;

    public Workbook() { Book = new NPOI.HSSF.UserModel.HSSFWorkbook(); Book.CreateSheet("Sheet1"); }
    public Workbook(Stream stream) { Book = WorkbookFactory.Create(new MemoryStream(Tools.ReadAll(stream))); }

    /// <summary>One sheet per page, one row per text line (PDF to Excel).</summary>
    internal static Workbook FromPages(List<string> pages)
    {
      Workbook wb = new Workbook();
      wb.Worksheets.Clear();
      for (int i = 0; i < pages.Count; i++)
      {
        ISheet sheet = wb.Book.CreateSheet("Sheet" + (i + 1));
        string[] lines = pages[i].Replace("\r", "").Split('\n');
        for (int r = 0; r < lines.Length; r++) sheet.CreateRow(r).CreateCell(0).SetCellValue(lines[r]);
      }
      return wb;
    }

    public WorksheetCollection Worksheets { get { return new WorksheetCollection(this); } }

    /// <summary>Format from the extension: .xlsx, .txt, .pdf, else .xls.</summary>
    public void Save(string fileName)
    {
      string ext = Path.GetExtension(fileName).ToLower();
      using (FileStream fs = new FileStream(fileName, FileMode.Create))
        if (ext == ".txt") Save(fs, new TxtSaveOptions());
        else if (ext == ".pdf") Save(fs, new PdfSaveOptions(SaveFormat.Pdf));
        else Write(fs, ext == ".xlsx");
    }

    public void Save(Stream stream, SaveFormat saveFormat)
    {
      if (saveFormat == SaveFormat.Pdf) Save(stream, new PdfSaveOptions(saveFormat));
      else Write(stream, Book is NPOI.XSSF.UserModel.XSSFWorkbook);
    }

    /// <summary>Text: the active sheet, cells joined by the separator. PDF: the visible sheets, each fitted to one page.</summary>
    public void Save(Stream stream, SaveOptions saveOptions)
    {
      if (saveOptions is TxtSaveOptions txt)
      {
        DataFormatter formatter = new DataFormatter();
        System.Text.StringBuilder text = new System.Text.StringBuilder();
        ISheet sheet = Book.GetSheetAt(Book.ActiveSheetIndex);
        for (int r = 0; r <= sheet.LastRowNum; r++)
        {
          IRow row = sheet.GetRow(r);
          List<string> cells = new List<string>();
          for (int c = 0; row != null && c < row.LastCellNum; c++) cells.Add(row.GetCell(c) == null ? "" : formatter.FormatCellValue(row.GetCell(c)));
          text.Append(string.Join(txt.Separator.ToString(), cells)).Append("\r\n");
        }
        Tools.Write(stream, System.Text.Encoding.UTF8.GetBytes(text.ToString()));
        return;
      }
      Workbook visible = new Workbook { Book = new NPOI.XSSF.UserModel.XSSFWorkbook() };
      for (int i = 0; i < Book.NumberOfSheets; i++)
        if (!Book.IsSheetHidden(i)) visible.Worksheets.Add(Book.GetSheetName(i)).Copy(Worksheets[i]);
      MemoryStream xlsx = new MemoryStream();
      visible.Write(xlsx, true);
      Tools.Write(stream, Tools.Office(xlsx.ToArray(), ".xlsx", "pdf"));
    }

    /// <summary>Writes as .xlsx or .xls, copying the sheets when the held workbook is of the other kind.</summary>
    void Write(Stream stream, bool xlsx)
    {
      IWorkbook book = Book;
      if (xlsx != Book is NPOI.XSSF.UserModel.XSSFWorkbook)
      {
        Workbook copy = new Workbook { Book = xlsx ? (IWorkbook)new NPOI.XSSF.UserModel.XSSFWorkbook() : new NPOI.HSSF.UserModel.HSSFWorkbook() };
        for (int i = 0; i < Book.NumberOfSheets; i++) copy.Worksheets.Add(Book.GetSheetName(i)).Copy(Worksheets[i]);
        book = copy.Book;
      }
      MemoryStream ms = new MemoryStream();
      book.Write(ms, true);
      Tools.Write(stream, ms.ToArray());
    }

    public void Dispose() { }
  }
}
