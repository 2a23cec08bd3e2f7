using System.Windows.Forms;

namespace PDFConvert.WinForm.Ucontrol
{
    /// <summary>
    /// 双缓冲的 Label，重绘时不闪烁
    /// </summary>
    public class ucBufferLabel : Label
    {
        public ucBufferLabel()
        {
            this.DoubleBuffered = true;
        }
    }
}
