// Stand-in for the paid Aspose.Cells library: the sheets of a workbook, 0-based.
namespace Aspose.Cells
{
  public class WorksheetCollection
  {
    readonly Workbook wb;
    internal WorksheetCollection(Workbook workbook) { wb = workbook; }

    public int Count { get { return wb.Book.NumberOfSheets; } }
    public int ActiveSheetIndex { set { wb.Book.SetActiveSheet(value); } }
    public Worksheet this[int index] { get { return new Worksheet(wb, wb.Book.GetSheetAt(index)); } }
    /// <summary>
    /// A missing name gives a Worksheet here; Aspose gives null.
    /// </summary>
    public Worksheet this[string sheetName] { get { return new Worksheet(wb, wb.Book.GetSheet(sheetName)); } }
    public Worksheet Add(string sheetName) { return new Worksheet(wb, wb.Book.CreateSheet(sheetName)); }

    public void Clear()
    {
      while (wb.Book.NumberOfSheets > 0) wb.Book.RemoveSheetAt(0);
    }
  }
}
