// Stand-in for the paid Aspose.Pdf library: a text watermark (drawn by Page.AddStamp with PDFsharp).
namespace Aspose.Pdf
{
  public class TextStamp : Stamp
  {
    internal readonly string Value;
    public TextStamp(string value) { Value = value; }
  }
}
