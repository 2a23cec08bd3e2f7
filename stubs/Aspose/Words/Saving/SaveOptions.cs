// Stand-in for the paid Aspose.Words library: base of the save options.
namespace Aspose.Words.Saving
{
  public abstract class SaveOptions { }
}
