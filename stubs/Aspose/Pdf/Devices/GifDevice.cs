// Stand-in for the paid Aspose.Pdf library: renders a page to a .gif file (pdftoppm, re-encoded by System.Drawing).
namespace Aspose.Pdf.Devices
{
  public class GifDevice : ImageDevice
  {
    public GifDevice() : base(null, System.Drawing.Imaging.ImageFormat.Gif) { }
    public GifDevice(Resolution resolution) : base(resolution, System.Drawing.Imaging.ImageFormat.Gif) { }
  }
}
