// Stand-in for the paid Aspose.Pdf library: an image embedded in a page (PdfPig), re-encoded by System.Drawing.
namespace Aspose.Pdf
{
  public class XImage
  {
    public void Save(System.IO.Stream stream, System.Drawing.Imaging.ImageFormat format) { throw new System.NotImplementedException(); }
  }
}
