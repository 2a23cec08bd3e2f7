// Stand-in for the paid Aspose.Cells library: text export of the active sheet.
namespace Aspose.Cells
{
  public class TxtSaveOptions : SaveOptions
  {
    public char Separator { get; set; } = '\t';
  }
}
