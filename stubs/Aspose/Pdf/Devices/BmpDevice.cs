// Stand-in for the paid Aspose.Pdf library: renders a page to a .bmp file (pdftoppm, re-encoded by System.Drawing).
namespace Aspose.Pdf.Devices
{
  public class BmpDevice : ImageDevice
  {
    public BmpDevice() : base(null, System.Drawing.Imaging.ImageFormat.Bmp) { }
    public BmpDevice(Resolution resolution) : base(resolution, System.Drawing.Imaging.ImageFormat.Bmp) { }
  }
}
