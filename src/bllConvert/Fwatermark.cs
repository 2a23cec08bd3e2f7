using System;

namespace PDFConvert.bllConvert
{
  /// <summary>
  /// PDF 水印
  /// </summary>
  public static class Fwatermark
  {
    /// <summary>
    /// 在每一页加上文字水印和/或图片水印（为 null 的不加），返回同一文档
    /// </summary>
    public static Aspose.Pdf.Document PdfWaterMark(Aspose.Pdf.Document pdfDocument, Aspose.Pdf.TextStamp textStamp, Aspose.Pdf.ImageStamp imageStamp)
    {
      // Aspose.Pdf page indexes start at 1. The same stamp objects are added to every page.
      for (int i = 1; i <= pdfDocument.Pages.Count; i++)
      {
        if (textStamp != null) pdfDocument.Pages[i].AddStamp(textStamp);
        if (imageStamp != null) pdfDocument.Pages[i].AddStamp(imageStamp);
      }
      return pdfDocument;
    }
  }
}
