// Stand-in for the paid Aspose.Cells library: output formats.
namespace Aspose.Cells
{
  public enum SaveFormat { Auto, Pdf }
}
