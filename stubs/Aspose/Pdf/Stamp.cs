// Stand-in for the paid Aspose.Pdf library: base of the watermarks that Page.AddStamp draws with PDFsharp.
namespace Aspose.Pdf
{
  public abstract class Stamp { }
}
