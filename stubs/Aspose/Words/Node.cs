// Stand-in for the paid Aspose.Words library: the body of a document as its one top node.
namespace Aspose.Words
{
  public class Node
  {
    readonly Document doc;
    internal Node(Document document) { doc = document; }

    /// <summary>Empties the body.</summary>
    public void Remove() { doc.Edit(wd => wd.MainDocumentPart.Document.Body.RemoveAllChildren()); }
  }
}
