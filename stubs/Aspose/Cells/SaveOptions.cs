// Stand-in for the paid Aspose.Cells library: base of the save options.
namespace Aspose.Cells
{
  public abstract class SaveOptions { }
}
