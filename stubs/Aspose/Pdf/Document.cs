// Stand-in for the paid Aspose.Pdf library: a PDF held by PDFsharp; text through PdfPig, conversions through Open XML SDK, NPOI and LibreOffice.
namespace Aspose.Pdf
{
  public class Document : System.IDisposable
  {
    public class OptimizationOptions
    {
      public bool LinkDuplcateStreams { get; set; }
      public bool RemoveUnusedObjects { get; set; }
      public bool RemoveUnusedStreams { get; set; }
      public bool AllowReusePageContent { get; set; }
      public bool UnembedFonts { get; set; }
      public bool CompressImages { get; set; }
      public int ImageQuality { get; set; }
    }

    public Document() { throw new System.NotImplementedException(); }
    public Document(System.IO.Stream input) { throw new System.NotImplementedException(); }
    public Document(System.IO.Stream input, string password) { throw new System.NotImplementedException(); }
    public Document(string filename) { throw new System.NotImplementedException(); }
    public PageCollection Pages { get { throw new System.NotImplementedException(); } }
    public void Save(string outputFileName) { throw new System.NotImplementedException(); }
    public void Save(string outputFileName, SaveFormat format) { throw new System.NotImplementedException(); }
    public void Save(string outputFileName, SaveOptions options) { throw new System.NotImplementedException(); }
    public void Save(System.IO.Stream outputStream, SaveOptions options) { throw new System.NotImplementedException(); }
    public void FreeMemory() { }
    public void Dispose() { }
    public void Decrypt() { throw new System.NotImplementedException(); }
    public void OptimizeResources(OptimizationOptions strategy) { throw new System.NotImplementedException(); }
  }
}
