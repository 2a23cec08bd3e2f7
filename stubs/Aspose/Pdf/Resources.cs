// Stand-in for the paid Aspose.Pdf library: the resources of a page (its images, found by PdfPig).
namespace Aspose.Pdf
{
  public class Resources
  {
    public XImageCollection Images { get { throw new System.NotImplementedException(); } }
  }
}
