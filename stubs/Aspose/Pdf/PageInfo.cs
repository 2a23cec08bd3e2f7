// Stand-in for the paid Aspose.Pdf library: layout info of a page.
namespace Aspose.Pdf
{
  public class PageInfo
  {
    public MarginInfo Margin { get; } = new MarginInfo();
  }
}
