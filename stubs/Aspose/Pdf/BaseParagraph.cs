// Stand-in for the paid Aspose.Pdf library: base of the page contents drawn at save time.
namespace Aspose.Pdf
{
  public abstract class BaseParagraph { }
}
