// Stand-in for the paid Aspose.Cells library: one sheet (an NPOI sheet).
using NPOI.SS.UserModel;

namespace Aspose.Cells
{
  public class Worksheet
  {
    readonly Workbook wb;
    internal readonly ISheet Sheet;
    internal Worksheet(Workbook workbook, ISheet sheet) { wb = workbook; Sheet = sheet; }

    public string Name { get { return Sheet.SheetName; } }
    public bool IsVisible { set { wb.Book.SetSheetHidden(wb.Book.GetSheetIndex(Sheet), value ? SheetState.Visible : SheetState.Hidden); } }

    /// <summary>Copies the cell values and column widths of a sheet (of any workbook) into this one, fitted to one printed page.</summary>
    public void Copy(Worksheet sourceSheet)
    {
      ISheet from = sourceSheet.Sheet;
      DataFormatter formatter = new DataFormatter();
      int columns = 0;
      for (int r = from.FirstRowNum; r <= from.LastRowNum; r++)
      {
        IRow src = from.GetRow(r);
        if (src == null) continue;
        IRow row = Sheet.GetRow(r) ?? Sheet.CreateRow(r);
        for (int c = 0; c < src.LastCellNum; c++)
        {
          ICell cell = src.GetCell(c);
          if (cell == null) continue;
          // Formulas land as their cached results in this stub, unlike Aspose.Cells, whose Copy
          // keeps the formulas.
          CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
          if (type == CellType.Numeric && !DateUtil.IsCellDateFormatted(cell)) row.CreateCell(c).SetCellValue(cell.NumericCellValue);
          else if (type == CellType.Boolean) row.CreateCell(c).SetCellValue(cell.BooleanCellValue);
          else row.CreateCell(c).SetCellValue(cell.CellType == CellType.Formula && type == CellType.String ? cell.StringCellValue : formatter.FormatCellValue(cell));
        }
        columns = System.Math.Max(columns, src.LastCellNum);
      }
      for (int c = 0; c < columns; c++) Sheet.SetColumnWidth(c, System.Math.Min(from.GetColumnWidth(c), 255 * 256));
      Sheet.FitToPage = true;
      Sheet.PrintSetup.FitWidth = 1; Sheet.PrintSetup.FitHeight = 1;
    }
  }
}
