using System;
using System.Windows.Forms;

namespace PDFConvert.bllSkinForm
{
  /// <summary>
  /// 主窗口皮肤：无边框，标题栏和按钮由窗体自己绘制
  /// </summary>
  public class SkinWin7 : Form
  {
    public SkinWin7()
    {
      // With no border Windows draws no caption, so the form has to draw its own.
      FormBorderStyle = FormBorderStyle.None;
    }
  }
}
