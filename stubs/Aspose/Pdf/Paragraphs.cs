// Stand-in for the paid Aspose.Pdf library: the contents of a page, drawn when the document is saved.
namespace Aspose.Pdf
{
  public class Paragraphs
  {
    internal readonly System.Collections.Generic.List<BaseParagraph> List = new System.Collections.Generic.List<BaseParagraph>();
    public void Add(BaseParagraph paragraph) { List.Add(paragraph); }
  }
}
