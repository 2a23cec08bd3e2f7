/*
 * Shows a registration dialog with this machine's code and a box for a registration code, and
 * checks the entered code. The constructor localizes every control through xmlHandle and
 * GetINI.Language_Load and loads button images from the images folder. Pressing Enter in the code
 * box, or left-clicking the Reg button, runs registerCodeEnter. A match is written through reg,
 * reported through Version.Post, and the main title and owner form are refreshed. A mismatch opens
 * the purchase page in a browser instead. The remaining handlers swap colors and images for
 * normal, hover and pressed states, and close the dialog with Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using PDFConvert.bllBase;

namespace PDFConvert.WinForm
{
    /// <summary>
    /// 注册进入页面类
    /// </summary>
    public partial class frmRegDlg : PDFConvert.bllSkinForm.SkinChild
    {
        /// <summary>
        /// 隐藏Ini读取
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileString", CharSet = CharSet.Ansi, ExactSpelling = false)]
        public static extern int GetPrivateProfileString(string segName, string keyName, string sDefault, StringBuilder buffer, int nSize, string fileName);
        /// <summary>
        /// Language code copied from Program in the constructor; it is the key for every
        /// Language_Load lookup and for the title choice in setupMainTitleGet.
        /// </summary>
        string iniLanguage = string.Empty;
        string spath01 = string.Empty;
        /// <summary>
        /// Root of the images folder; every Image.FromFile path in this class is appended to it.
        /// </summary>
        string pagthicon = string.Empty;
        /// <summary>
        /// InitializeComponent must run first, because every localization call below reads or
        /// writes controls it creates.
        /// </summary>
        public frmRegDlg()
        {
            InitializeComponent();

            #region 多语言 功能
            // The program's language (Program.iniLanguage): zh-cn, zh-tw, ja or en.
            iniLanguage = Program.iniLanguage;

            // The language folder path ends in a backslash. For example, StartupPath C:\App with
            // zh-cn gives C:\App\zh-cn\.
            spath01 = Application.StartupPath + "\\" + iniLanguage + "\\";
            pagthicon = Application.StartupPath + "/images/";
            // Each comProperty call receives this form's Name together with one control, so the
            // form's Name identifies which settings apply.
            xmlHandle xmlh = new xmlHandle(iniLanguage, spath01);
            xmlh.comPropertyForm(this.Name, this);
            xmlh.comPropertyPanel(this.Name, pnlMachineCode);
            xmlh.comPropertyPanel(this.Name, pnlRegCode);
            xmlh.comPropertyLabel(this.Name, lblMachineCode);
            xmlh.comPropertyLabel(this.Name, lblRegCode);
            xmlh.comPropertyTextBox(this.Name, txtMachineCode);
            xmlh.comPropertyTextBox(this.Name, txtRegCode);

            // Each background image is assigned before its comPropertyPictureBox call, so that
            // call runs with the image already in place.
            pbShow1.BackgroundImage = Image.FromFile(pagthicon + "frmRegDlg/show1.png");
            xmlh.comPropertyPictureBox(this.Name, pbShow1);
            pbShow2.BackgroundImage = Image.FromFile(pagthicon + "frmRegDlg/show2.png");
            xmlh.comPropertyPictureBox(this.Name, pbShow2);
            pbShow3.BackgroundImage = Image.FromFile(pagthicon + "frmRegDlg/show3.png");
            xmlh.comPropertyPictureBox(this.Name, pbShow3);
            uctlContent.Text = GetINI.Language_Load(iniLanguage, this.Name, "uctlContent.Text");
            picCopy.Image = Image.FromFile(pagthicon + "frmRegDlg/btn-copy-01.png");
            xmlh.comPropertyPictureBox(this.Name, picCopy);
            xmlh.comPropertyLabel(this.Name, lblTrial);
            xmlh.comPropertyLabel(this.Name, lblRegCodeGet);
            xmlh.comPropertyLabel(this.Name, lblBuy);
            // These texts are assigned after the comPropertyLabel calls above, so they replace any
            // Text those calls set.
            lblTrial.Text = GetINI.Language_Load(iniLanguage, this.Name, "lblTrial.Text");
            lblRegCodeGet.Text = GetINI.Language_Load(iniLanguage, this.Name, "lblRegCodeGet.Text");
            lblBuy.Text = GetINI.Language_Load(iniLanguage, this.Name, "lblBuy.Text");
            lblMachineCode.Text = GetINI.Language_Load(iniLanguage, this.Name, "lblMachineCode.Text");
            lblRegCode.Text = GetINI.Language_Load(iniLanguage, this.Name, "lblRegCode.Text");

            lblTrial.Image = Image.FromFile(pagthicon + "shiyong-1.png");
            lblRegCodeGet.Image = Image.FromFile(pagthicon + "zhuce.png");
            lblBuy.Image = Image.FromFile(pagthicon + "goumai.png");
            this.Text = GetINI.Language_Load(iniLanguage, this.Name, "this.Text");

            // Program.mainTitle is rewritten by setupMainTitleGet after a successful registration.
            uctlTitle.Text = Program.mainTitle;

            xmlh.comPropertyLabel(this.Name, uctlTitle);
            xmlh.comPropertyLabel(this.Name, uctlContent);
            #endregion

            // Pins the close button 2 px from the top and 20 px from the right edge; with a Width
            // of 470 its Left becomes 450.
            pbClose.Top = 2;
            pbClose.Left = this.Width - 20;
            pbClose.BackgroundImage = Image.FromFile(pagthicon + "childClose/close_01.png");
        }

        /// <summary>
        /// Nudges the form 4 px up and left, so a Top of 100 becomes 96. It then fills in the
        /// machine code as read-only text on a white background.
        /// </summary>
        private void frmRegDlg_Load(object sender, EventArgs e)
        {
            this.Top -= 4;
            this.Left -= 4;

            txtMachineCode.Text = Program.httpMachineCode;
            txtMachineCode.ReadOnly = true;
            txtMachineCode.BackColor = Color.White;
            // Character 0 turns off the '*' masking set in the designer, so the typed code is
            // shown in plain text.
            txtRegCode.PasswordChar = System.Convert.ToChar(0);
        }
        /// <summary>
        /// Shared by the Enter key in txtRegCode and a left click on lblRegCodeGet.
        /// </summary>
        private void registerCodeEnter()
        {
            lblTrial.BackColor = ColorTranslator.FromHtml("#D9F7FD");
            // The expected code is derived from Program.httpMachineCode and compared with C#
            // string equality, which is exact and case-sensitive; extra spaces or a different
            // letter case fail.
            if (new reg().get_reg_code(Program.httpMachineCode) == txtRegCode.Text)
            {
                new ini_config("config.ini");
                // write_reg_code's bool result chooses between the MSG_02 success message and the
                // MSG_03 error message; both outcomes are posted through Version.Post.
                if (new reg().write_reg_code(txtRegCode.Text))
                {
                    string msg01 = GetINI.Language_Load(iniLanguage, this.Name, "MSG_01");
                    MessageBox.Show(GetINI.Language_Load(iniLanguage, this.Name, "MSG_02"),
                                              msg01, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    Version.Post(Version.GetParamName("Url"), Version.GetParamName("Data"), Encrypt.appProgName, Version.GetParamName("Version"), new reg().get_reg_code(Program.httpMachineCode), "注册窗口", "激活成功" + txtRegCode.Text);
                    // Runs before the owner refresh, so Program.mainTitle is already updated when
                    // Refresh_Method runs. The Owner must be a frmMainInfo; otherwise the cast
                    // throws.
                    setupMainTitleGet();
                    ((frmMainInfo)this.Owner).Refresh_Method();

                }
                else
                {
                    string msg01 = GetINI.Language_Load(iniLanguage, this.Name, "MSG_01");
                    MessageBox.Show(GetINI.Language_Load(iniLanguage, this.Name, "MSG_03"),
                                              msg01, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    Version.Post(Version.GetParamName("Url"), Version.GetParamName("Data"), Encrypt.appProgName, Version.GetParamName("Version"), new reg().get_reg_code(Program.httpMachineCode), "注册窗口", "激活失败" + txtRegCode.Text);
                }

                // Reached whether or not the write succeeded: once the code matched, the dialog
                // always closes with OK.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                // On a mismatch the user sees MSG_04, the dialog stays open and the purchase page
                // opens.
                string msg01 = GetINI.Language_Load(iniLanguage, this.Name, "MSG_01");
                MessageBox.Show(GetINI.Language_Load(iniLanguage, this.Name, "MSG_04"),
                                         msg01, MessageBoxButtons.OK, MessageBoxIcon.Information);

                // The first Process.Start lets the shell open the address. If it throws, the
                // address is passed to iexplore.exe instead. The query carries the current
                // version, setup name and machine code.
                try
                {
                    System.Diagnostics.Process.Start(@" http://www.vendor.example/nbuy/" + Program.httpVersionCurrent + "?ch=" + Program.setupName + "&md=" + Program.httpMachineCode);
                }
                catch
                {
                    System.Diagnostics.Process.Start("iexplore.exe", @" http://www.vendor.example/nbuy/" + Program.httpVersionCurrent + "?ch=" + Program.setupName + "&md=" + Program.httpMachineCode);
                }
            }
        }
        /// <summary>
        /// 获取set.ini里面对应的mainTitle
        /// </summary>
        private void setupMainTitleGet()
        {
            #region 获取set.ini里面对应的mainTitle
            // Every key is read from Set.ini in the startup folder as UTF-8 with a 1024 buffer.
            // Each key is read twice: once to test that it is non-empty, once to take its value.
            IniFile setFile = new IniFile(Application.StartupPath + "\\Set.ini");
            string val = string.Empty;
            // Only "zh-cn", "en", "ja" and "zh-tw" select a title; with no Set.ini entry for the
            // language the placeholder below is used.
            if (setFile.IniReadValue("Install", "MainTitle_ChineseSimplified", "", "utf-8", 1024) != "" && iniLanguage.ToLower() == "zh-cn")
                val = setFile.IniReadValue("Install", "MainTitle_ChineseSimplified", "", "utf-8", 1024);

            if (setFile.IniReadValue("Install", "MainTitle_English", "", "utf-8", 1024) != "" && iniLanguage.ToLower() == "en")
                val = setFile.IniReadValue("Install", "MainTitle_English", "", "utf-8", 1024);

            if (setFile.IniReadValue("Install", "MainTitle_Japanese", "", "utf-8", 1024) != "" && iniLanguage.ToLower() == "ja")
                val = setFile.IniReadValue("Install", "MainTitle_Japanese", "", "utf-8", 1024);

            if (setFile.IniReadValue("Install", "MainTitle_ChineseTraditional", "", "utf-8", 1024) != "" && iniLanguage.ToLower() == "zh-tw")
                val = setFile.IniReadValue("Install", "MainTitle_ChineseTraditional", "", "utf-8", 1024);

            // Returns before Version.appReg, so the placeholder is stored unchanged.
            if (val == null || val == "")
            {
                Program.mainTitle = "没有发现Set.ini里面的MainTitle对应语言名称";
                return;
            }
            val = Version.appReg(val);
            Program.mainTitle = val;
            #endregion
        }

        #region 关闭界面按钮 事件
        /// <summary>
        /// The close button uses three images: close_01 normal, close_02 hover and close_03
        /// pressed. Each handler disposes the old image first, because Image.FromFile keeps the
        /// file open until disposal.
        /// </summary>
        private void pbClose_MouseEnter(object sender, EventArgs e)
        {
            pbClose.BackgroundImage?.Dispose();
            pbClose.BackgroundImage = Image.FromFile(pagthicon + "childClose/close_02.png");
        }
        private void pbClose_MouseLeave(object sender, EventArgs e)
        {
            pbClose.BackgroundImage?.Dispose();
            pbClose.BackgroundImage = Image.FromFile(pagthicon + "childClose/close_01.png");
        }
        private void pbClose_MouseDown(object sender, MouseEventArgs e)
        {
            pbClose.BackgroundImage?.Dispose();
            pbClose.BackgroundImage = Image.FromFile(pagthicon + "childClose/close_03.png");
        }
        /// <summary>
        /// Only the left button closes the dialog; other buttons leave it open showing the pressed
        /// image.
        /// </summary>
        private void pbClose_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }
        /// <summary>
        /// 键盘回车
        /// </summary>
        private void txtRegCode_KeyDown(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter.
            if (e.KeyValue == 13)
            {
                this.registerCodeEnter();
            }
        }
        #endregion
        #region 试用按钮
        /// <summary>
        /// Trial gives the same Cancel result as the close button, so a caller cannot tell the two
        /// apart by DialogResult.
        /// </summary>
        private void lblTrial_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }
        /// <summary>
        /// Pressed state uses a #009fbc background, white text and shiyong-2. Enter and Leave both
        /// restore shiyong-1 and teal text, differing only in background.
        /// </summary>
        private void lblTrial_MouseDown(object sender, MouseEventArgs e)
        {
            lblTrial.BackColor = ColorTranslator.FromHtml("#009fbc");
            lblTrial.Image?.Dispose();
            lblTrial.Image = Image.FromFile(pagthicon + "shiyong-2.png");
            lblTrial.ForeColor = Color.FromArgb(255, 255, 255);
        }
        private void lblTrial_MouseEnter(object sender, EventArgs e)
        {
            lblTrial.BackColor = ColorTranslator.FromHtml("#D9F7FD");
            lblTrial.Image?.Dispose();
            lblTrial.Image = Image.FromFile(pagthicon + "shiyong-1.png");
            lblTrial.ForeColor = Color.FromArgb(0, 159, 188);
        }
        private void lblTrial_MouseLeave(object sender, EventArgs e)
        {
            lblTrial.BackColor = ColorTranslator.FromHtml("#FFFFFF");
            lblTrial.Image?.Dispose();
            lblTrial.Image = Image.FromFile(pagthicon + "shiyong-1.png");
            lblTrial.ForeColor = Color.FromArgb(0, 159, 188);
        }
        #endregion
        #region 注册码按钮
        /// <summary>
        /// Only the left button submits; the code check and its messages are all in
        /// registerCodeEnter.
        /// </summary>
        private void lblRegCodeGet_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.registerCodeEnter();
            }
        }
        /// <summary>
        /// The Reg button changes only its background: #1e5fcb pressed, #c0c0c0 hover, #e1dee1
        /// normal.
        /// </summary>
        private void lblRegCodeGet_MouseDown(object sender, MouseEventArgs e)
        {
            lblRegCodeGet.BackColor = ColorTranslator.FromHtml("#1e5fcb");
        }
        private void lblRegCodeGet_MouseEnter(object sender, EventArgs e)
        {
            lblRegCodeGet.BackColor = ColorTranslator.FromHtml("#c0c0c0");

        }
        private void lblRegCodeGet_MouseLeave(object sender, EventArgs e)
        {
            lblRegCodeGet.BackColor = ColorTranslator.FromHtml("#e1dee1");
        }
        #endregion
        #region 购买按钮
        /// <summary>
        /// The pressed color is set here, before the browser opens. The page and the fallback match
        /// the mismatch path in registerCodeEnter.
        /// </summary>
        private void lblBuy_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                lblBuy.BackColor = ColorTranslator.FromHtml("#eb8f13");
                try
                {
                    System.Diagnostics.Process.Start(@"http://www.vendor.example/nbuy/" + Program.httpVersionCurrent + "?ch=" + Program.setupName + "&md=" + Program.httpMachineCode);
                }
                catch
                {
                    System.Diagnostics.Process.Start("iexplore.exe", @"http://www.vendor.example/nbuy/" + Program.httpVersionCurrent + "?ch=" + Program.setupName + "&md=" + Program.httpMachineCode);
                }
            }
        }
        private void lblBuy_MouseEnter(object sender, EventArgs e)
        {
            lblBuy.BackColor = ColorTranslator.FromHtml("#ffb34e");
        }

        private void lblBuy_MouseDown(object sender, MouseEventArgs e)
        {
            lblBuy.BackColor = ColorTranslator.FromHtml("#ec8e14");
        }

        private void lblBuy_MouseLeave(object sender, EventArgs e)
        {
            lblBuy.BackColor = ColorTranslator.FromHtml("#fda127");

        }
        #endregion

        /// <summary>
        /// Clipboard.SetText rejects empty text, so an empty machine code throws here before the
        /// MSG_05 confirmation is shown.
        /// </summary>
        private void picCopy_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(txtMachineCode.Text);
            string msg01 = GetINI.Language_Load(iniLanguage, this.Name, "MSG_01");
            MessageBox.Show(GetINI.Language_Load(iniLanguage, this.Name, "MSG_05"),
                     msg01, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Copy icon states: btn-copy-01 normal, 02 hover and 03 pressed. The old image is disposed
        /// before each swap.
        /// </summary>
        private void picCopy_MouseLeave(object sender, EventArgs e)
        {
            picCopy.Image?.Dispose();
            picCopy.Image = Image.FromFile(pagthicon + "frmRegDlg/btn-copy-01.png");
        }

        private void picCopy_MouseEnter(object sender, EventArgs e)
        {
            picCopy.Image?.Dispose();
            picCopy.Image = Image.FromFile(pagthicon + "frmRegDlg/btn-copy-02.png");
        }

        /// <summary>
        /// Runs on every activation, for example after returning from the browser, and puts the
        /// caret back in the registration box.
        /// </summary>
        private void frmRegDlg_Activated(object sender, EventArgs e)
        {
            this.txtRegCode.Focus();
        }

        private void picCopy_MouseDown(object sender, MouseEventArgs e)
        {
            picCopy.Image?.Dispose();
            picCopy.Image = Image.FromFile(pagthicon + "frmRegDlg/btn-copy-03.png");
        }

        private void lblRegCodeGet_Click(object sender, EventArgs e)
        {

        }

        private void pbShow3_Click(object sender, EventArgs e)
        {

        }

    }
}
