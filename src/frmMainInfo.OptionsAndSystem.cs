/*
 * Runs the main converter window's option controls, menus, helper-program launches and shell-menu
 * file intake. Each radio-button pair stores its committed choice in a form field (dirSelect and
 * outFolderSelect, mergeMode, wordFormat), but only while the file list is empty or fully
 * converted; otherwise a click reverts to the stored choice. WinformClose writes those fields to
 * config.ini, and a language change rewrites config.ini and restarts the program. Files sent from
 * the shell menu arrive either through an ini key read when the window is shown or through a
 * copy-data window message. Both routes end in win_AddRightMenu_AddFile, which uses diclst to
 * reject duplicates.
 */
using System;
using System.ComponentModel;
using System.Management;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using PDFConvert.bllConvert;
using PDFConvert.WinForm.Ucontrol;
using PDFConvert.bllBase;
using System.Threading;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using System.Drawing.Text;
using System.Reflection;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Globalization;

namespace PDFConvert.WinForm
{
    public partial class frmMainInfo : PDFConvert.bllSkinForm.SkinWin7
    {

        private void llblCwebsite_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            { visitHttpAddress("syrinia"); }
        }

        private void rerunThisApp(string language)
        {
            // The language must be written before the new instance starts, because that instance
            // reads config.ini at startup; after it is launched, this process closes, exits and
            // then kills itself so that only one instance keeps running.
            ini_config iniLanuage = new ini_config("config.ini");
            iniLanuage.write_ini("language", language, "App");
            //重新启动这个应用程序
            Process.Start(Assembly.GetExecutingAssembly().Location);
            this.Close();
            Application.Exit();
            Process.GetCurrentProcess().Kill();
        }

        private void uctblPage_MouseDown(object sender, MouseEventArgs e)
        {
            this.uctblPage.BackColor = Color.White;
            pltext.BackColor = Color.White;
        }


