// Stand-in for the paid Aspose.Pdf library: PDF to Word options; the text of each page goes to the .docx (Open XML SDK).
namespace Aspose.Pdf
{
  public class DocSaveOptions : SaveOptions
  {
    public enum DocFormat { DocX }
    public enum RecognitionMode { Flow }
    public DocFormat Format { get; set; }
    public bool RecognizeBullets { get; set; }
    public bool AddReturnToLineEnd { get; set; }
    public bool TryMergeAdjacentSameBackgroundImages { get; set; }
    public RecognitionMode Mode { get; set; }
    public int ImageResolutionX { get; set; }
    public int ImageResolutionY { get; set; }
  }
}
