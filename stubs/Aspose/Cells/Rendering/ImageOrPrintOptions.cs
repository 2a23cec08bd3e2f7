// Stand-in for the paid Aspose.Cells library: the image format SheetRender encodes.
namespace Aspose.Cells.Rendering
{
  public class ImageOrPrintOptions
  {
    public System.Drawing.Imaging.ImageFormat ImageFormat { get; set; }
  }
}
