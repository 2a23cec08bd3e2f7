// Stand-in for the paid Aspose.Pdf library: constructed by the program but never used.
namespace Aspose.Pdf.Devices
{
  public class TiffDevice : ImageDevice
  {
    public TiffDevice() : base(null, System.Drawing.Imaging.ImageFormat.Tiff) { }
  }
}
