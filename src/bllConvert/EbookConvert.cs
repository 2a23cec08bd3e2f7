using System;
using System.Windows.Forms;

namespace PDFConvert.bllConvert
{
  public class EbookConvert
  {
    public string EBOOK(string src, string ext, string outPath, ListViewItem lv) { return ""; }
  }
}
