// Stand-in for the paid Aspose.Words library: a top node (the body content) of a document.
namespace Aspose.Words
{
  public class Node
  {
    public void Remove() { throw new System.NotImplementedException(); }
  }
}
