// Stand-in for the paid Aspose.Pdf library: renders a page to a .emf file (pdftoppm, re-encoded by System.Drawing).
namespace Aspose.Pdf.Devices
{
  public class EmfDevice : ImageDevice
  {
    public EmfDevice() : base(null) { }
    public EmfDevice(Resolution resolution) : base(resolution) { }
  }
}
