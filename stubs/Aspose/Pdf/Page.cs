// Stand-in for the paid Aspose.Pdf library: one page of a Document (a PDFsharp page).
using System.IO;
using PdfSharp.Drawing;
using SharpImage = PdfSharp.Drawing.XImage;

namespace Aspose.Pdf
{
  public class Page
  {
    internal readonly Document Owner;
    // 1-based position in its document.
    internal readonly int Number;
    internal Page(Document owner, int number) { Owner = owner; Number = number; }
    PdfSharp.Pdf.PdfPage P { get { return Owner.Pdf.Pages[Number - 1]; } }

    public PageInfo PageInfo { get; } = new PageInfo();
    public Paragraphs Paragraphs { get; } = new Paragraphs();
    public Resources Resources { get { return new Resources(this); } }
    public Rectangle CropBox { set { P.CropBox = new PdfSharp.Pdf.PdfRectangle(new XPoint(value.LLX, value.LLY), new XPoint(value.URX, value.URY)); Owner.Version++; } }

    public void SetPageSize(double width, double height)
    {
      P.Width = XUnit.FromPoint(width); P.Height = XUnit.FromPoint(height);
      Owner.Version++;
    }

    public void Accept(Text.TextAbsorber absorber) { absorber.Text = Owner.PageText(Number); }

    /// <summary>Draws a watermark over the middle of the page: text at a slant, or the image up to half the page width.</summary>
    public void AddStamp(Stamp stamp)
    {
      using (XGraphics gfx = XGraphics.FromPdfPage(P, XGraphicsPdfPageOptions.Append))
      {
        double w = P.Width.Point, h = P.Height.Point;
        if (stamp is TextStamp text)
        {
          FontResolver.Install();
          gfx.TranslateTransform(w / 2, h / 2);
          gfx.RotateTransform(-45);
          gfx.DrawString(text.Value, new XFont("DejaVu Sans", 48), new XSolidBrush(XColor.FromArgb(90, 128, 128, 128)), new XPoint(0, 0), XStringFormats.Center);
        }
        else if (stamp is ImageStamp image)
          using (SharpImage img = SharpImage.FromStream(Image.Readable(File.ReadAllBytes(image.File))))
          {
            double iw = img.PointWidth, ih = img.PointHeight, scale = System.Math.Min(1, w / 2 / iw);
            gfx.DrawImage(img, (w - iw * scale) / 2, (h - ih * scale) / 2, iw * scale, ih * scale);
          }
      }
      Owner.Version++;
    }

    /// <summary>Draws the image paragraphs over the page inside its margins (called when the document is saved).</summary>
    internal void Draw()
    {
      MarginInfo m = PageInfo.Margin;
      foreach (BaseParagraph paragraph in Paragraphs.List)
        using (XGraphics gfx = XGraphics.FromPdfPage(P, XGraphicsPdfPageOptions.Append))
        using (SharpImage img = SharpImage.FromStream(Image.Readable(Tools.ReadAll(((Image)paragraph).ImageStream))))
          gfx.DrawImage(img, m.Left, m.Top, P.Width.Point - m.Left - m.Right, P.Height.Point - m.Top - m.Bottom);
      Paragraphs.List.Clear();
    }

    public void FreeMemory() { }
    public void Dispose() { }
  }
}
