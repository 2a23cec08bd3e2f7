// Stand-in for the paid Aspose.Pdf library: the resources of a page (its images, found by PdfPig).
namespace Aspose.Pdf
{
  public class Resources
  {
    readonly Page page;
    internal Resources(Page owner) { page = owner; }
    public XImageCollection Images { get { return new XImageCollection(page.Owner.Pig().GetPage(page.Number).GetImages()); } }
  }
}
