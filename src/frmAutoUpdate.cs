using PDFConvert.bllBase;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PDFConvert.WinForm
{
    /// <summary>
    /// 更新文件下载完成后询问是否安装。cancelShow = false（必须更新）时不显示取消；确定返回 DialogResult.OK
    /// </summary>
    public class frmAutoUpdate : bllSkinForm.SkinChild
    {
        public bool cancelShow = true;
        private string iniLanguage = Program.iniLanguage;
        /// <summary>
        /// close_01, close_02 and close_03 are the normal, hover and pressed images of the close
        /// button.
        /// </summary>
        private string spathicon = Application.StartupPath + "/images/";
        private PictureBox pbClose = new PictureBox();
        private Label lblConfirm = new Label();
        private Label lblOver = new Label();
        private Ucontrol.ucTransparentLabel uctlTitle = new Ucontrol.ucTransparentLabel();
        private Ucontrol.ucTransparentLabel uctlContent = new Ucontrol.ucTransparentLabel();

        public frmAutoUpdate()
        {
            this.InitializeComponent();
        }

        private void frmAutoUpdate_Load(object sender, EventArgs e)
        {
            this.Text = GetINI.Language_Load(this.iniLanguage, this.Name, "this.Text");
            this.uctlContent.Text = GetINI.Language_Load(this.iniLanguage, this.Name, "uctlContent.Text");
            this.lblConfirm.Text = GetINI.Language_Load(this.iniLanguage, this.Name, "lblConfirm.Text");
            this.lblOver.Text = GetINI.Language_Load(this.iniLanguage, this.Name, "lblOver.Text");
            // 必须更新时只留确定按钮，居中
            this.lblOver.Visible = this.cancelShow;
            this.pbClose.Visible = this.cancelShow;
            if (!this.cancelShow)
                this.lblConfirm.Left = (this.ClientSize.Width - this.lblConfirm.Width) / 2;
        }

        private void frmAutoUpdate_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape cancels only when cancelling is allowed. Enter and Space always confirm.
            // KeyPreview lets the form see these keys before the focused control.
            if (e.KeyCode == Keys.Escape && this.cancelShow)
                this.Over(DialogResult.Cancel);
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Space)
                this.Over(DialogResult.OK);
        }

        private void Over(DialogResult result)
        {
            // The result is set before Close so the caller of ShowDialog receives it.
            this.DialogResult = result;
            this.Close();
        }

        private void pbClose_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                this.Over(DialogResult.Cancel);
        }

        /// <summary>
        /// Every hover, leave and press reloads the close image from disk.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.pbClose.BackColor = Color.Transparent;
            this.pbClose.BackgroundImageLayout = ImageLayout.None;
            this.pbClose.BackgroundImage = Image.FromFile(this.spathicon + "childClose/close_01.png");
            this.pbClose.Cursor = Cursors.Hand;
            this.pbClose.Size = new Size(20, 30);
            this.pbClose.Location = new Point(346, 2);
            this.pbClose.MouseClick += new MouseEventHandler(this.pbClose_MouseClick);
            this.pbClose.MouseEnter += (s, e) => this.pbClose.BackgroundImage = Image.FromFile(this.spathicon + "childClose/close_02.png");
            this.pbClose.MouseLeave += (s, e) => this.pbClose.BackgroundImage = Image.FromFile(this.spathicon + "childClose/close_01.png");
            this.pbClose.MouseDown += (s, e) => this.pbClose.BackgroundImage = Image.FromFile(this.spathicon + "childClose/close_03.png");
            this.uctlTitle.AutoSize = true;
            this.uctlTitle.ForeColor = Color.White;
            this.uctlTitle.Location = new Point(15, 10);
            this.uctlTitle.Text = Program.mainTitle;
            this.uctlContent.ForeColor = ColorTranslator.FromHtml("#333333");
            this.uctlContent.Location = new Point(30, 50);
            this.uctlContent.Size = new Size(306, 60);
            this.uctlContent.TextAlign = ContentAlignment.MiddleCenter;
            this.lblConfirm.BackColor = ColorTranslator.FromHtml("#2477fe");
            this.lblConfirm.ForeColor = Color.White;
            this.lblConfirm.Cursor = Cursors.Hand;
            this.lblConfirm.Location = new Point(60, 122);
            this.lblConfirm.Size = new Size(119, 35);
            this.lblConfirm.TextAlign = ContentAlignment.MiddleCenter;
            this.lblConfirm.Click += (s, e) => this.Over(DialogResult.OK);
            this.lblConfirm.MouseEnter += (s, e) => this.lblConfirm.BackColor = ColorTranslator.FromHtml("#448afe");
            this.lblConfirm.MouseLeave += (s, e) => this.lblConfirm.BackColor = ColorTranslator.FromHtml("#2477fe");
            this.lblOver.BackColor = ColorTranslator.FromHtml("#fda127");
            this.lblOver.ForeColor = Color.White;
            this.lblOver.Cursor = Cursors.Hand;
            this.lblOver.Location = new Point(218, 122);
            this.lblOver.Size = new Size(119, 35);
            this.lblOver.TextAlign = ContentAlignment.MiddleCenter;
            this.lblOver.Click += (s, e) => this.Over(DialogResult.Cancel);
            this.lblOver.MouseEnter += (s, e) => this.lblOver.BackColor = ColorTranslator.FromHtml("#ffb34e");
            this.lblOver.MouseLeave += (s, e) => this.lblOver.BackColor = ColorTranslator.FromHtml("#fda127");
            this.BackColor = Color.White;
            this.ClientSize = new Size(366, 171);
            this.Controls.AddRange(new Control[] { this.pbClose, this.uctlTitle, this.uctlContent, this.lblConfirm, this.lblOver });
            this.KeyPreview = true;
            this.Name = nameof(frmAutoUpdate);
            this.Load += new EventHandler(this.frmAutoUpdate_Load);
            this.KeyDown += new KeyEventHandler(this.frmAutoUpdate_KeyDown);
            this.ResumeLayout(false);
        }
    }
}
