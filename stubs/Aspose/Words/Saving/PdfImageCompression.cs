// Stand-in for the paid Aspose.Words library: a PDF export setting (LibreOffice chooses its own).
namespace Aspose.Words.Saving
{
  public enum PdfImageCompression { Jpeg }
}
