// Stand-in for the paid Aspose.Pdf library: the images of a page, 1-based.
namespace Aspose.Pdf
{
  public class XImageCollection
  {
    public int Count { get { throw new System.NotImplementedException(); } }
    public XImage this[int index] { get { throw new System.NotImplementedException(); } }
  }
}
