using System.Windows.Forms;

namespace PDFConvert.WinForm.Ucontrol
{
    /// <summary>
    /// 双缓冲的 PictureBox，重绘时不闪烁
    /// </summary>
    public class ucBufferPicture : PictureBox
    {
        public ucBufferPicture()
        {
            this.DoubleBuffered = true;
        }
    }
}
