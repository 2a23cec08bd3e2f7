// Stand-in for the paid Aspose.Cells library: the sheets of a workbook, 0-based.
namespace Aspose.Cells
{
  public class WorksheetCollection
  {
    public int Count { get { throw new System.NotImplementedException(); } }
    public int ActiveSheetIndex { set { throw new System.NotImplementedException(); } }
    public Worksheet this[int index] { get { throw new System.NotImplementedException(); } }
    public Worksheet this[string sheetName] { get { throw new System.NotImplementedException(); } }
    public Worksheet Add(string sheetName) { throw new System.NotImplementedException(); }
    public void Clear() { throw new System.NotImplementedException(); }
  }
}
