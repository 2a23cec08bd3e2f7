// Stand-in for the paid Aspose.Pdf library: an image paragraph, drawn over the whole page by PDFsharp when the document is saved.
namespace Aspose.Pdf
{
  public class Image : BaseParagraph
  {
    public System.IO.Stream ImageStream { get; set; }

    /// <summary>Image bytes PDFsharp can read: JPEG as is, anything else (gif, bmp, tif, png) re-encoded as PNG by System.Drawing.</summary>
    internal static System.IO.Stream Readable(byte[] data)
    {
      if (data.Length > 1 && data[0] == 0xFF && data[1] == 0xD8) return new System.IO.MemoryStream(data);
      System.IO.MemoryStream png = new System.IO.MemoryStream();
      using (System.Drawing.Image img = System.Drawing.Image.FromStream(new System.IO.MemoryStream(data))) img.Save(png, System.Drawing.Imaging.ImageFormat.Png);
      png.Position = 0;
      return png;
    }
  }
}
