using System.Drawing;
using System.Windows.Forms;

namespace PDFConvert.WinForm.Ucontrol
{
    /// <summary>
    /// 透明背景的 Label，画在窗体标题栏等背景之上
    /// </summary>
    public class ucTransparentLabel : Label
    {
        public ucTransparentLabel()
        {
            this.BackColor = Color.Transparent;
        }
    }
}
