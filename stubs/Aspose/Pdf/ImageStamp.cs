// Stand-in for the paid Aspose.Pdf library: an image watermark from a file (drawn by Page.AddStamp with PDFsharp).
namespace Aspose.Pdf
{
  public class ImageStamp : Stamp
  {
    internal readonly string File;
    public ImageStamp(string file) { File = file; }
  }
}
