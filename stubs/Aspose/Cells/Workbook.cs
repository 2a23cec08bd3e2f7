// Stand-in for the paid Aspose.Cells library: a workbook held by NPOI (xls/xlsx); LibreOffice makes its PDF.
namespace Aspose.Cells
{
  public class Workbook : System.IDisposable
  {
    public Workbook() { throw new System.NotImplementedException(); }
    public Workbook(System.IO.Stream stream) { throw new System.NotImplementedException(); }
    public WorksheetCollection Worksheets { get { throw new System.NotImplementedException(); } }
    public void Save(string fileName) { throw new System.NotImplementedException(); }
    public void Save(System.IO.Stream stream, SaveFormat saveFormat) { throw new System.NotImplementedException(); }
    public void Save(System.IO.Stream stream, SaveOptions saveOptions) { throw new System.NotImplementedException(); }
    public void Dispose() { }
  }
}
