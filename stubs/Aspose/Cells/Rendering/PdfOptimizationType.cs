// Stand-in for the paid Aspose.Cells library: a PDF export setting.
namespace Aspose.Cells.Rendering
{
  public enum PdfOptimizationType { Standard }
}
