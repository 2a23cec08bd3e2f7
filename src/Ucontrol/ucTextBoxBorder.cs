using System;
using System.Windows.Forms;

namespace PDFConvert.WinForm.Ucontrol
{
    /// <summary>
    /// 带边框的页码输入框。BackGroundText 是提示文字，设置时写入 Text（调用方据 Text 长度决定是否改用 ToolTip），
    /// 获得焦点时清除
    /// </summary>
    public class ucTextBoxBorder : TextBox
    {
        private string backGroundText = string.Empty;

        public ucTextBoxBorder()
        {
            this.BorderStyle = BorderStyle.FixedSingle;
        }

        public string BackGroundText
        {
            get { return this.backGroundText; }
            set { this.backGroundText = value; this.Text = value; }
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (this.Text == this.backGroundText)
                this.Text = string.Empty;
        }
    }
}
