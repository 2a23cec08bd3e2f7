// Stand-in for the paid Aspose.Pdf library: base of the page renderers; poppler pdftoppm renders the page.
namespace Aspose.Pdf.Devices
{
  public abstract class ImageDevice
  {
    internal readonly Resolution Res;
    protected ImageDevice(Resolution resolution) { Res = resolution ?? new Resolution(150); }
    public void Process(Page page, string outputFileName) { throw new System.NotImplementedException(); }
  }
}
