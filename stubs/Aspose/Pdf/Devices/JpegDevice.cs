// Stand-in for the paid Aspose.Pdf library: renders a page to a .jpg file (pdftoppm).
namespace Aspose.Pdf.Devices
{
  public class JpegDevice : ImageDevice
  {
    public JpegDevice() : base(null, System.Drawing.Imaging.ImageFormat.Jpeg) { }
    public JpegDevice(Resolution resolution, int quality) : base(resolution, System.Drawing.Imaging.ImageFormat.Jpeg) { }
  }
}
