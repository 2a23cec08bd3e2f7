// Stand-in for the paid Aspose.Pdf library: gives PDFsharp the DejaVu Sans font (Debian fonts-dejavu-core) for text stamps.
using PdfSharp.Fonts;

namespace Aspose.Pdf
{
  internal class FontResolver : IFontResolver
  {
    static readonly object sync = new object();

    internal static void Install()
    {
      lock (sync) if (GlobalFontSettings.FontResolver == null) GlobalFontSettings.FontResolver = new FontResolver();
    }

    public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic) { return new FontResolverInfo("DejaVuSans"); }
    public byte[] GetFont(string faceName) { return System.IO.File.ReadAllBytes("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf"); }
  }
}
