// Stand-in for the paid Aspose.Pdf library: renders a page to an .emf file (a metafile written by LibreOffice Draw).
namespace Aspose.Pdf.Devices
{
  public class EmfDevice : ImageDevice
  {
    public EmfDevice() : base(null, System.Drawing.Imaging.ImageFormat.Emf) { }
    public EmfDevice(Resolution resolution) : base(resolution, System.Drawing.Imaging.ImageFormat.Emf) { }
  }
}
