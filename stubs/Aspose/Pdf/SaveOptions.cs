// Stand-in for the paid Aspose.Pdf library: base of the conversion options passed to Document.Save.
namespace Aspose.Pdf
{
  public abstract class SaveOptions { }
}
