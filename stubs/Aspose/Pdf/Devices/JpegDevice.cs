// Stand-in for the paid Aspose.Pdf library: renders a page to a .jpg file (pdftoppm).
namespace Aspose.Pdf.Devices
{
  public class JpegDevice : ImageDevice
  {
    public JpegDevice() : base(null) { }
    public JpegDevice(Resolution resolution, int quality) : base(resolution) { }
  }
}
