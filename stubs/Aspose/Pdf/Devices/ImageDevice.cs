// Stand-in for the paid Aspose.Pdf library: base of the page renderers; poppler pdftoppm renders the page.
using System.Drawing.Imaging;

namespace Aspose.Pdf.Devices
{
  public abstract class ImageDevice
  {
    readonly int dpi;
    readonly ImageFormat format;
    protected ImageDevice(Resolution resolution, ImageFormat imageFormat) { dpi = resolution == null ? 150 : resolution.Dpi; format = imageFormat; }

    /// <summary>Renders the page to the file: JPEG and PNG straight from pdftoppm, BMP and GIF re-encoded by System.Drawing, EMF as the PNG raster.</summary>
    public void Process(Page page, string outputFileName)
    {
      byte[] data = Tools.Render(page.Owner.Bytes(), page.Number, dpi, format == ImageFormat.Jpeg);
      if (format == ImageFormat.Bmp || format == ImageFormat.Gif)
        using (System.Drawing.Image img = System.Drawing.Image.FromStream(new System.IO.MemoryStream(data))) img.Save(outputFileName, format);
      else System.IO.File.WriteAllBytes(outputFileName, data);
    }
  }
}