        private void tsmitemMenu_Click(object sender, ToolStripItemClickedEventArgs e)
        {
            string item_name = e.ClickedItem.Name;
            // Dispatches on the clicked item's Name, so renaming a menu item in the designer
            // silently disconnects it; unknown names fall through with no action.
            switch (item_name)
            {
                case "tsmitemUpdate":
                    Form frmUpdateCheck = new frmCheckUpdate();
                    frmUpdateCheck.StartPosition = FormStartPosition.CenterParent;
                    frmUpdateCheck.ShowDialog();
                    break;
                case "tsmitemAbout":
                      visitHttpAddress("guanyu");
                    break;
                case "tsmitemTutorial":
                    visitHttpAddress("jiaocheng");
                    break;
                case "tsmitemFeedback":
                    Form frmEmailSend = new frmEmail();
                    frmEmailSend.Tag = "";
                    frmEmailSend.StartPosition = FormStartPosition.CenterParent;
                    frmEmailSend.ShowDialog();
                    break;
                case "tsmitemLanCN":
                    // Each language item restarts the whole application rather than reloading
                    // strings in place.
                    rerunThisApp("zh-CN");
                    break;
                case "tsmitemLanEN":
                    rerunThisApp("en");
                    break;
                case "tsmitemLanJA":
                    rerunThisApp("ja");
                    break;
                case "tsmitemLanTW":
                    rerunThisApp("zh-TW");
                    break;
            }
        }
        private void uctblPage_MouseLeave(object sender, EventArgs e)
        {
            try {
                // Exceptions from resetPageSet are swallowed so that moving the mouse off the page
                // box never raises an error.
                resetPageSet();
            }
            catch {
            }
        }
        /// <summary>
        /// dirSelect 0 means the original-folder option and 1 means a chosen folder;
        /// outFolderSelect holds the name of the committed button and is what WinformClose saves.
        /// </summary>
        private void rbtnDirectoryO_MouseClick(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                if (picConvertstep.Visible) {
                    dirSelect = 0;
                    // A change is committed only when the list is idle; during a conversion the
                    // radio states are forced back to match outFolderSelect.
                    if (lviewFile.IsAllFinished) {
                        outFolderSelect = "rbtnDirectoryO";
                        tbFolder.BackColor = Color.FromArgb(238, 238, 238);
                        tbFolder.ForeColor = Color.FromArgb(100, 100, 100);
                    } else {
                        if (outFolderSelect == "rbtnDirectoryO") {
                            rbtnDirectoryO.Checked = true;
                            dirSelect = 0;
                            rbtnDirectoryN.Checked = false;
                        } else {
                            rbtnDirectoryO.Checked = false;
                            dirSelect = 1;
                            rbtnDirectoryN.Checked = true;
                        }
                    }
                } else {
                    // When the step picture is hidden, this only re-asserts the chosen-folder
                    // option if that was already selected, and otherwise ignores the click.
                    if (dirSelect != 1) { return; }
                    rbtnDirectoryO.Checked = false;
                    dirSelect = 1;
                    rbtnDirectoryN.Checked = true;
                }
            }
        }
        private void rbtnDirectoryN_MouseClick(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                // When the list is idle, the chosen-folder option is committed before the browser
                // opens, so cancelling the dialog still leaves it selected with the previous
                // outFolder kept.
                if (lviewFile.IsAllFinished) {
                    dirSelect = 1;
                    outFolderSelect = "rbtnDirectoryN";
                    rbtnDirectoryO.Checked = false;
                    dirSelect = 1;
                    rbtnDirectoryN.Checked = true;
                    if (DialogResult.OK == fgdlgBrowser.ShowDialog()) {
                        outFolder = fgdlgBrowser.SelectedPath;
                        // The box shows a shortened form of the path, and the tooltip repeats that
                        // shortened text.
                        this.tbFolder.Text = pubMethod.GetShortName(outFolder);
                        this.toolTip1.SetToolTip(this.tbFolder, tbFolder.Text);
                    }
                    // White background and darker text make the folder box look active, matching
                    // the grey "inactive" colours set for the original-folder option.
                    tbFolder.BackColor = Color.FromArgb(255, 255, 255);
                    tbFolder.ForeColor = Color.FromArgb(70, 70, 70);
                } else {
                    if (outFolderSelect == "rbtnDirectoryO") {
                        rbtnDirectoryO.Checked = true;
                        dirSelect = 0;
                        rbtnDirectoryN.Checked = false;
                    } else {
                        rbtnDirectoryO.Checked = false;
                        dirSelect = 1;
                        rbtnDirectoryN.Checked = true;
                    }
                }
            }
        }
        private void rbtnDirectoryO_Validating(object sender, CancelEventArgs e) {
        }
        private void rbtnDirectoryN_Validating(object sender, CancelEventArgs e) {
        }
        private void rbtnMergeY_Click(object sender, EventArgs e) {
            // A conversion counts as running when the list has items and not all are finished; in
            // that case the radios are restored from mergeMode ("1" merge, "2" separate) and the
            // click changes nothing.
            if (!lviewFile.IsAllFinished && lviewFile.Items.Count > 0) {
                if (mergeMode == "1") {
                    rbtnMergeY.Checked = true;
                    rbtnMergeN.Checked = false;
                } else {
                    rbtnMergeY.Checked = false;
                    rbtnMergeN.Checked = true;
                }
            } else {
                // Idle case: the click commits merge mode "1", which WinformClose later saves
                // through the checked state of rbtnMergeY.
                rbtnMergeY.Checked = true;
                rbtnMergeN.Checked = false;
                mergeMode = "1";
            }
        }
        private void rbtnMergeN_Click(object sender, EventArgs e) {
            // Mirrors rbtnMergeY_Click, committing "2" only when the list is idle.
            if (!lviewFile.IsAllFinished && lviewFile.Items.Count > 0) {
                if (mergeMode == "1") {
                    rbtnMergeY.Checked = true;
                    rbtnMergeN.Checked = false;
                } else {
                    rbtnMergeY.Checked = false;
                    rbtnMergeN.Checked = true;
                }
            } else {
                rbtnMergeY.Checked = false;
                rbtnMergeN.Checked = true;
                mergeMode = "2";
            }
        }
        private void rbtnEdit_Click(object sender, EventArgs e) {
        }
        private void rbtnView_Click(object sender, EventArgs e) {
        }
        private void rbtnDoc_Click(object sender, EventArgs e) {
            // wordFormat "1" selects the doc radio and "2" the docx radio; during a running
            // conversion the stored value wins over the click.
            if (!lviewFile.IsAllFinished && lviewFile.Items.Count > 0) {
                if (wordFormat == "1") {
                    rbtnDoc.Checked = true;
                    rbtnDocx.Checked = false;
                } else {
                    rbtnDoc.Checked = false;
                    rbtnDocx.Checked = true;
                }
            } else {
                rbtnDoc.Checked = true;
                rbtnDocx.Checked = false;
                wordFormat = "1";
            }
        }
        private void rbtnDocx_Click(object sender, EventArgs e) {
            // Mirrors rbtnDoc_Click, committing "2" only when the list is idle.
            if (!lviewFile.IsAllFinished && lviewFile.Items.Count > 0) {
                if (wordFormat == "1") {
                    rbtnDoc.Checked = true;
                    rbtnDocx.Checked = false;
                } else {
                    rbtnDoc.Checked = false;
                    rbtnDocx.Checked = true;
                }
            } else {
                rbtnDoc.Checked = false;
                rbtnDocx.Checked = true;
                wordFormat = "2";
            }
        }
        private void comboBoxPage_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter commits the edited page range; other keys are ignored here.
            if (e.KeyCode == Keys.Return)
            {
                // Blank input is replaced with the localized default page text MSG_04 before
                // normalisation, so the cell never ends up empty.
                if (string.IsNullOrEmpty(uctblPage.Text.Trim()))
                    uctblPage.Text = GetINI.Language_Load(iniLanguage, this.Name, "MSG_04");
                string strPageNum = Fpagenum.strMergeNum(uctblPage.Text, true);
                uctblPage.Text = strPageNum;
                // Requires a selected list item; the normalised range goes both into the visible
                // page-range column (sub-item 3) and into the item's Tag, which holds the value
                // used later.
                this.lviewFile.SelectedItems[0].SubItems[3].Text = strPageNum;
                ((ItemInfomation)this.lviewFile.SelectedItems[0].Tag).pageRangeSave = strPageNum;
                 // Hiding the editor panel and refocusing the list ends the in-place edit.
                 this.pltext.Visible = false;
                this.lviewFile.Focus();
            }
        }
                private void picStartconvert_MouseEnter(object sender, EventArgs e)
        {
            // Each state change disposes the old bitmaps before loading new ones, because
            // Image.FromFile keeps the file open and holds the image until it is disposed; the 02
            // images are the hover state.
            uctlStartconvert_02.BackgroundImage?.Dispose();
            uctlStartconvert_02.BackgroundImage = Image.FromFile(spathicon + "frmMaininfo/icon_startconvert02.png");
            uctlStartconvert_02.Image?.Dispose();
            uctlStartconvert_02.Image = Image.FromFile(spathicon + "frmMaininfo/icon_startconvert02_add.png");
            uctlStartconvert_02.ForeColor = Color.FromArgb(35, 35, 35);
        }
        private void picStartconvert_MouseDown(object sender, MouseEventArgs e)
        {
            // The 03 images are the pressed state.
            uctlStartconvert_02.BackgroundImage?.Dispose();
            uctlStartconvert_02.BackgroundImage = Image.FromFile(spathicon + "frmMaininfo/icon_startconvert03.png");
            uctlStartconvert_02.Image?.Dispose();
            uctlStartconvert_02.Image = Image.FromFile(spathicon + "frmMaininfo/icon_startconvert03_add.png");
            uctlStartconvert_02.ForeColor = Color.FromArgb(35, 35, 35);
        }
        private void picStartconvert_MouseLeave(object sender, EventArgs e)
        {
            uctlStartconvert_02.BackgroundImage?.Dispose();
            // The 01 images with white text are the resting state; the MouseUp and MouseLeave
            // handlers below restore the same images.
            uctlStartconvert_02.BackgroundImage = Image.FromFile(spathicon + "frmMaininfo/icon_startconvert01.png");
            uctlStartconvert_02.Image?.Dispose();
            uctlStartconvert_02.Image = Image.FromFile(spathicon + "frmMaininfo/icon_startconvert01_add.png");
            uctlStartconvert_02.ForeColor = Color.FromArgb(255, 255, 255);
        }
        private void uctlStartconvert_MouseUp(object sender, MouseEventArgs e)
        {
            uctlStartconvert_02.BackgroundImage?.Dispose();
            uctlStartconvert_02.BackgroundImage = Image.FromFile(spathicon + "frmMaininfo/icon_startconvert01.png");
            uctlStartconvert_02.Image?.Dispose();
            uctlStartconvert_02.Image = Image.FromFile(spathicon + "frmMaininfo/icon_startconvert01_add.png");
            uctlStartconvert_02.ForeColor = Color.FromArgb(255, 255, 255);
        }
        private void uctlStartconvert_MouseLeave(object sender, EventArgs e)
        {
            uctlStartconvert_02.BackgroundImage?.Dispose();
            uctlStartconvert_02.BackgroundImage = Image.FromFile(spathicon + "frmMaininfo/icon_startconvert01.png");
            uctlStartconvert_02.Image?.Dispose();
            uctlStartconvert_02.Image = Image.FromFile(spathicon + "frmMaininfo/icon_startconvert01_add.png");
            uctlStartconvert_02.ForeColor = Color.FromArgb(255, 255, 255);
        }

        private void WinformClose()
        {
            // Saves the current options to the App section of config.ini before exiting; the next
            // start reads them back from there.
            ini_config configIni = new ini_config("config.ini");
            configIni.write_ini("TargetDir", outFolder, "App");
            // Any wordMode other than "2" is saved as "1", and wordFormat is saved the same way,
            // so the file only ever holds "1" or "2".
            string outputmode = wordMode == "2" ? "2" : "1";
            configIni.write_ini("WordMode", outputmode, "App");
            outputmode = wordFormat == "2" ? "2" : "1";
            configIni.write_ini("wordFormat", outputmode, "App");
            // The user id is saved unless it equals that fixed literal.
            if (Program.UserId != "会员")
                configIni.write_ini("userid", Program.UserId, "App");
            

            // OutputDirType "1" means the original-folder option and "0" means a chosen folder,
            // derived from outFolderSelect rather than from the radio states.
            if (outFolderSelect == "rbtnDirectoryO")
                configIni.write_ini("OutputDirType", "1", "App");
            else configIni.write_ini("OutputDirType", "0", "App");

            configIni.write_ini("isMerger", rbtnMergeY.Checked ? "1" : "0", "App");

            // isClose is set before exit, and the process is then killed so that nothing keeps
            // running after the window goes.
            isClose = true;
            Application.Exit();
            Process.GetCurrentProcess().Kill();
        }
        private void tbFolder_MouseDown(object sender, MouseEventArgs e)
        {
            // Moves focus off the folder box to the folder icon, so clicking the box never leaves
            // a caret in it.
            if (tbFolder.Focused)
                picFolder.Focus();
        }
        public void Refresh_Method()
        {
            // Substring(0, 2) takes the two-letter prefix of the installed UI culture, for example
            // "en" from "en-US"; otherwise the registration object decides.
            if (iniLanguage == "en" && CultureInfo.InstalledUICulture.Name.Substring(0, 2).ToLower() == "en")
                Program.appIsReg = true;//软件语言跟系统语言都是英文时候，才判为是已注册
            else if ((new PDFConvert.bllBase.reg()).Is_Reg())
                Program.appIsReg = true;//判断是否注册过
            else Program.appIsReg = false;
            // Repaints only the top 60 pixels, the title strip whose drawing depends on appIsReg.
            this.Invalidate(Rectangle.FromLTRB(0, 0, this.Width, 60));
        }
        private void SetListView_Width()
        {
            // SizeChanged 在后台线程上调用：列宽在界面线程上改，Mono 下别的线程改列表布局会与重绘冲突
            if (lviewFile.InvokeRequired && lviewFile.IsHandleCreated)
            {
                // Re-posts this same method to the UI thread and returns; the posted call then
                // passes this check and does the work.
                lviewFile.BeginInvoke(new MethodInvoker(SetListView_Width));
                return;
            }
            // Width comes from the parent container, not from the list itself. Each row is counted
            // as 46 pixels against the list height minus 25. Example: 10 rows need 460 pixels,
            // which is more than a 400-pixel list allows (375), so a parent 800 wide leaves 780
            // for the columns.
            int wLViewList = lviewFile.Parent.Width;
            //设置列宽的百分比，6（序号）+29（文件名称）+10（页数）+14（转换页码）+22（输出目录）+6（编辑1）+6（操作2）+6（执行状态）
            if (lviewFile.Items.Count * 46 > lviewFile.Height - 25)
                wLViewList -= 20;//Listview中的Item总和高度超出Listview底下滚动条后，设置Item列表宽度-20，减去右边滚动条的宽度
            lviewFile.BeginUpdate();
            // Each table has eight entries, one per column in column-index order, so the list must
            // not have more than eight columns. Every table sums to 99, leaving about one percent
            // of slack.
            int[] colWidthPercent_zhCN = new int[] { 6, 29, 10, 14, 22, 6, 6, 6 };
            int[] colWidthPercent_zhTW = new int[] { 6, 29, 10, 14, 22, 6, 6, 6 };
            int[] colWidthPercent_en = new int[] { 6, 20, 10, 17, 22, 8, 8, 8 };
            int[] colWidthPercent_ja = new int[] { 6, 22, 14, 17, 22, 6, 6, 6 };
            foreach (ColumnHeader ch in lviewFile.Columns)
            {
                switch (iniLanguage.ToLower())
                {
                    case "zh-cn":
                        // Integer arithmetic truncates. Example: 780 * 29 / 100 gives 226 for the
                        // file-name column in Chinese.
                        ch.Width = wLViewList * colWidthPercent_zhCN[ch.Index] / 100;
                        break;
                    case "en":
                        ch.Width = wLViewList * colWidthPercent_en[ch.Index] / 100;
                        break;
                    case "ja":
                        ch.Width = wLViewList * colWidthPercent_ja[ch.Index] / 100;
                        break;
                    case "zh-tw":
                        ch.Width = wLViewList * colWidthPercent_zhTW[ch.Index] / 100;
                        break;
                    // Unrecognised language codes use the simplified-Chinese layout.
                    default:
                        ch.Width = wLViewList * colWidthPercent_zhCN[ch.Index] / 100;
                        break;
                }
            }
            if (pltext.Visible)
            {
                // Keeps the in-place page editor aligned over the selected row's page-range cell
                // after the resize; this needs a selected item whenever pltext is visible.
                this.pltext.Location = new Point(lviewFile.SelectedItems[0].SubItems[3].Bounds.Left + lviewFile.Location.X, lviewFile.SelectedItems[0].SubItems[3].Bounds.Top + lviewFile.Location.Y + 2);
                this.pltext.Width = lviewFile.SelectedItems[0].SubItems[3].Bounds.Width;
            }
            // EndUpdate pairs with BeginUpdate above, so all column widths are redrawn together.
            lviewFile.EndUpdate();
        }
        private void lblPDFEditor_MouseEnter(object sender, EventArgs e) => this.lblPDFEditor.ForeColor = Color.FromArgb(192, 192, 192);
        private void lblPDFEditor_MouseLeave(object sender, EventArgs e) => this.lblPDFEditor.ForeColor = Color.FromArgb(192, 192, 192);
        private void lblPDFEditor_MouseDown(object sender, MouseEventArgs e) => this.lblPDFEditor.ForeColor = Color.FromArgb(255, 255, 255);
        private void lblPDFEditor_MouseClick(object sender, MouseEventArgs e)
        {
        }
        private void lblOCR_MouseEnter(object sender, EventArgs e) => this.lblOCR.ForeColor = Color.FromArgb(184, 110, 22);
        private void lblOCR_MouseLeave(object sender, EventArgs e) => this.lblOCR.ForeColor = Color.FromArgb(184, 110, 22);
        private void lblOCR_MouseDown(object sender, MouseEventArgs e) => this.lblOCR.ForeColor = Color.FromArgb(255, 255, 255);
        private void lblOCR_MouseClick(object sender, MouseEventArgs e)
        { 
            try
            {
                // Checks for an App Paths subkey for the OCR tool under HKLM: if it is missing, a
                // download dialog is shown; if it is present, the registered program is started.
                if (!IsRegeditExist("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths", "JSOCR"))
                {
                    frmDownloadTip frm = new frmDownloadTip();
                    frm.StartPosition = FormStartPosition.CenterParent;
                    // The download address is built from the current version, the setup name and
                    // the machine code; the downloaded file is neither unzipped nor renamed, and
                    // it is run once downloaded.
                    frm.urlDownload = "https://www.converter.example/pdf2word/update/ver2/pdfocr/" + Program.httpVersionCurrent + "/" + Program.setupName + "/" + Program.httpMachineCode;
                    frm.softName = "JSOCR";
                    frm.ifRandom = false;
                    frm.ifUnzip = false;
                    frm.ifRun = true;
                    frm.ShowDialog();
                }
                else
                {
                    // The App Paths subkey's default (unnamed) value holds the executable path,
                    // and RunEXE starts that program from its own folder.
                    string filepath = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\JSOCR").GetValue("").ToString();
                    RunEXE(filepath);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns false when the parent key cannot be opened; otherwise it looks for regName among
        /// the direct subkey names using exact, case-sensitive string equality.
        /// </summary>
        private bool IsRegeditExist(string regPath, string regName)
        {
            RegistryKey RK_D = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regPath);
            if (RK_D != null)
                return (Array.IndexOf(RK_D.GetSubKeyNames(), regName) >= 0);
            return false;
        }
        //是32位还是64位
        static int Is64Bit()
        {
            // Queries WMI for each processor's AddressWidth; the last processor enumerated decides
            // the result.
            ConnectionOptions co = new ConnectionOptions();
            ManagementScope ms = new ManagementScope("\\\\localhost", co);
            ObjectQuery oq = new ObjectQuery("select AddressWidth from Win32_Processor");
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(ms, oq);
            ManagementObjectCollection processors = searcher.Get();

            string addressWidth = null;
            foreach (ManagementObject mo in processors)
            {
                addressWidth = mo["AddressWidth"].ToString();
            }
            int defaultBit;
            // Anything other than "64", including no processor rows (null), gives 32. The result
            // forms file names such as "win10_64.reg" or "bdconvertmenu32.dll".
            if (addressWidth == "64")
            {
                defaultBit = 64;
            }
            else
            {
                defaultBit = 32;
            }
            return defaultBit;
        }
        /// <summary>
        /// 下载并安装pdf2word
        /// </summary>
        private void DownloadBCL()
        {
            // Defaults to SDK version 5; only the XP branch switches to version 4 and the fixed
            // "winxp.reg".
            int bcl_ver = 5;
            string reg_ver = "winxp.reg";
            string downUrl = "https://www.converter.example/pdf2word/update/ver2/pdfconverter/pdf2word/bcltechnologies5x86.exe";
            if (osVersion == "WinXP")
            {
                bcl_ver = 4;
                downUrl = "https://www.converter.example/pdf2word/update/ver2/pdfconverter/pdf2word/bcltechnologies4x86.exe";
            }
            else
                reg_ver = osVersion.ToLower() + "_" + Is64Bit().ToString() + ".reg";

            // Presence of the SDK's converter DLL at this fixed install path decides whether
            // anything is downloaded at all.
            string filepath = @"C:\Program Files\BCL Technologies\easyConverter SDK " + bcl_ver + "\\Rtf\\beconv.dll";
            if (!System.IO.File.Exists(filepath))
            {
                // On the version-4 path, pdf2word.dll is renamed to pdf2word5.dll and
                // pdf2word4.dll takes its name. The pdf2word5.dll check keeps this swap from
                // running twice.
                if (bcl_ver == 4 && !System.IO.File.Exists(Application.StartupPath + "\\pdf2word5.dll"))
                {
                    System.IO.File.Move(Application.StartupPath + "\\pdf2word.dll", Application.StartupPath + "\\pdf2word5.dll");
                    System.IO.File.Move(Application.StartupPath + "\\pdf2word4.dll", Application.StartupPath + "\\pdf2word.dll");
                }
                frmDownloadTip frm = new frmDownloadTip();
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.urlDownload =downUrl;
                frm.softName = "Pdf2WordSDK";
                frm.ifRandom = false;
                frm.ifUnzip = false;
                frm.ifdel = false;
                frm.hasFile = filepath;
                // The dialog is modal, so the steps below run only after it closes.
                frm.ShowDialog();
                string pdf2wordExe = Application.StartupPath + "\\update\\Pdf2WordSDK.exe";
                try
                {
                    // ExecuteDos waits until the command shell exits, so the installer has
                    // finished before the registry import starts.
                    ExecuteDos("\"" + pdf2wordExe + "\"");
                }
                catch
                {
                }
                try
                {
                    string regFile = Application.StartupPath + "\\registry\\" + reg_ver;
                    regFile = @"""" + regFile + @"""";
                    // Imports the matching .reg file silently with regedit /s; the path is quoted
                    // because the startup folder may contain spaces.
                    System.Diagnostics.Process.Start("regedit", string.Format(" /s {0}", regFile));
                }
                catch
                {
                }
                // Process.Start does not wait for regedit, and this call blocks the calling thread
                // for five seconds before the installer is deleted.
                System.Threading.Thread.Sleep(5000);
                try
                {
                    System.IO.File.Delete(pdf2wordExe);
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// 注册右键菜单组件
        /// </summary>
        private void RegisterDll()
        {
            try
            {
                // The bitness from Is64Bit picks which shell-menu DLL is registered.
                string dllpath = Application.StartupPath + "\\bdconvertmenu" + Is64Bit().ToString() + ".dll";
                // Registration happens only on the first run of the application.
                if (Program.apprunFirst)
                {
                    Process RegSvr32 = new Process
                    {
                        StartInfo = { FileName = "cmd.exe", UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, CreateNoWindow = true }
                    };
                    RegSvr32.Start();
                    // regsvr32 /s runs through a hidden cmd shell, followed by "exit" so the shell
                    // ends after the command.
                    RegSvr32.StandardInput.WriteLine(@"Regsvr32 /s " + "\"" + dllpath + "\"");
                    RegSvr32.StandardInput.WriteLine("exit");
                    RegSvr32.Close();
                }
            }
            catch
            {
            }
        }

        private string ExecuteDos(string dosCommand)
        {
            try
            {
                Process p = new Process();
                p.StartInfo.FileName = "cmd.exe";
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardInput = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.RedirectStandardError = true;
                p.StartInfo.CreateNoWindow = true;
                p.Start();
                // The trailing "exit" makes cmd end, which lets ReadToEnd return. The output is
                // read and discarded, and "success" means only that the shell ran, not that the
                // command itself worked.
                p.StandardInput.WriteLine(dosCommand);
                p.StandardInput.WriteLine("exit");
                string result = p.StandardOutput.ReadToEnd();
                p.Close();
                return "success";
            }
            catch
            {
                return "fail";
            }
        }
        private void RunEXE(string filepath)
        {
            try
            {
                Process p = new Process();
                p.StartInfo.FileName = filepath;
                // The working directory is set to the executable's own folder, so the program
                // resolves relative paths from there.
                p.StartInfo.WorkingDirectory = Path.GetDirectoryName(filepath);
                p.Start();
            }
            catch
            {
            }
        }

        protected override void DefWndProc(ref Message m)
        {
            // All messages other than WM_COPYDATA2 go to the default handling; that one carries a
            // file path from another process.
            if (m.Msg != WM_COPYDATA2)
            {
                base.DefWndProc(ref m);
                return;
            }
            COPYDATASTRUCT cd = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));
            win_AddRightMenu_AddFile(cd.lpData);
            // Overwrites the stored shell-menu parameters with the marker, so the startup pass in
            // addNewFile does not add them again.
            iniName.write_ini("win_RigthMenuParams", "AlreadyRun", "App");
        }
        private void GetOSVersion()
        {
            string productName = (string)Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion").GetValue("ProductName");
            // Lowercases the product name and removes its spaces, for example "Windows 10 Pro"
            // becomes "windows10pro", which gives "Win10".
            string check_version = productName.ToLower().Replace(" ", "");
            if (check_version.Contains("windows10"))
            {
                osVersion = "Win10";
            }
            else if (check_version.Contains("windows7"))
            {
                osVersion = "Win7";
            }
            else if (check_version.Contains("windows8") || check_version.Contains("windows8.1"))
            {
                osVersion = "Win8";
            }
            else if (check_version.Contains("windowsxp"))
            {
                osVersion = "WinXP";
            }
            else osVersion = "WinXP";
        }

        #region "窗口快捷菜单"
        private void frmMainInfo_Shown(object sender, EventArgs e)
        {
            onlyRunOnce();
            // Reads the parameters before the worker thread starts, because addNewFile replaces
            // the stored value with the marker.
            string menuParams = ini_config.read_ini("win_RigthMenuParams", "App");
            Thread thp = new Thread(new ThreadStart(addNewFile));
            thp.Start();
            // Lowercases the parameters and turns the separator text into "@" and the marker into
            // nothing, then checks the result for Word extensions.
            string menuFiles = menuParams.ToLower().Replace("www.converter.example", "@").Replace("AlreadyRun".ToLower(), "");
            if (menuFiles.Contains(".doc") || menuFiles.Contains(".docx"))
            {
                // If any passed file is a Word document, the window switches to the other-formats
                // panel and its Word function before the files are listed.
                MenuSwitch_Click(ucpnbPicOther, null);
                MenuFunc_Click(lblOword, null);
            }
        }
        private void addNewFile()
        {
            string menuParams = ini_config.read_ini("win_RigthMenuParams", "App");
            // Marks the parameters as consumed straight after reading them, so a later read finds
            // only the marker.
            iniName.write_ini("win_RigthMenuParams", "AlreadyRun", "App");
            if (menuParams.Contains(".") && !string.IsNullOrEmpty(menuParams))
            {
                // File paths are joined by the separator text. Example: "a.pdf", separator,
                // "b.pdf", separator splits into "a.pdf", "b.pdf" and an empty entry, and the
                // empty entry is skipped.
                string[] strArray = menuParams.Replace("www.converter.example", "@").Replace("AlreadyRun", "").Split('@');
                if (strArray.Length > 0)
                {
                    for (int i = 0; i < strArray.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(strArray[i]))
                            this.win_AddRightMenu_AddFile(strArray[i]);
                    }
                }
            }
        }
        private void win_AddRightMenu()
        {
            try
            {
                // The install name comes from set.ini and the last-run date from config.ini; the
                // order of constructing each instance and then reading is kept as written.
                ini_config setinini = new ini_config("set.ini");
                string InstallName = ini_config.read_ini("MainTitle_MultiLingual", "Install");
                setinini = new ini_config("config.ini");
                string RunOnce = ini_config.read_ini("RunOnce", "App");
                string Now = DateTime.Now.ToString("yyyy-MM-dd");
                bool IsHuaCi = false;
                // An empty value or the sentinel date counts as never run, so today's date is
                // recorded and the launch goes ahead.
                if (RunOnce == "" || RunOnce == "2000-01-01")
                    setinini.write_ini("RunOnce", Now, "App");
                else
                    IsHuaCi = (DateTime.Parse(Now) - DateTime.Parse(RunOnce)).Days < 7;

                if (!IsHuaCi)
                {
                    // pExe is created once per process; later calls restart it only after it has
                    // exited.
                    if (pExe == null)
                    {
                        pExe = new Process();
                        if (RunOnce == "2000-01-01")
                        {
                            pExe.StartInfo.FileName = Application.StartupPath + "\\" + InstallName + ".exe";
                            // With the sentinel date, that date is also passed to the launched
                            // program as its argument.
                            pExe.StartInfo.Arguments = RunOnce;
                        }
                        else
                            pExe.StartInfo.FileName = Application.StartupPath + "\\" + InstallName + ".exe";

                        pExe.Start();

                        // Recording today's date starts a new seven-day interval.
                        setinini.write_ini("RunOnce", Now, "App");
                    }
                    else if (pExe.HasExited)
                    {
                        pExe.Start();
                    }
                    pExe.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                }
            }
            catch
            {

            }
        }
        private void win_AddRightMenu_AddFile(string inFileName)
        {
            try
            {
                // diclst holds every path already added, keyed by the full path; a repeat shows a
                // localized notice and nothing is added.
                if (diclst.ContainsKey(inFileName))
                {
                    string title = GetINI.Language_Load(iniLanguage, this.Name, "MSG_01");
                    string content = string.Empty;
                    content = GetINI.strReplace(GetINI.Language_Load(iniLanguage, this.Name, "MSG_02"), "$S", new string[] { inFileName });
                    MessageBox.Show(content, title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    string FileName = returnFileName(inFileName, true);
                    string FileType = returnFileName(inFileName, false);
                    if (FileType.ToLower().Equals("pdf"))
                    {
                        // A PDF is refused while the PDF-to-Word function is active and a
                        // conversion is still running; the two results of returnFileName are
                        // joined with a dot in the message.
                        if (FuncName.Equals("lblPword") && str_pnlmenu.Equals("pnlPdf") && !lviewFile.IsAllFinished)
                        {
                            string title_is_not_finished = GetINI.Language_Load(iniLanguage, this.Name, "MSG_01");
                            string content_is_not_finished = GetINI.Language_Load(iniLanguage, this.Name, "MSG_27");
                            MessageBox.Show(content_is_not_finished + "\r\n\r\n" + FileName + "." + FileType, title_is_not_finished, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                    if (FileType.ToLower().Equals("doc") || FileType.ToLower().Equals("docx"))
                    {
                        // The same guard applies to doc and docx files when the other-formats Word
                        // function is running.
                        if (FuncName.Equals("lblOword") && str_pnlmenu.Equals("pnlOther") && !lviewFile.IsAllFinished)
                        {
                            string title_is_not_finished = GetINI.Language_Load(iniLanguage, this.Name, "MSG_01");
                            string content_is_not_finished = GetINI.Language_Load(iniLanguage, this.Name, "MSG_27");
                            MessageBox.Show(content_is_not_finished + "\r\n\r\n" + FileName + "." + FileType, title_is_not_finished, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                    PDFConvert.WinForm.Ucontrol.ItemInfomation itmInfo = new PDFConvert.WinForm.Ucontrol.ItemInfomation(inFileName);
                    // An empty saved range, together with the localized default text, marks the
                    // item as using the default pages.
                    itmInfo.pageRangeSave = "";
                    lviewFile.ConversionPageDefaultText = GetINI.Language_Load(iniLanguage, this.Name, "MSG_04");

                    lviewFile.AddFile(itmInfo);
                    // The path is recorded with false only after the item has been added to the
                    // list.
                    diclst.Add(inFileName, false);
                    backGroundShowHide();
                    // The three action buttons are enabled only when every item is finished.
                    if (lviewFile.IsAllFinished)
                        SetThreeButtonValidate(true);
                    else
                        SetThreeButtonValidate(false);

                    threadGetPageCount();//获取待转文件的总页数
                }
            }
            catch
            {
            }
        }
        #endregion

        private bool UIStandard()
        {
            float DPI;
            // Dividing the screen's horizontal DPI by 96 gives the scale factor. Example: 120 DPI
            // gives 1.25, which returns false, while 96 DPI returns true.
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                DPI = g.DpiX / 96f;

            if (DPI > 1.0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 注册
        /// </summary>
        private void RegVipTip()
        {

             // The payment form is shown first; the registration dialog appears only if the
             // product is still not registered after it closes.
             Form frm = new FrmPay();
             frm.StartPosition = FormStartPosition.CenterParent;
             frm.ShowDialog(this);
             if (!new PDFConvert.bllBase.reg().Is_Reg())
                 new frmRegDlg() { StartPosition = FormStartPosition.CenterParent }.ShowDialog(this);
             this.Text = Program.mainTitleShort;
             // Registration is checked again after both dialogs, and if it succeeded the flag is
             // set and the top 65 pixels are repainted.
             if (new PDFConvert.bllBase.reg().Is_Reg())
             {
                 Program.appIsReg = true;
                 this.Invalidate(System.Drawing.Rectangle.FromLTRB(0, 0, this.Width, 65));
             }

        }

        private void ucpnbEbook_Load(object sender, EventArgs e)
        {

        }

        private void ucpnbPdf_Load(object sender, EventArgs e)
        {

        }

        private void uctlStartconvert_02_Click(object sender, EventArgs e)
        {
            // Clicking the start image runs the same conversion entry point as the other start
            // controls.
            StartConvert();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container before the base form disposes its own
            // resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


    }
}
