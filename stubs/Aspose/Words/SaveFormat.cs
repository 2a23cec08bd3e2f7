// Stand-in for the paid Aspose.Words library: output formats.
namespace Aspose.Words
{
  public enum SaveFormat { Doc, Docx, Pdf }
}
