// Stand-in for the paid Aspose.Cells library: renders a sheet through LibreOffice (PDF) and pdftoppm.
namespace Aspose.Cells.Rendering
{
  public class SheetRender
  {
    readonly Worksheet sheet; readonly ImageOrPrintOptions options;
    public SheetRender(Worksheet worksheet, ImageOrPrintOptions options) { sheet = worksheet; this.options = options; }

    /// <summary>The sheet on one page, encoded in the chosen format (EMF/WMF as PNG) so that Image.Save(path) keeps it.</summary>
    public System.Drawing.Bitmap ToImage(int pageIndex)
    {
      Workbook one = new Workbook { Book = new NPOI.XSSF.UserModel.XSSFWorkbook() };
      one.Worksheets.Add(sheet.Name).Copy(sheet);
      System.IO.MemoryStream pdf = new System.IO.MemoryStream();
      one.Save(pdf, new PdfSaveOptions(SaveFormat.Pdf));
      byte[] png = Tools.Render(pdf.ToArray(), pageIndex + 1, 150, false);
      System.Drawing.Imaging.ImageFormat format = options.ImageFormat;
      if (format == null || format.Guid == System.Drawing.Imaging.ImageFormat.Emf.Guid || format.Guid == System.Drawing.Imaging.ImageFormat.Wmf.Guid) format = System.Drawing.Imaging.ImageFormat.Png;
      System.IO.MemoryStream ms = new System.IO.MemoryStream();
      using (System.Drawing.Image img = System.Drawing.Image.FromStream(new System.IO.MemoryStream(png))) img.Save(ms, format);
      return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(ms);
    }
  }
}
