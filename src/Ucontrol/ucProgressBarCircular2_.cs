using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PDFConvert.WinForm.Ucontrol
{
    /// <summary>
    /// 圆环进度条（0-100）。Value 可在后台线程设置，重绘交给界面线程
    /// </summary>
    public class ucProgressBarCircular2_ : UserControl
    {
        private int value;
        private Color progressColor = Color.FromArgb(41, 197, 230);

        public ucProgressBarCircular2_()
        {
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
        }

        public int Value
        {
            get { return this.value; }
            set
            {
                this.value = Math.Max(0, Math.Min(100, value));
                if (this.InvokeRequired && this.IsHandleCreated)
                    this.BeginInvoke(new MethodInvoker(this.Invalidate));
                else
                    this.Invalidate();
            }
        }

        public Color ProgressColor
        {
            get { return this.progressColor; }
            set { this.progressColor = value; this.Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int w = 10;
            Rectangle rc = new Rectangle(w / 2 + 1, w / 2 + 1, Math.Min(this.Width, this.Height) - w - 2, Math.Min(this.Width, this.Height) - w - 2);
            using (Pen back = new Pen(Color.FromArgb(230, 230, 230), w))
                g.DrawEllipse(back, rc);
            using (Pen pen = new Pen(this.progressColor, w))
                if (this.value > 0)
                    g.DrawArc(pen, rc, -90, this.value * 3.6f);
            using (Font font = new Font(this.Font.FontFamily, 20f))
                TextRenderer.DrawText(g, this.value + "%", font, rc, this.progressColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
