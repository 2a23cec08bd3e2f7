// Stand-in for the paid Aspose.Words library: Word to PDF options (LibreOffice does the layout).
namespace Aspose.Words.Saving
{
  public class PdfSaveOptions : SaveOptions
  {
    public int JpegQuality { get; set; }
    public PdfCompliance Compliance { get; set; }
    public bool CreateNoteHyperlinks { get; set; }
    public bool ExportDocumentStructure { get; set; }
    public PdfFontEmbeddingMode FontEmbeddingMode { get; set; }
    public PdfImageCompression ImageCompression { get; set; }
    public SaveFormat SaveFormat { get; set; }
    public PdfTextCompression TextCompression { get; set; }
  }
}
