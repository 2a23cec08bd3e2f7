using System;
using System.Drawing;
using System.Windows.Forms;

namespace PDFConvert.WinForm.Ucontrol
{
    /// <summary>
    /// 带水印提示的文本框：WaterText 只显示在空文本框上，从不写入 Text
    /// </summary>
    public class ucTextBoxListView : TextBox
    {
        private Label lblWater = new Label();

        public ucTextBoxListView()
        {
            this.lblWater.ForeColor = Color.DarkGray;
            this.lblWater.BackColor = Color.Transparent;
            this.lblWater.AutoSize = true;
            this.lblWater.Location = new Point(1, 1);
            this.lblWater.MouseClick += (s, e) => { this.Focus(); this.OnMouseClick(e); };
            this.Controls.Add(this.lblWater);
        }

        public string WaterText
        {
            get { return this.lblWater.Text; }
            set { this.lblWater.Text = value; }
        }

        private void WaterShow() => this.lblWater.Visible = this.Text.Length == 0 && !this.Focused;

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); this.WaterShow(); }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); this.WaterShow(); }

        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); this.WaterShow(); }

        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); this.lblWater.Font = this.Font; }
    }
}
