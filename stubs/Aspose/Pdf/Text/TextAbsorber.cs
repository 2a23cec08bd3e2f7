// Stand-in for the paid Aspose.Pdf library: holds the text PdfPig extracts from a page or document.
namespace Aspose.Pdf.Text
{
  public class TextAbsorber
  {
    public string Text { get; internal set; } = "";
  }
}
