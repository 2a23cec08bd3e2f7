// Stand-in for the paid Aspose.Pdf library: rendering resolution in dpi.
namespace Aspose.Pdf.Devices
{
  public class Resolution
  {
    internal readonly int Dpi;
    public Resolution(int value) { Dpi = value; }
  }
}
