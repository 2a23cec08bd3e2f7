// Stand-in for the paid Aspose.Pdf library: the contents of a page, drawn when the document is saved.
namespace Aspose.Pdf
{
  public class Paragraphs
  {
    internal readonly System.Collections.Generic.List<BaseParagraph> List = new System.Collections.Generic.List<BaseParagraph>();
    public void Add(BaseParagraph paragraph) { List.Add(paragraph); }

    /// <summary>Image bytes PDFsharp can read: JPEG as is, anything else (gif, bmp, tif, png) re-encoded as PNG by System.Drawing.</summary>
    internal static System.IO.Stream ForSharp(byte[] data)
    {
      if (data.Length > 1 && data[0] == 0xFF && data[1] == 0xD8) return new System.IO.MemoryStream(data);
      System.IO.MemoryStream png = new System.IO.MemoryStream();
      using (System.Drawing.Image img = System.Drawing.Image.FromStream(new System.IO.MemoryStream(data))) img.Save(png, System.Drawing.Imaging.ImageFormat.Png);
      png.Position = 0;
      return png;
    }
  }
}
