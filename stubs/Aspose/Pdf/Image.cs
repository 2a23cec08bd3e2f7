// Stand-in for the paid Aspose.Pdf library: an image paragraph, drawn over the whole page by PDFsharp when the document is saved.
namespace Aspose.Pdf
{
  public class Image : BaseParagraph
  {
    public System.IO.Stream ImageStream { get; set; }
  }
}
