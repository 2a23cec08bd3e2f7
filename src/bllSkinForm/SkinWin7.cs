using System;
using System.Windows.Forms;

namespace PDFConvert.bllSkinForm
{
  public class SkinWin7 : Form
  {
  }
}
