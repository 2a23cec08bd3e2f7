// Stand-in for the paid Aspose.Pdf library: an image embedded in a page (PdfPig), re-encoded by System.Drawing.
using System.IO;
using UglyToad.PdfPig.Content;

namespace Aspose.Pdf
{
  public class XImage
  {
    readonly IPdfImage image;
    internal XImage(IPdfImage pdfImage) { image = pdfImage; }

    /// <summary>Writes the image in the given format and leaves the stream at offset 0.</summary>
    public void Save(Stream stream, System.Drawing.Imaging.ImageFormat format)
    {
      byte[] png;
      byte[] data = image.TryGetPng(out png) ? png : image.RawBytes.ToArray();
      using (System.Drawing.Image img = System.Drawing.Image.FromStream(new MemoryStream(data)))
      {
        MemoryStream ms = new MemoryStream();
        img.Save(ms, format);
        Tools.Write(stream, ms.ToArray());
      }
    }
  }
}
