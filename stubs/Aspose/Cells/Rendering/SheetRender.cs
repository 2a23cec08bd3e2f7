// Stand-in for the paid Aspose.Cells library: renders a sheet through LibreOffice (PDF) and pdftoppm.
namespace Aspose.Cells.Rendering
{
  public class SheetRender
  {
    readonly Worksheet sheet; readonly ImageOrPrintOptions options;
    public SheetRender(Worksheet worksheet, ImageOrPrintOptions options) { sheet = worksheet; this.options = options; }
    public System.Drawing.Bitmap ToImage(int pageIndex) { throw new System.NotImplementedException(); }
  }
}
