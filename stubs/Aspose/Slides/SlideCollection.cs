// Stand-in for the paid Aspose.Slides library: the slides of a presentation (pages of its PDF).
namespace Aspose.Slides
{
  public class SlideCollection
  {
    readonly Presentation ppt;
    internal SlideCollection(Presentation presentation) { ppt = presentation; }
    public int Count { get { using (PdfSharp.Pdf.PdfDocument d = PdfSharp.Pdf.IO.PdfReader.Open(new System.IO.MemoryStream(ppt.Pdf()), PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import)) return d.PageCount; } }
  }
}
