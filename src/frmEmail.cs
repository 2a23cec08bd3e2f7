using PDFConvert.bllBase;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace PDFConvert.WinForm
{
    /// <summary>
    /// 意见反馈：把用户写的内容交给本机的邮件程序（mailto:）
    /// </summary>
    public class frmEmail : bllSkinForm.SkinChild
    {
        private string iniLanguage = Program.iniLanguage;
        private string spathicon = Application.StartupPath + "/images/";
        private PictureBox pbClose = new PictureBox();
        private Label lblConfirm = new Label();
        private Label lblOver = new Label();
        private TextBox tbContent = new TextBox();
        private Ucontrol.ucTransparentLabel uctlTitle = new Ucontrol.ucTransparentLabel();
        private Ucontrol.ucTransparentLabel uctlContent = new Ucontrol.ucTransparentLabel();

        public frmEmail()
        {
            this.InitializeComponent();
        }

        private void frmEmail_Load(object sender, EventArgs e)
        {
            this.Text = GetINI.Language_Load(this.iniLanguage, this.Name, "this.Text");
            this.uctlContent.Text = GetINI.Language_Load(this.iniLanguage, this.Name, "uctlContent.Text");
            this.lblConfirm.Text = GetINI.Language_Load(this.iniLanguage, this.Name, "lblConfirm.Text");
            this.lblOver.Text = GetINI.Language_Load(this.iniLanguage, this.Name, "lblOver.Text");
        }

        private void lblConfirm_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only text is not sent; focus goes back to the box.
            if (this.tbContent.Text.Trim() == string.Empty)
            {
                this.tbContent.Focus();
                return;
            }
            // The subject and body are percent-encoded so spaces, line breaks and '&' survive
            // inside the mailto URI.
            string mail = "mailto:?subject=" + Uri.EscapeDataString(Program.mainTitle + " " + Program.httpVersionCurrent) + "&body=" + Uri.EscapeDataString(this.tbContent.Text);
            try
            {
                // Opens the default mail handler. If that throws, the URI is handed to
                // iexplore.exe instead.
                Process.Start(mail);
            }
            catch
            {
                try
                {
                    Process.Start("iexplore.exe", mail);
                }
                catch (Exception ex)
                {
                    // If both attempts fail, the error is shown and the dialog stays open with the
                    // text kept.
                    MessageBox.Show(ex.Message);
                    return;
                }
            }
            // OK is returned only after a handler has started.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void frmEmail_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes without sending.
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.pbClose.BackColor = Color.Transparent;
            this.pbClose.BackgroundImageLayout = ImageLayout.None;
            this.pbClose.BackgroundImage = Image.FromFile(this.spathicon + "childClose/close_01.png");
            this.pbClose.Cursor = Cursors.Hand;
            this.pbClose.Size = new Size(20, 30);
            this.pbClose.Location = new Point(346, 2);
            this.pbClose.MouseClick += (s, e) => this.Close();
            this.pbClose.MouseEnter += (s, e) => this.pbClose.BackgroundImage = Image.FromFile(this.spathicon + "childClose/close_02.png");
            this.pbClose.MouseLeave += (s, e) => this.pbClose.BackgroundImage = Image.FromFile(this.spathicon + "childClose/close_01.png");
            this.pbClose.MouseDown += (s, e) => this.pbClose.BackgroundImage = Image.FromFile(this.spathicon + "childClose/close_03.png");
            this.uctlTitle.AutoSize = true;
            this.uctlTitle.ForeColor = Color.White;
            this.uctlTitle.Location = new Point(15, 10);
            this.uctlTitle.Text = Program.mainTitle;
            this.uctlContent.AutoSize = true;
            this.uctlContent.ForeColor = ColorTranslator.FromHtml("#333333");
            this.uctlContent.Location = new Point(20, 48);
            this.tbContent.Multiline = true;
            this.tbContent.ScrollBars = ScrollBars.Vertical;
            this.tbContent.Location = new Point(20, 70);
            this.tbContent.Size = new Size(326, 130);
            this.lblConfirm.BackColor = ColorTranslator.FromHtml("#2477fe");
            this.lblConfirm.ForeColor = Color.White;
            this.lblConfirm.Cursor = Cursors.Hand;
            this.lblConfirm.Location = new Point(60, 215);
            this.lblConfirm.Size = new Size(119, 35);
            this.lblConfirm.TextAlign = ContentAlignment.MiddleCenter;
            this.lblConfirm.Click += new EventHandler(this.lblConfirm_Click);
            this.lblConfirm.MouseEnter += (s, e) => this.lblConfirm.BackColor = ColorTranslator.FromHtml("#448afe");
            this.lblConfirm.MouseLeave += (s, e) => this.lblConfirm.BackColor = ColorTranslator.FromHtml("#2477fe");
            this.lblOver.BackColor = ColorTranslator.FromHtml("#fda127");
            this.lblOver.ForeColor = Color.White;
            this.lblOver.Cursor = Cursors.Hand;
            this.lblOver.Location = new Point(218, 215);
            this.lblOver.Size = new Size(119, 35);
            this.lblOver.TextAlign = ContentAlignment.MiddleCenter;
            this.lblOver.Click += (s, e) => this.Close();
            this.lblOver.MouseEnter += (s, e) => this.lblOver.BackColor = ColorTranslator.FromHtml("#ffb34e");
            this.lblOver.MouseLeave += (s, e) => this.lblOver.BackColor = ColorTranslator.FromHtml("#fda127");
            this.BackColor = Color.White;
            this.ClientSize = new Size(366, 264);
            this.Controls.AddRange(new Control[] { this.pbClose, this.uctlTitle, this.uctlContent, this.tbContent, this.lblConfirm, this.lblOver });
            this.KeyPreview = true;
            this.Name = nameof(frmEmail);
            this.Load += new EventHandler(this.frmEmail_Load);
            this.KeyDown += new KeyEventHandler(this.frmEmail_KeyDown);
            this.ResumeLayout(false);
        }
    }
}
