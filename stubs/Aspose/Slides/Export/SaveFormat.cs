// Stand-in for the paid Aspose.Slides library: output formats.
namespace Aspose.Slides.Export
{
  public enum SaveFormat { Pdf }
}
