// Stand-in for the paid Aspose.Words library: the top nodes of a document, here its body as one node, so Remove may run during the loop.
namespace Aspose.Words
{
  public class NodeCollection : System.Collections.Generic.IEnumerable<Node>
  {
    readonly Document doc;
    internal NodeCollection(Document document) { doc = document; }
    public System.Collections.Generic.IEnumerator<Node> GetEnumerator() { yield return new Node(doc); }
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }
}
