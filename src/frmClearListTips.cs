using PDFConvert.bllBase;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PDFConvert.WinForm
{
    public class frmClearListTips : bllSkinForm.SkinChild
    {
        private string iniLanguage = Program.iniLanguage;
        private string spath01 = string.Empty;
        private string spathicon = string.Empty;
        private IContainer components;
        private PictureBox pbClose;
        private Label lblConfirm;
        private Label lblOver;
        private Ucontrol.ucTransparentLabel uctlTitle;
        private Ucontrol.ucTransparentLabel uctlContent;
        private PictureBox pbShow1;

        public frmClearListTips()
        {
            this.InitializeComponent();
            this.spath01 = Application.StartupPath + "\\" + this.iniLanguage + "\\";
            this.spathicon = Application.StartupPath + "/images/";
            xmlHandle xmlHandle = new xmlHandle(this.iniLanguage, this.spath01);
            xmlHandle.comPropertyForm(this.Name, this);
            xmlHandle.comPropertyPictureBox(this.Name, this.pbShow1);
            xmlHandle.comPropertyLabel(this.Name, this.lblConfirm);
            xmlHandle.comPropertyLabel(this.Name, this.lblOver);
            this.pbClose.Top = 2;
            this.pbClose.Left = this.Width - 20;
            this.pbClose.BackgroundImage = Image.FromFile(this.spathicon + "childClose/close_01.png");
            this.pbShow1.BackgroundImage = Image.FromFile(Application.StartupPath + "/images/AutoUpdate.png");
            xmlHandle.comPropertyPictureBox(this.Name, this.pbShow1);
            this.uctlTitle.Text = Program.mainTitle;
            xmlHandle.comPropertyLabel(this.Name, this.uctlTitle);
            xmlHandle.comPropertyLabel(this.Name, this.uctlContent);
        }

        private void frmClearListTips_Load(object sender, EventArgs e)
        {
            this.Refresh();
            this.SetLanguage();
        }

        private void frmClearListTips_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Escape)
            {
                this.lblOver.BackColor = ColorTranslator.FromHtml("#eb8f13");
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            if (e.KeyValue != (int)Keys.Return && e.KeyValue != (int)Keys.Space)
                return;
            this.lblConfirm.BackColor = ColorTranslator.FromHtml("#1e60cb");
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void SetLanguage()
        {
            this.Text = GetINI.Language_Load(this.iniLanguage, this.Name, "this.Text");
            this.uctlContent.Text = GetINI.Language_Load(this.iniLanguage, this.Name, "uctlContent.Text");
            this.lblConfirm.Text = GetINI.Language_Load(this.iniLanguage, this.Name, "lblConfirm.Text");
            this.lblOver.Text = GetINI.Language_Load(this.iniLanguage, this.Name, "lblOver.Text");
            this.pbClose.BackgroundImage = Image.FromFile(this.spathicon + "childClose/close_01.png");
        }

        private void pbClose_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            this.pbClose.BackgroundImage = Image.FromFile(this.spathicon + "childClose/close_03.png");
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void pbClose_MouseEnter(object sender, EventArgs e) => this.pbClose.BackgroundImage = Image.FromFile(this.spathicon + "childClose/close_02.png");

        private void pbClose_MouseLeave(object sender, EventArgs e) => this.pbClose.BackgroundImage = Image.FromFile(this.spathicon + "childClose/close_01.png");

        private void pbClose_MouseDown(object sender, MouseEventArgs e) => this.pbClose.BackgroundImage = Image.FromFile(this.spathicon + "childClose/close_03.png");

        private void lblConfirm_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            this.lblConfirm.BackColor = ColorTranslator.FromHtml("#1e60cb");
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void lblConfirm_MouseEnter(object sender, EventArgs e) => this.lblConfirm.BackColor = ColorTranslator.FromHtml("#448afe");

        private void lblConfirm_MouseLeave(object sender, EventArgs e) => this.lblConfirm.BackColor = ColorTranslator.FromHtml("#2477fe");

        private void lblOver_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            this.lblOver.BackColor = ColorTranslator.FromHtml("#eb8f13");
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void lblOver_MouseEnter(object sender, EventArgs e) => this.lblOver.BackColor = ColorTranslator.FromHtml("#ffb34e");

        private void lblOver_MouseLeave(object sender, EventArgs e) => this.lblOver.BackColor = ColorTranslator.FromHtml("#fda127");

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmClearListTips));
            this.pbClose = new PictureBox();
            this.lblConfirm = new Label();
            this.lblOver = new Label();
            this.uctlContent = new Ucontrol.ucTransparentLabel();
            this.uctlTitle = new Ucontrol.ucTransparentLabel();
            this.pbShow1 = new PictureBox();
            this.SuspendLayout();
            this.pbClose.BackColor = Color.Transparent;
            this.pbClose.BackgroundImageLayout = ImageLayout.None;
            this.pbClose.Cursor = Cursors.Hand;
            this.pbClose.ImeMode = ImeMode.NoControl;
            this.pbClose.Location = new Point(333, 3);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new Size(20, 30);
            this.pbClose.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pbClose.TabIndex = 106;
            this.pbClose.TabStop = false;
            this.pbClose.MouseClick += new MouseEventHandler(this.pbClose_MouseClick);
            this.pbClose.MouseDown += new MouseEventHandler(this.pbClose_MouseDown);
            this.pbClose.MouseEnter += new EventHandler(this.pbClose_MouseEnter);
            this.pbClose.MouseLeave += new EventHandler(this.pbClose_MouseLeave);
            this.lblConfirm.BackColor = Color.FromArgb(192, 192, 192);
            this.lblConfirm.Location = new Point(60, 122);
            this.lblConfirm.Name = "lblConfirm";
            this.lblConfirm.Size = new Size(119, 35);
            this.lblConfirm.TabIndex = 108;
            this.lblConfirm.Text = "Confirm";
            this.lblConfirm.TextAlign = ContentAlignment.MiddleCenter;
            this.lblConfirm.MouseClick += new MouseEventHandler(this.lblConfirm_MouseClick);
            this.lblConfirm.MouseEnter += new EventHandler(this.lblConfirm_MouseEnter);
            this.lblConfirm.MouseLeave += new EventHandler(this.lblConfirm_MouseLeave);
            this.lblOver.BackColor = Color.FromArgb(253, 161, 39);
            this.lblOver.Location = new Point(218, 122);
            this.lblOver.Name = "lblOver";
            this.lblOver.Size = new Size(119, 35);
            this.lblOver.TabIndex = 109;
            this.lblOver.Text = "Over";
            this.lblOver.TextAlign = ContentAlignment.MiddleCenter;
            this.lblOver.MouseClick += new MouseEventHandler(this.lblOver_MouseClick);
            this.lblOver.MouseEnter += new EventHandler(this.lblOver_MouseEnter);
            this.lblOver.MouseLeave += new EventHandler(this.lblOver_MouseLeave);
            this.uctlContent.AutoSize = true;
            this.uctlContent.Location = new Point(111, 69);
            this.uctlContent.Name = "uctlContent";
            this.uctlContent.Size = new Size(53, 12);
            this.uctlContent.TabIndex = 111;
            this.uctlContent.Text = "显示内容";
            this.uctlTitle.AutoSize = true;
            this.uctlTitle.Location = new Point(55, 18);
            this.uctlTitle.Name = "uctlTitle";
            this.uctlTitle.Size = new Size(41, 12);
            this.uctlTitle.TabIndex = 110;
            this.uctlTitle.Text = "window title";
            this.pbShow1.BackColor = Color.Transparent;
            this.pbShow1.BackgroundImageLayout = ImageLayout.None;
            this.pbShow1.Image = (Image)resources.GetObject("pbShow1.Image");
            this.pbShow1.Location = new Point(57, 59);
            this.pbShow1.Name = "pbShow1";
            this.pbShow1.Size = new Size(32, 32);
            this.pbShow1.TabIndex = 131;
            this.pbShow1.TabStop = false;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(366, 171);
            this.Controls.Add(this.pbShow1);
            this.Controls.Add(this.uctlContent);
            this.Controls.Add(this.uctlTitle);
            this.Controls.Add(this.lblOver);
            this.Controls.Add(this.lblConfirm);
            this.Controls.Add(this.pbClose);
            this.ForeColor = SystemColors.ControlText;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = nameof(frmClearListTips);
            this.Load += new EventHandler(this.frmClearListTips_Load);
            this.KeyDown += new KeyEventHandler(this.frmClearListTips_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
