/*
 * Holds a PDF document and an output path, and pdf_to_html_callback saves the document as HTML
 * through Aspose.Pdf. Its parameterless void signature suits a thread start.
 */
using System;


using System.Windows.Forms;
using Aspose.Pdf;
using PDFConvert.bllBase;

namespace PDFConvert.WinForm
{
  public class ThreadPar
  {
    private string _outfilePath = string.Empty;
    public string outfilePath
    {
      get
      {
        return this._outfilePath;
      }
      set
      {
        this._outfilePath = value;
      }
    }
    private Aspose.Pdf.Document _pdfDochtml = new Aspose.Pdf.Document();
    public Aspose.Pdf.Document pdfDochtml
    {
      get
      {
        return this._pdfDochtml;
      }
      set
      {
        this._pdfDochtml = value;
      }
    }
    public void pdf_to_html_callback()
    {
      reg _reg = new PDFConvert.bllBase.reg();
      bool _bl2 = _reg.Is_Reg();
      if ((_bl2 != true))
      {
        // Unregistered copies keep only the first five pages. With 8 pages the array is {6, 7, 8};
        // a failed delete is ignored and the full document is saved.
        if ((pdfDochtml.Pages.Count > 5))
        {
          int[] intArray = new int[pdfDochtml.Pages.Count - 5];
          for (int i = 6, j = 1; (i <= pdfDochtml.Pages.Count); i++, j++)
            intArray[j - 1] = i;

          try
          {
            pdfDochtml.Pages.Delete(intArray);
          }
          catch
          {
          }
        }
      }

      pdfDochtml.Save(outfilePath, Aspose.Pdf.SaveFormat.Html);//pdf to html
    }
  }
}
