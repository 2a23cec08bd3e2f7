using System.Drawing;
using System.Windows.Forms;

namespace PDFConvert.WinForm.Ucontrol
{
    /// <summary>
    /// 带 1 像素边框的 Label，用作扁平按钮
    /// </summary>
    public class ucBorderLabel : Label
    {
        private Color borderColor = Color.Gray;

        public Color BorderColor
        {
            get { return this.borderColor; }
            set { this.borderColor = value; this.Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(this.borderColor))
                e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
        }
    }
}
