// Stand-in for the paid Aspose.Pdf library: base of the page renderers; poppler pdftoppm renders the page, LibreOffice Draw the EMF.
using System.Drawing.Imaging;

namespace Aspose.Pdf.Devices
{
  public abstract class ImageDevice
  {
    readonly int dpi;
    readonly ImageFormat format;
    protected ImageDevice(Resolution resolution, ImageFormat imageFormat) { dpi = resolution == null ? 150 : resolution.Dpi; format = imageFormat; }

    /// <summary>Renders the page to the file: JPEG and PNG straight from pdftoppm, BMP and GIF re-encoded by System.Drawing,
    /// EMF as a metafile LibreOffice Draw writes from a one-page PDF of the page (it converts only a document's first page).</summary>
    public void Process(Page page, string outputFileName)
    {
      if (format == ImageFormat.Emf)
      {
        Document one = new Document();
        one.Pages.Add(page);
        System.IO.File.WriteAllBytes(outputFileName, Tools.Office(one.Bytes(), ".pdf", "emf", "draw_pdf_import"));
        return;
      }
      byte[] data = Tools.Render(page.Owner.Bytes(), page.Number, dpi, format == ImageFormat.Jpeg);
      if (format == ImageFormat.Bmp || format == ImageFormat.Gif)
        using (System.Drawing.Image img = System.Drawing.Image.FromStream(new System.IO.MemoryStream(data))) img.Save(outputFileName, format);
      else System.IO.File.WriteAllBytes(outputFileName, data);
    }
  }
}
