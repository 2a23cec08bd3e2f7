// Stand-in for the paid Aspose.Words library: the top nodes of a document, enumerated from a copy so Remove may run during the loop.
namespace Aspose.Words
{
  public class NodeCollection : System.Collections.Generic.IEnumerable<Node>
  {
    public System.Collections.Generic.IEnumerator<Node> GetEnumerator() { throw new System.NotImplementedException(); }
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }
}
