// Stand-in for the paid Aspose.Pdf library: PDF to PowerPoint options; LibreOffice imports the PDF, a slide per page.
namespace Aspose.Pdf
{
  public class PptxSaveOptions : SaveOptions { }
}
