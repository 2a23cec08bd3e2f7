using System;

namespace PDFConvert.bllConvert
{
  public static class Fwatermark
  {
    public static Aspose.Pdf.Document PdfWaterMark(Aspose.Pdf.Document d, Aspose.Pdf.TextStamp t, Aspose.Pdf.ImageStamp i) { return d; }
  }
}
