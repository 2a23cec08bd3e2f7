// Stand-in for the paid Aspose.Pdf library: renders a page to a .png file (pdftoppm, re-encoded by System.Drawing).
namespace Aspose.Pdf.Devices
{
  public class PngDevice : ImageDevice
  {
    public PngDevice() : base(null) { }
    public PngDevice(Resolution resolution) : base(resolution) { }
  }
}
