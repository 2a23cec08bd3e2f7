using PDFConvert.bllBase;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace PDFConvert.WinForm
{
    /// <summary>
    /// 检查更新：显示当前版本，向更新服务器查询最新版本；连不上时如实提示
    /// </summary>
    public class frmCheckUpdate : bllSkinForm.SkinChild
    {
        private string iniLanguage = Program.iniLanguage;
        private string spathicon = Application.StartupPath + "/images/";
        private PictureBox pbClose = new PictureBox();
        private Label lblConfirm = new Label();
        private Ucontrol.ucTransparentLabel uctlTitle = new Ucontrol.ucTransparentLabel();
        private Ucontrol.ucTransparentLabel uctlContent = new Ucontrol.ucTransparentLabel();

        public frmCheckUpdate()
        {
            this.InitializeComponent();
        }

        private void frmCheckUpdate_Load(object sender, EventArgs e)
        {
            this.Text = GetINI.Language_Load(this.iniLanguage, this.Name, "this.Text");
            this.lblConfirm.Text = GetINI.Language_Load(this.iniLanguage, this.Name, "lblConfirm.Text");
            // $S in MSG_01 is replaced by the current version.
            string current = GetINI.strReplace(GetINI.Language_Load(this.iniLanguage, this.Name, "MSG_01"), "$S", Program.httpVersionCurrent);
            this.uctlContent.Text = current;
            // 查询放在后台线程，界面不卡
            new Thread(() =>
            {
                // Any download failure leaves s empty, which falls through to MSG_02. The thread
                // is a background thread, so a slow request does not keep the process alive at
                // exit.
                string s = string.Empty;
                try
                {
                    // The request path carries the current version, the machine code and the setup
                    // name.
                    s = new System.Net.WebClient().DownloadString("http://www.converter-service.example/pdf2word/update/ver2/pdfconverter/" + Program.httpVersionCurrent + "/" + Program.httpMachineCode + "/" + Program.setupName);
                }
                catch
                {
                }
                // The reply counts as a version answer only if it contains "version". Its string
                // value replaces $S in MSG_03.
                string result = s.Contains("version")
                    ? GetINI.strReplace(GetINI.Language_Load(this.iniLanguage, this.Name, "MSG_03"), "$S", pubMethod.remoteInfoSplit(s, "version", "string"))
                    : GetINI.Language_Load(this.iniLanguage, this.Name, "MSG_02");
                // The dialog may already be closed when the reply arrives. Controls may be touched
                // only on the UI thread, hence BeginInvoke.
                if (!this.IsDisposed && this.IsHandleCreated)
                    this.BeginInvoke(new MethodInvoker(() => this.uctlContent.Text = current + "\n" + result));
            }) { IsBackground = true }.Start();
        }

        private void frmCheckUpdate_KeyDown(object sender, KeyEventArgs e)
        {
            // Any of these keys simply closes the dialog.
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Enter || e.KeyCode == Keys.Space)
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
            this.uctlContent.ForeColor = ColorTranslator.FromHtml("#333333");
            this.uctlContent.Location = new Point(30, 50);
            this.uctlContent.Size = new Size(306, 60);
            this.uctlContent.TextAlign = ContentAlignment.MiddleCenter;
            this.lblConfirm.BackColor = ColorTranslator.FromHtml("#2477fe");
            this.lblConfirm.ForeColor = Color.White;
            this.lblConfirm.Cursor = Cursors.Hand;
            this.lblConfirm.Location = new Point(124, 122);
            this.lblConfirm.Size = new Size(119, 35);
            this.lblConfirm.TextAlign = ContentAlignment.MiddleCenter;
            this.lblConfirm.Click += (s, e) => this.Close();
            this.lblConfirm.MouseEnter += (s, e) => this.lblConfirm.BackColor = ColorTranslator.FromHtml("#448afe");
            this.lblConfirm.MouseLeave += (s, e) => this.lblConfirm.BackColor = ColorTranslator.FromHtml("#2477fe");
            this.BackColor = Color.White;
            this.ClientSize = new Size(366, 171);
            this.Controls.AddRange(new Control[] { this.pbClose, this.uctlTitle, this.uctlContent, this.lblConfirm });
            this.KeyPreview = true;
            this.Name = nameof(frmCheckUpdate);
            this.Load += new EventHandler(this.frmCheckUpdate_Load);
            this.KeyDown += new KeyEventHandler(this.frmCheckUpdate_KeyDown);
            this.ResumeLayout(false);
        }
    }
}
