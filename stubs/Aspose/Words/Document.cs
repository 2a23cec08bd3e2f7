// Stand-in for the paid Aspose.Words library: a .docx held in memory (Open XML SDK); LibreOffice for .doc, PDF and the page count.
namespace Aspose.Words
{
  public class Document
  {
    public Document() { throw new System.NotImplementedException(); }
    public Document(string fileName) { throw new System.NotImplementedException(); }
    public Document(System.IO.Stream stream) { throw new System.NotImplementedException(); }
    public int PageCount { get { throw new System.NotImplementedException(); } }
    public NodeCollection ChildNodes { get { throw new System.NotImplementedException(); } }
    public void AppendDocument(Document srcDoc, ImportFormatMode importFormatMode) { throw new System.NotImplementedException(); }
    public void Save(string fileName) { throw new System.NotImplementedException(); }
    public void Save(string fileName, SaveFormat saveFormat) { throw new System.NotImplementedException(); }
    public void Save(System.IO.Stream stream, SaveFormat saveFormat) { throw new System.NotImplementedException(); }
    public void Save(System.IO.Stream stream, Saving.SaveOptions saveOptions) { throw new System.NotImplementedException(); }
  }
}
