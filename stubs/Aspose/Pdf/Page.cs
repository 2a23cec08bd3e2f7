// Stand-in for the paid Aspose.Pdf library: one page of a Document (a PDFsharp page).
namespace Aspose.Pdf
{
  public class Page
  {
    public PageInfo PageInfo { get; } = new PageInfo();
    public Paragraphs Paragraphs { get; } = new Paragraphs();
    public Resources Resources { get { throw new System.NotImplementedException(); } }
    public Rectangle CropBox { set { throw new System.NotImplementedException(); } }
    public void SetPageSize(double width, double height) { throw new System.NotImplementedException(); }
    public void Accept(Text.TextAbsorber absorber) { throw new System.NotImplementedException(); }
    public void AddStamp(Stamp stamp) { throw new System.NotImplementedException(); }
    public void FreeMemory() { }
    public void Dispose() { }
  }
}
