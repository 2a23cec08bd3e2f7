// Stand-in for the paid Aspose.Pdf library: the pages of a Document, 1-based.
namespace Aspose.Pdf
{
  public class PageCollection
  {
    public int Count { get { throw new System.NotImplementedException(); } }
    public Page this[int index] { get { throw new System.NotImplementedException(); } }
    public Page Add() { throw new System.NotImplementedException(); }
    public Page Add(Page page) { throw new System.NotImplementedException(); }
    public void Add(PageCollection pages) { throw new System.NotImplementedException(); }
    public void Delete() { throw new System.NotImplementedException(); }
    public void Delete(int[] pages) { throw new System.NotImplementedException(); }
    public void Accept(Text.TextAbsorber absorber) { throw new System.NotImplementedException(); }
  }
}
