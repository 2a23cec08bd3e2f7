using System;
using System.Drawing;
using System.Windows.Forms;

namespace PDFConvert.WinForm.Ucontrol
{
    /// <summary>
    /// 左侧菜单的 40 像素分组标题栏。点击标题文字也当作点击本控件（触发本控件的 Click）
    /// </summary>
    public class ucPicNavigationBar : UserControl
    {
        private Label lblContext = new Label();

        public ucPicNavigationBar()
        {
            this.DoubleBuffered = true;
            this.Height = 40;
            this.Cursor = Cursors.Hand;
            this.lblContext.Dock = DockStyle.Fill;
            this.lblContext.BackColor = Color.Transparent;
            this.lblContext.TextAlign = ContentAlignment.MiddleLeft;
            this.lblContext.Padding = new Padding(15, 0, 0, 0);
            this.lblContext.Click += (s, e) => this.OnClick(e);
            this.Controls.Add(this.lblContext);
        }

        public string LabContext
        {
            get { return this.lblContext.Text; }
            set { this.lblContext.Text = value; }
        }

        public Font menuFont
        {
            get { return this.lblContext.Font; }
            set { this.lblContext.Font = value; }
        }

        protected override void OnForeColorChanged(EventArgs e) { base.OnForeColorChanged(e); this.lblContext.ForeColor = this.ForeColor; }
    }
}
