// Stand-in for the paid Aspose.Cells library: PDF export of the visible sheets, one page each (LibreOffice).
namespace Aspose.Cells
{
  public class PdfSaveOptions : SaveOptions
  {
    public PdfSaveOptions(SaveFormat saveFormat) { }
    public bool OnePagePerSheet { get; set; }
    public Rendering.PdfOptimizationType OptimizationType { get; set; }
    public bool AllColumnsInOnePagePerSheet { get; set; }
  }
}
