/*
 * Shows a small localized prompt with two buttons and reports the user's choice through
 * DialogResult. The constructor builds the designer controls and applies per-language form and
 * control properties through xmlHandle. It then loads the button and close-box images from the
 * images folder and calls SetLanguage for the texts, which are keyed by this form's Name. After
 * that, the mouse and key handlers only recolor labels, swap images or close the form: lblOver,
 * lblConfirm, Enter and Space give OK, while pbClose and Escape give Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PDFConvert.bllBase;
using PDFConvert.WinForm.Ucontrol;

namespace PDFConvert.WinForm
{
    public partial class frmRegMerge :PDFConvert.bllSkinForm.SkinChild
    {
        /// <summary>
        /// Language code copied from Program.iniLanguage; it names the language folder and is the
        /// language argument of every GetINI.Language_Load call.
        /// </summary>
        string iniLanguage = String.Empty;
        string spath01 = String.Empty;
        /// <summary>
        /// Images folder with a trailing slash; every Image.FromFile path in this form is built on
        /// it, so it must be set before SetLanguage or any hover handler runs.
        /// </summary>
        string pathicon = String.Empty;
        ini_config ini = new ini_config("config.ini");


        /// <summary>
        /// Builds the localized prompt in the program's language (Program.iniLanguage).
        /// </summary>
        public frmRegMerge()
        {
            iniLanguage = Program.iniLanguage;
            // InitializeComponent must run before any other use of the controls, and it also sets
            // Name to "frmRegMerge", which every xmlHandle and GetINI lookup below uses as its
            // key.
            InitializeComponent();
            // Per-language folder beside the executable. For example, StartupPath "C:\App" with
            // "en" gives "C:\App\en\".
            spath01 = System.Windows.Forms.Application.StartupPath + "\\" + iniLanguage + "\\";
            xmlHandle x01 = new xmlHandle(iniLanguage, spath01);
            x01.comPropertyForm(this.Name, this);
            x01.comPropertyPictureBox(this.Name, pbShow1);

            x01.comPropertyLabel(this.Name, lblConfirm);
            x01.comPropertyLabel(this.Name, lblOver);
            pathicon = System.Windows.Forms.Application.StartupPath + "/images/";
            // Image.FromFile throws if the file is missing, so a missing image stops the form from
            // being built; the file stays locked while the image is alive.
            lblOver.Image = Image.FromFile(pathicon + "zbzhuce.png");
            lblConfirm.Image = Image.FromFile(pathicon + "zbgoumai.png");
            // uctlTitle is filled from Program.mainTitle here, and SetLanguage does not touch it
            // afterwards.
            uctlTitle.Text = Program.mainTitle;
            x01.comPropertyLabel(this.Name, uctlTitle);
            x01.comPropertyLabel(this.Name, uctlContent1);
            x01.comPropertyLabel(this.Name, uctlContent2);
            // SetLanguage runs after the xmlHandle calls, so the texts it reads replace the
            // designer texts on the content labels and both buttons.
            SetLanguage();
            this.Text= GetINI.Language_Load(iniLanguage, Name, "this.Text");

        }





        private void ffrmRegMerge_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on in the designer, so these keys reach the form whichever child
            // control has focus.
            switch (e.KeyValue)
            {
                case (int)Keys.Escape:
                    lblConfirm.BackColor = ColorTranslator.FromHtml("#1e60cb");
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    break;

                // Return and Space share the OK branch; Keys.Return has the same value as
                // Keys.Enter.
                case (int)Keys.Return:
                case (int)Keys.Space:
                    lblConfirm.BackColor = ColorTranslator.FromHtml("#1e60cb");
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 多语言处理
        /// </summary>
        private void SetLanguage()
        {
            this.Text = GetINI.Language_Load(iniLanguage, Name, "this.Text");
            uctlContent1.Text = GetINI.Language_Load(iniLanguage, Name, "uctlContent1.Text");
            uctlContent2.Text = GetINI.Language_Load(iniLanguage, Name, "uctlContent2.Text");
            lblConfirm.Text = GetINI.Language_Load(iniLanguage, Name, "lblConfirm.Text");
            lblOver.Text = GetINI.Language_Load(iniLanguage, Name, "lblOver.Text");
            pbClose.Top = 2;
            // Puts the close box 20 pixels in from the form's right edge, matching its designer
            // width of 20; for example, a Width of 360 gives Left 340.
            pbClose.Left = this.Width - 20;
            // This is the first background image pbClose gets, so nothing is disposed here; the
            // mouse handlers dispose each image before loading the next.
            pbClose.BackgroundImage = Image.FromFile(pathicon + "childClose/close_01.png");

        }
        private void pbClose_MouseClick(object sender, MouseEventArgs e)
        {
            // Only the left button closes the form, but MouseDown does not check the button, so
            // any button still shows the pressed image.
            if (e.Button == MouseButtons.Left)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        private void pbClose_MouseEnter(object sender, EventArgs e)
        {
            // Disposing the old image before replacing it frees its GDI+ resources and releases
            // the lock on its file.
            pbClose.BackgroundImage?.Dispose();
            pbClose.BackgroundImage = Image.FromFile(pathicon + "childClose/close_02.png");
        }

        private void pbClose_MouseLeave(object sender, EventArgs e)
        {
            pbClose.BackgroundImage?.Dispose();
            pbClose.BackgroundImage = Image.FromFile(pathicon + "childClose/close_01.png");
        }

        private void pbClose_MouseDown(object sender, MouseEventArgs e)
        {
            // The pressed state goes in the same BackgroundImage that enter and leave replace.
            pbClose.BackgroundImage?.Dispose();
            pbClose.BackgroundImage = Image.FromFile(pathicon + "childClose/close_03.png");
        }

        private void lblOver_MouseClick(object sender, MouseEventArgs e)
        {
            // lblOver also closes with OK, so a caller reading DialogResult sees the same value as
            // for lblConfirm.
            if (e.Button == MouseButtons.Left)
            {
                lblConfirm.BackColor = ColorTranslator.FromHtml("#1e60cb");
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Enter, leave and down cycle lblOver through three fixed colors; after a press the
        /// pressed color stays until the pointer leaves.
        /// </summary>
        private void lblOver_MouseEnter(object sender, EventArgs e)
        {
            lblOver.BackColor = ColorTranslator.FromHtml("#ffb24e");
         
        }

        private void lblOver_MouseLeave(object sender, EventArgs e)
        {
            lblOver.BackColor = ColorTranslator.FromHtml("#fea027");
        }

        private void lblOver_MouseDown(object sender, MouseEventArgs e)
        {
            lblOver.BackColor = ColorTranslator.FromHtml("#ec8e14");
        }

        private void lblConfirm_MouseClick(object sender, MouseEventArgs e)
        {
            // Sets fixed colors on both buttons before closing with OK.
            if (e.Button == MouseButtons.Left)
            {
                lblOver.BackColor = ColorTranslator.FromHtml("#eb8f13");
                lblConfirm.BackColor = ColorTranslator.FromHtml("#1e60cb");
                this.DialogResult = DialogResult.OK;
              
                this.Close();
            }
        }

        /// <summary>
        /// Same enter, leave and down cycle as lblOver, with its own colors.
        /// </summary>
        private void lblConfirm_MouseEnter(object sender, EventArgs e)
        {
            lblConfirm.BackColor = ColorTranslator.FromHtml("#448afe");
        }

        private void lblConfirm_MouseLeave(object sender, EventArgs e)
        {
            lblConfirm.BackColor = ColorTranslator.FromHtml("#2476fe");
        }

        private void lblConfirm_MouseDown(object sender, MouseEventArgs e)
        {
            lblConfirm.BackColor = ColorTranslator.FromHtml("#1e5fcb");
        }
    }
}
