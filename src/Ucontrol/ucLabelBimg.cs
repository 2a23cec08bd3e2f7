using System.Windows.Forms;

namespace PDFConvert.WinForm.Ucontrol
{
    /// <summary>
    /// 带背景图片的 Label
    /// </summary>
    public class ucLabelBimg : Label
    {
        public ucLabelBimg()
        {
            this.DoubleBuffered = true;
            this.BackgroundImageLayout = ImageLayout.Stretch;
        }
    }
}
