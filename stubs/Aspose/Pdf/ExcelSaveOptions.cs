// Stand-in for the paid Aspose.Pdf library: PDF to Excel options; one sheet per page, one row per text line (NPOI).
namespace Aspose.Pdf
{
  public class ExcelSaveOptions : SaveOptions
  {
    public bool UniformWorksheets { get; set; }
    public bool MinimizeTheNumberOfWorksheets { get; set; }
  }
}
