// Stand-in for the paid Aspose.Pdf library: renders a page to a .png file (pdftoppm).
namespace Aspose.Pdf.Devices
{
  public class PngDevice : ImageDevice
  {
    public PngDevice() : base(null, System.Drawing.Imaging.ImageFormat.Png) { }
    public PngDevice(Resolution resolution) : base(resolution, System.Drawing.Imaging.ImageFormat.Png) { }
  }
}
