// Stand-in for the paid Aspose.Pdf library: output formats of Document.Save (only HTML is asked for).
namespace Aspose.Pdf
{
  public enum SaveFormat { Html }
}
