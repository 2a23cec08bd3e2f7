using System.Windows.Forms;

namespace PDFConvert.WinForm.Ucontrol
{
    /// <summary>
    /// 双缓冲的 TableLayoutPanel，重绘时不闪烁
    /// </summary>
    public class ucBufferTableLayoutPane : TableLayoutPanel
    {
        public ucBufferTableLayoutPane()
        {
            this.DoubleBuffered = true;
        }
    }
}
