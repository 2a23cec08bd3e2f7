using System.Windows.Forms;

namespace PDFConvert.WinForm.Ucontrol
{
    /// <summary>
    /// 双缓冲的 Panel，重绘时不闪烁
    /// </summary>
    public class ucPanelBuffer : Panel
    {
        public ucPanelBuffer()
        {
            this.DoubleBuffered = true;
        }
    }
}
