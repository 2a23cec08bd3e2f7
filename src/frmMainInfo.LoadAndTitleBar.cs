/*
 * Builds the main window's texts and its custom-drawn title bar, and runs the one-time start-up
 * work. The load handler fills every caption from a language file, whose values come back in the
 * same order as the keys asked for. onlyRunOnce is guarded by loadStart and loadComplete. It reads
 * saved settings, sets the output folder and option buttons, counts processors through WMI and
 * starts one background WorkThread per counted processor. The title bar handlers share acButton,
 * the hovered button (0 none, 1 register, 2 buy, 3 menu, 4 minimize, 5 maximize, 6 close). They
 * also share pReg, pBuy and pMenu, which OnPaint recomputes and which the mouse handlers hit-test
 * after loadComplete is set.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.Drawing;
using System.Management;
using System.IO;
using PDFConvert.bllBase;
using PDFConvert.bllConvert;
using PDFConvert.WinForm;
using System.Linq;

namespace PDFConvert.WinForm
{
    public partial class frmMainInfo : PDFConvert.bllSkinForm.SkinWin7
    {

        #region 主窗体
        /// <summary>
        /// Sets the form title and default split and picture modes, then loads about ninety caption
        /// strings in one call and assigns them to labels, menu items, list view headers and title
        /// bar texts.
        /// </summary>
        public void frmMainInfo_Load(object sender, EventArgs e)
        {
            lviewFile.GridLines = false;
            // The clear-list icon is loaded from the icon folder path in spathicon, so that folder
            // must hold clearlist01.png when the form loads.
            picClearList.BackgroundImage = Image.FromFile(spathicon + "clearlist01.png");
            this.Text = Program.mainTitleShort;
            // The short title just set is also saved under MainInfoText in the App section of the
            // ini.
            iniName.write_ini("MainInfoText", this.Text, "App");
            // The split mode and picture format are set here and again after the texts are
            // applied: one file per page, and JPEG pictures.
            Fconstant.g_splitsettings.split_page_mode = Fconstant.tsplitpagemode.splitpagemode1;
            Fconstant.pictureFormat = Fconstant.picFormat.Jpeg;
            // The form's Name is the section key for the language lookup, so renaming the form
            // changes which captions are found.
            string str_name = base.Name;
            backGroundShowHide();
            // Key order is the contract with the assignments below: lan[i] holds the text for
            // txtContents[i], for example lan[27] for "lstFile.RecNo". Inserting a key anywhere
            // but at the end shifts every later index.
            string[] txtContents = {
                "lblAddFile",
                "lblAddFolder",
                "lblClearList",
                "lblDirectory",
                "rbtnDirectoryO",
                "rbtnDirectoryN",
                "lblPdfMergeTxt",
                "rbtnMergeY",
                "rbtnMergeN",
                "lblwordmode",
                "rbtnFast",
                "rbtnCompatible",
                "lblFormat",
                "rbtnDoc",
                "rbtnDocx",
                "lblCqq",
                "lblCtel",
                "lblCwebsite",
                "tsmitemTutorial",
                "tsmitemLanguage",
                "tsmitemUpdate",
                "tsmitemFeedback",
                "tsmitemAbout",
                "tsmitemLanTW",
                "tsmitemLanCN",
                "tsmitemLanEN",
                "tsmitemLanJA",
                "lstFile.RecNo",
                "lstFile.FileName",
                "lstFile.PageCount",
                "lstFile.SelectPages",
                "lstFile.Status",
                "lstFile.Open",
                "lstFile.folder",
                "lstFile.del",
                "lstFile.StateReady",
                "lstFile.StateDoing",
                "lstFile.StateDone",
                "tsmiStart.Text",
                "tsmiClear.Text",
                "tsmiPageSet.Text1",
                "tsmiAddWater.Text",
                "tsmiPicFormat.Text",
                "tsmiConvertTo.Text",
                "tsmiPicJPG.Text",
                "tsmiPicPNG.Text",
                "tsmiPicBMP.Text",
                "tsmiPicGIF.Text",
                "tsmiPicTIF.Text",
                "tsmiPicEMF.Text",
                "tsmiPicWMF.Text",
                "tsmiConvertWord.Text",
                "tsmiConvertExcel.Text",
                "tsmiConvertPic.Text",
                "tsmiConvertHtml.Text",
                "tsmiConvertPpt.Text",
                "tsmiConvertTxt.Text",
                "ucpnbPdf",
                "ucpnbPicOther",
                "ucpnbPdfps",
                "ucpnbEbook",
                "ucpnbCaj",
                "lblPDFEditor",
                "lblOCR",
                "lblPword",
                "lblEepub",
                "lblEmobi",
                "lblEpdf",
                "lblPexcel",
                "lblPppt",
                "lblPhtml",
                "lblPtxt",
                "lblPimg",
                "lblOimg",
                "lblOword",
                "lblOexcel",
                "lblOppt",
                "lblPSsplit",
                "lblPSmerge",
                "lblPSdecode",
                "lblPScompress",
                "lblPSgetimg",
                "lblCword",
                "lblEword",
                "lblEtxt",
                "uctlSoftReg.Text",
                "uctlSoftBuy.Text",
                "uctlSoftMenu.Text",
                "lblCfanyi",
                "lblCocr"

            };
            string[] lan = GetINI.Language_Load(iniLanguage, str_name, txtContents);
            // The add-file and add-folder texts each go to two labels: the panel label and a
            // second label that the resize handler hides on narrow windows.
            lblpnlAddFile.Text = lan[0];
            lblAddFile_2.Text = lan[0];
            lblpnlAddFolder.Text = lan[1];
            lblAddFolder_2.Text = lan[1];
            lblClearListTxt.Text = lan[2];
            lblDirectory.Text = lan[3];
            rbtnDirectoryO.Text = lan[4];
            rbtnDirectoryN.Text = lan[5];
            lblPdfMergeTxt.Text = lan[6];
            rbtnMergeY.Text = lan[7];
            rbtnMergeN.Text = lan[8];
            lblFormat.Text = lan[12];
            rbtnDoc.Text = lan[13];
            rbtnDocx.Text = lan[14];
            // This default is overwritten when onlyRunOnce applies the saved wordFormat setting.
            rbtnDocx.Checked = true;
            lblCqq.Text = lan[15];
            lblCtel.Text = lan[16];
            lblCwebsite.Text = lan[17];
            tsmitemTutorial.Text = lan[18];
            tsmitemLanguage.Text = lan[19];
            tsmitemUpdate.Text = lan[20];
            tsmitemFeedback.Text = lan[21];
            tsmitemAbout.Text = lan[22];
            tsmitemLanTW.Text = lan[23];
            tsmitemLanCN.Text = lan[24];
            tsmitemLanEN.Text = lan[25];
            tsmitemLanJA.Text = lan[26];
            
            // Column header and row-state texts are handed to the custom list view as properties
            // rather than set on controls here.
            lviewFile.IndexText = lan[27];
            lviewFile.FileNameText = lan[28];
            lviewFile.PageCountText = lan[29];
            lviewFile.SelectPageText = lan[30];
            lviewFile.StatusText = lan[31];
            lviewFile.OpenText = lan[32];
            lviewFile.FolderText = lan[33];
            lviewFile.DelText = lan[34];
            lviewFile.StateReady = lan[35];
            lviewFile.StateDoing = lan[36];
            lviewFile.StateDone = lan[37];

            tsmiStart.Text = lan[38];
            tsmiClear.Text = lan[39];
            tsmiPageSet.Text = lan[40];
            tsmiAddWater.Text = lan[41];
            tsmiPicFormat.Text = lan[42];
            tsmiConvertTo.Text = lan[43];

            tsmiPicJPG.Text = lan[44];
            tsmiPicPNG.Text = lan[45];
            tsmiPicBMP.Text = lan[46];
            tsmiPicGIF.Text = lan[47];
            tsmiPicTIF.Text = lan[48];
            tsmiPicEMF.Text = lan[49];
            tsmiPicWMF.Text = lan[50];


            tsmiConvertWord.Text = lan[51];
            tsmiConvertExcel.Text = lan[52];
            tsmiConvertPic.Text = lan[53];
            tsmiConvertHtml.Text = lan[54];
            tsmiConvertPpt.Text = lan[55];
            tsmiConvertTxt.Text = lan[56];

            Fconstant.g_splitsettings.split_page_mode = Fconstant.tsplitpagemode.splitpagemode1;
            Fconstant.pictureFormat = Fconstant.picFormat.Jpeg;
            
            ucpnbPdf.LabContext = lan[57];
            ucpnbPicOther.LabContext = lan[58];
            ucpnbPdfps.LabContext = lan[59];
            ucpnbEbook.LabContext = lan[60];
            ucpnbCaj.LabContext = lan[61];
            lblPDFEditor.Text = lan[62];
            lblOCR.Text = lan[63];

            // Side-menu entries are prefixed with strSpace so their text is offset from the left
            // edge.
            lblPword.Text = strSpace+lan[64];
            lblEepub.Text = strSpace + lan[65];
            lblEmobi.Text = strSpace + lan[66];
            lblEpdf.Text = strSpace + lan[67];
            lblPexcel.Text = strSpace + lan[68];
            lblPppt.Text = strSpace + lan[69];
            lblPhtml.Text = strSpace + lan[70];
            lblPtxt.Text = strSpace + lan[71];
            lblPimg.Text = strSpace + lan[72];

            lblOimg.Text = strSpace+lan[73];
            lblOword.Text = strSpace + lan[74];
            lblOexcel.Text = strSpace + lan[75];
            lblOppt.Text = strSpace + lan[76];

            lblPSsplit.Text = strSpace + lan[77];
            lblPSmerge.Text = strSpace + lan[78];
            lblPSdecode.Text = strSpace + lan[79];
            lblPScompress.Text = strSpace + lan[80];
            lblPSgetimg.Text = strSpace + lan[81];

            lblCword.Text = strSpace + lan[82];
            lblEword.Text = strSpace + lan[83];
            lblEtxt.Text = strSpace + lan[84];

            // These three texts belong to no control; OnPaint draws them into the title bar next
            // to the register, buy and menu images.
            txtReg = lan[85];
            txtBuy = lan[86];
            txtMenu=lan[87];

            lblCfanyi.Text = strSpace+lan[88];
            lblCocr.Text = strSpace + lan[89];

            lblPDFEditor.ForeColor = Color.FromArgb(192, 192, 192);

            picConvertstep.Image = ImgGuide;

            // Languages other than zh-cn get their list view widths recomputed right away, while
            // zh-cn keeps the layout as designed.
            if (iniLanguage.ToLower() != "zh-cn")   //为了适应30PX的列表字体高度
                SetListView_Width();
        }

        /// <summary>
        /// Reacts only to real size changes: minimizing is ignored, and winSize caches the last
        /// size so repeated events with the same size do nothing.
        /// </summary>
        private void frmMainInfo_SizeChanged(object sender, EventArgs e)
        {
            if (this.WindowState != FormWindowState.Minimized && (winSize.Width != this.Width || winSize.Height != this.Height))// 窗口最小化发送消息，宽高均为0
            {
                winSize.Width = this.Width;
                winSize.Height = this.Height;
                // Below 900 pixels wide the second add-file and add-folder labels are hidden, so
                // an 880-wide window shows only the panel labels.
                if (this.Width < 900)
                {
                    lblAddFolder_2.Visible = false;
                    lblAddFile_2.Visible = false;
                }
                else
                {
                    lblAddFolder_2.Visible = true;
                    lblAddFile_2.Visible = true;
                }
                // The contact panel needs more than 526 pixels of height; at 526 or less it is
                // hidden.
                if (this.Height > 526)
                    pnlContact.Visible = true;
                else
                    pnlContact.Visible = false;
                // SetListView_Width runs on a background thread, so the resize handler returns
                // without waiting for the column work.
                Thread th = new Thread(new ThreadStart(SetListView_Width));
                th.IsBackground = true;
                th.Start();
            }
        }

        /// <summary>
        /// Clears the hover state and repaints the whole 60-pixel title band, so a highlighted
        /// button goes back to normal when the pointer leaves the form.
        /// </summary>
        private void frmMainInfo_MouseLeave(object sender, EventArgs e)
        {
            acButton = 0;
            Rectangle rect = System.Drawing.Rectangle.FromLTRB(0, 0, base.Width, 60);
            base.Invalidate(rect);
        }


        #region frmMain窗体Bar的处理
        /// <summary>
        /// Left clicks are tested against the same areas OnPaint draws. Register, buy and menu use
        /// the positions OnPaint last stored, and minimize, maximize and close sit 115, 75 and 35
        /// pixels left of the right edge. Nothing is tested until loadComplete is set.
        /// </summary>
        private void frmMainInfo_MouseDown(object sender, MouseEventArgs e)
        {
            if (loadComplete && e.Button == MouseButtons.Left)
            {
                Rectangle rectmenu = System.Drawing.Rectangle.FromLTRB((int)pMenu.X, (int)pMenu.Y, (int)pMenu.X + wMenu, (int)pMenu.Y + hMenu);
                Rectangle rectmin = System.Drawing.Rectangle.FromLTRB(this.Width - 115, 0, this.Width - 115 + frmMin.Width, frmMin.Height);
                Rectangle rectmax = System.Drawing.Rectangle.FromLTRB(this.Width - 75, 0, this.Width - 75 + frmMax.Width, frmMax.Height);
                Rectangle rectClose = System.Drawing.Rectangle.FromLTRB(this.Width - 35, 0, this.Width - 35 + frmClose.Width, frmClose.Height);
                Rectangle rectR = System.Drawing.Rectangle.FromLTRB((int)pReg.X, (int)pReg.Y, (int)pReg.X + wReg, (int)pReg.Y + hReg);
                Rectangle rectBuy = System.Drawing.Rectangle.FromLTRB((int)pBuy.X, (int)pBuy.Y, (int)pBuy.X + wBuy, (int)pBuy.Y + hBuy);
                // Register is tested first, so an overlap with another area always goes to it.
                if (rectR.Contains(e.Location))
                {
                    acButton = 0;
                    RegVipTip();
                }
                else if (rectBuy.Contains(e.Location) && !Program.appIsReg)
                {
                    acButton = 0;
                    base.Invalidate(rectBuy);
                    RegVipTip();
                }
                else if (rectmenu.Contains(e.Location))  //菜单
                {
                    acButton = 0;
                    base.Invalidate(rectmenu);
                    // The menu opens relative to splitconMain at the menu's left x, with a y of
                    // -30.
                    contextMenuStrip2.Show(splitconMain, rectmenu.Left, -30);
                }
                else if (rectmin.Contains(e.Location))  //最小化
                {
                    acButton = 0;
                    base.Invalidate(rectmin);
                    this.WindowState = FormWindowState.Minimized;
                }
                else if (rectmax.Contains(e.Location))  //最大化
                {
                    acButton = 0;
                    base.Invalidate(rectmax);
                    // The maximize button toggles, matching the restore image OnPaint draws while
                    // the form is maximized.
                    if (this.WindowState == FormWindowState.Maximized)
                    {
                        this.WindowState = FormWindowState.Normal;
                    }
                    else
                    {
                        this.WindowState = FormWindowState.Maximized;
                    }
                }
                else if (rectClose.Contains(e.Location))     //关闭  
                {
                    WinformClose();
                }
            }
        }

        /// <summary>
        /// With the left button held, the drag goes to Windows through ReleaseCapture and
        /// SendMessage on the form's handle. This branch does not wait for loadComplete, and every
        /// other move is a hover test.
        /// </summary>
        private void frmMainInfo_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(base.Handle, 0x112, 0xF009, 0);
            }
            else if (loadComplete)
            {
                Rectangle rectR = System.Drawing.Rectangle.FromLTRB((int)pReg.X, (int)pReg.Y, (int)pReg.X + wReg, (int)pReg.Y + hReg);
                Rectangle rectBuy = System.Drawing.Rectangle.FromLTRB((int)pBuy.X, (int)pBuy.Y, (int)pBuy.X + wBuy, (int)pBuy.Y + hBuy);
                Rectangle rectmenu = System.Drawing.Rectangle.FromLTRB((int)pMenu.X, (int)pMenu.Y, (int)pMenu.X + wMenu, (int)pMenu.Y + hMenu);
                Rectangle rectmin = System.Drawing.Rectangle.FromLTRB(this.Width - 115, 0, this.Width - 115 + frmMin.Width, frmMin.Height);
                Rectangle rectmax = System.Drawing.Rectangle.FromLTRB(this.Width - 75, 0, this.Width - 75 + frmMax.Width, frmMax.Height);
                Rectangle rectClose = System.Drawing.Rectangle.FromLTRB(this.Width - 35, 0, this.Width - 35 + frmClose.Width, frmClose.Height);
                // Each hover sets acButton to the button's code, repaints only that button's area
                // and shows the hand cursor. The next paint then draws the highlighted image or
                // colour for it.
                if (rectR.Contains(e.Location))
                {
                    acButton = 1;
                    base.Invalidate(rectR);
                    this.Cursor = Cursors.Hand;
                }
                else if (rectBuy.Contains(e.Location) && !Program.appIsReg)
                {
                    acButton = 2;
                    base.Invalidate(rectBuy);
                    this.Cursor = Cursors.Hand;
                }
                else if (rectmenu.Contains(e.Location))
                {
                    acButton = 3;
                    base.Invalidate(rectmenu);
                    this.Cursor = Cursors.Hand;
                }
                else if (rectmin.Contains(e.Location))
                {
                    acButton = 4;
                    base.Invalidate(rectmin);
                    this.Cursor = Cursors.Hand;
                }
                else if (rectmax.Contains(e.Location))
                {
                    acButton = 5;
                    base.Invalidate(rectmax);
                    this.Cursor = Cursors.Hand;
                }
                else if (rectClose.Contains(e.Location))
                {
                    acButton = 6;
                    base.Invalidate(rectClose);
                    this.Cursor = Cursors.Hand;
                }
                else
                {
                    // Outside every button the whole title band is repainted, because the button
                    // highlighted before may be anywhere in it.
                    acButton = 0;
                    Rectangle rect = System.Drawing.Rectangle.FromLTRB(0, 0, base.Width, 60);
                    base.Invalidate(rect);
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// A double click anywhere on the form surface toggles between maximized and normal.
        /// </summary>
        private void frmMainInfo_DoubleClick(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
                this.WindowState = FormWindowState.Normal;
            else
                this.WindowState = FormWindowState.Maximized;
        }


        #endregion
        /// <summary>
        /// Start-up work that runs once: loadStart is set before anything else, so a second call
        /// during the work returns at once. loadComplete is set only after the settings are
        /// applied, and that flag turns on the title bar hit tests.
        /// </summary>
        private void onlyRunOnce()
        {
            if (!this.loadComplete && !this.loadStart)
            {
                this.loadStart = true;
                SetThreeButtonValidate(false);
                // The machine code and setup name must be set before runWebPage, which builds its
                // URL from them; the machine code is written to set.ini at the end.
                Program.httpMachineCode = new reg().machine_code;
                Program.setupName = setupNameGet();
                Program.UserId = ini_config.read_ini("userid", "App");
                runWebPage();			//运行统计页面
                License();
                uctblPage.BackGroundText = GetINI.Language_Load(iniLanguage, base.Name, "MSG_24");

                // Output folder: an existing setting is created if needed and used, and otherwise
                // the desktop is used.
                string targetDir = ini_config.read_ini("TargetDir", "App");
                // A saved TargetDir that cannot be created falls back to the desktop path with a
                // trailing slash. An empty setting falls back the same way.
                if (targetDir != string.Empty)
                {
                    this.outFolder = targetDir;
                    try
                    {
                        Directory.CreateDirectory(this.outFolder);
                    }
                    catch
                    {
                        this.outFolder=Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "/";
                    }
                }
                else
                    this.outFolder = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "/";
                // An OutputDirType that is empty or "1" selects rbtnDirectoryO with dirSelect 0
                // and a greyed folder box. Any other value selects rbtnDirectoryN with dirSelect 1
                // and shows outFolder in a white box.
                string outputDirType = ini_config.read_ini("OutputDirType", "App");
                if (string.IsNullOrEmpty(outputDirType) || outputDirType == "1")
                {
                    this.outFolderSelect = "rbtnDirectoryO";
                    this.rbtnDirectoryO.Checked = true;
                    this.dirSelect = 0;
                    this.rbtnDirectoryN.Checked = false;
                    // targetDir is the value read from the ini, not the outFolder field, so it
                    // can still be empty here even when the field fell back to the desktop.
                    if (!string.IsNullOrEmpty(targetDir))
                        this.tbFolder.Text = targetDir;
                    else
                        this.tbFolder.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\"; ;
                    this.tbFolder.BackColor = Color.FromArgb(238, 238, 238);
                    this.tbFolder.ForeColor = Color.FromArgb(100, 100, 100);
                }
                else
                {
                    this.rbtnDirectoryN.Checked = true;
                    this.rbtnDirectoryO.Checked = false;
                    this.dirSelect = 1;
                    this.outFolderSelect = "rbtnDirectoryN";
                    this.tbFolder.Text = this.outFolder;
                    this.tbFolder.BackColor = Color.FromArgb(255, 255, 255);
                    this.tbFolder.ForeColor = Color.FromArgb(70, 70, 70);
                }

                // Only "2" selects the docx format; any other value, including an empty one,
                // selects doc.
                wordFormat = ini_config.read_ini("wordFormat", "App");
                if (wordFormat == "2")
                {
                    this.rbtnDocx.Checked = true;
                    this.rbtnDoc.Checked = false;
                }
                else
                {
                    this.rbtnDocx.Checked = false;
                    this.rbtnDoc.Checked = true;
                }


                // Only "1" turns merging on; every other value, empty included, leaves it off.
                mergeMode = ini_config.read_ini("isMerger", "App");
                if (mergeMode == "1")
                {
                    this.rbtnMergeY.Checked = true;
                    this.rbtnMergeN.Checked = false;
                }
                else
                {
                    this.rbtnMergeY.Checked = false;
                    this.rbtnMergeN.Checked = true;
                }
                // When the page box text is longer than 10 characters, its background text becomes
                // the tooltip of both uctblPage and pltext, and the tlTipPage tooltip is turned
                // off.
                if (uctblPage.Text.Length > 10)
                {
                    toolTip1.SetToolTip(uctblPage, uctblPage.BackGroundText);
                    toolTip1.SetToolTip(pltext, uctblPage.BackGroundText);
                    tlTipPage.Active = false;
                }
                // Records the running version in the App section on each start.
                iniName.write_ini("Version", Program.httpVersionCurrent, "App");

                // From here on the mouse handlers hit-test the title bar areas.
                this.loadComplete = true;
                // On systems other than WinXP the window's message filter admits dropped files,
                // copy data and one more message by number. The filter function exists only on
                // newer Windows versions.
                if (osVersion != "WinXP")
                {
                    ChangeWindowMessageFilter(WM_DROPFILES, MSGFLT_ADD);
                    ChangeWindowMessageFilter(WM_COPYDATA, MSGFLT_ADD);
                    ChangeWindowMessageFilter(0x0049, MSGFLT_ADD); 
                }
                // For each Win32_Processor instance, the larger of core count and logical
                // processor count is kept, minus one when above one. For example, 4 cores with 8
                // logical processors gives 7. Each instance overwrites the value, and a value that
                // fails to parse reads as 0.
                foreach(ManagementObject mo in new ManagementClass(new ManagementPath("Win32_Processor")).GetInstances())
                {
                    PropertyDataCollection pdc = mo.Properties;
                    if (pdc["NumberOfCores"].Value != null) int.TryParse(pdc["NumberOfCores"].Value.ToString(),out this.cpuNumber);
                    if (pdc["NumberOfLogicalProcessors"].Value != null) int.TryParse(pdc["NumberOfLogicalProcessors"].Value.ToString(), out this.cpuLogicalNumber);
                    this.cpuNumber = this.cpuNumber >= this.cpuLogicalNumber ? this.cpuNumber : this.cpuLogicalNumber;
                    if (this.cpuNumber > 1) this.cpuNumber--;
                }
                // One worker is started per counted processor, and each gets its array index
                // through Start(index) as the object argument of WorkThread. As background threads
                // they do not keep the process running once the form closes; a count of 0 starts
                // none.
                thread = new Thread[this.cpuNumber];
                for(int index=0; index< thread.Length; index++)
                {
                    thread[index] = new Thread(WorkThread); //ThreadStart委托只能调用无参数的方法，要调用有参数的方法，要用ParmeterThreadStart方法
                    thread[index].IsBackground = true;   // 后台线程
                    thread[index].Start(index); // 启动线程
                }

                // UpdateUI is queued on tbFolder's UI thread with this form as sender, so it runs
                // after the current handler has returned.
                object[] param = new object[2];
                param[0] = this;
                param[1] = EventArgs.Empty;
                tbFolder.BeginInvoke(new EventHandler(UpdateUI), param);

                //初始化写入机器码
                new ini_config("set.ini").write_ini("MachineID", Program.httpMachineCode, "Install");
                // statisticsPost runs on a new thread that is not marked as background, so the
                // process keeps running until that thread ends.
                new Thread(new ThreadStart(statisticsPost)).Start();
            }
        }

        #region 加载文件
        /// <summary>
        /// 加载组件许可
        /// </summary>
        public static void License()
        {
            // The same licence file next to the executable is applied to the PDF, Words, Cells and
            // Slides libraries in that order. An exception stops the later calls, and the empty
            // catch lets start-up go on without a licence.
            try
            {
                string licFile = Application.StartupPath + "\\Aspose.Total.lic";
                Aspose.Pdf.License license = new Aspose.Pdf.License();
                license.SetLicense(licFile);
                Aspose.Words.License license1 = new Aspose.Words.License();
                license1.SetLicense(licFile);
                Aspose.Cells.License license2 = new Aspose.Cells.License();
                license2.SetLicense(licFile);
                Aspose.Slides.License license3 = new Aspose.Slides.License();
                license3.SetLicense(licFile);
            }
            catch { }

        }


        /// <summary>
        /// Opens a start page only during start-up, when loadStart is set, and only on a first run.
        /// Its URL is firstWeb followed by version, setup name and machine code, separated by
        /// slashes.
        /// </summary>
        private void runWebPage()
        {
            if (loadStart)
            {
                if (Program.apprunFirst)
                {
                    try
                    {
                        Process.Start(firstWeb + Program.httpVersionCurrent + "/" + Program.setupName + "/" + Program.httpMachineCode);
                    }
                    catch
                    {
                        // If no default handler opens the URL, Internet Explorer is tried. When
                        // that fails too, the page is skipped and the start goes on.
                        try
                        {
                            Process.Start("iexplore.exe", firstWeb + Program.httpVersionCurrent + "/" + Program.setupName + "/" + Program.httpMachineCode);
                        }
                        catch
                        {
                        }
                    }
                    // RunCount is written as "1" whether or not a browser opened the page.
                    iniName.write_ini("RunCount", "1", "App");
                }
            }
        }

        

        
        private void SetSysRight()
        {
        }
        #endregion

        //重写OnPaint方法
        protected override void OnPaint(PaintEventArgs e)
        {
            // Draws the whole window frame on every paint: the title bar, its buttons and texts,
            // the side strips and markers. It also stores pReg, pBuy and pMenu, which the mouse
            // handlers use as hit areas.
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            g.DrawImage(imgTopLeft, 0, 0, imgTopLeft.Width, imgTopLeft.Height);
            // The right title image is stretched from the end of the left image to 30 pixels past
            // the form's right edge, so it covers any width.
            g.DrawImage(imgTopRight, imgTopLeft.Width, 0, this.Width - imgTopLeft.Width + 30, imgTopRight.Height);

            // A 3-pixel strip along the bottom-left 203 pixels, then a 1-pixel divider at x 203.
            g.FillRectangle(new SolidBrush(Color.FromArgb(242, 243, 243)), drawrect(new Point(0, this.Height - 3), new Point(203, this.Height)));
            g.FillRectangle(new SolidBrush(Color.FromArgb(210, 210, 210)), drawrect(new Point(203, this.Height - 3), new Point(204, this.Height)));
            //标题栏
            xmlHandle iniTitle = new xmlHandle(iniLanguage, Application.StartupPath + "\\" + iniLanguage + "\\");
            // zh-cn uses a fixed 12-point font at (55, 19); other languages read colour, font and
            // position for uctlTitle from the per-language settings under the form's name.
            SolidBrush sbTitle = new SolidBrush(Color.FromArgb(255, 255, 255));
            //应用单独配置功能
            if (iniLanguage == "zh-cn")
                g.DrawString(Program.mainTitle, new Font("Microsoft YaHei", 12), sbTitle, new Point(55, 19));
            else
            {
                sbTitle = new SolidBrush(iniTitle.GetColor(base.Name, "uctlTitle"));
                g.DrawString(Program.mainTitle, iniTitle.GetFont(base.Name, "uctlTitle"), sbTitle, iniTitle.GetPoint(base.Name, "uctlTitle"));
            }
            //frmMin
            if (acButton == 4)
                g.DrawImage(frmMin_h, this.Width - 115, 0, frmMin_h.Width, frmMin_h.Height);
            else
                g.DrawImage(frmMin, this.Width - 115, 0, frmMin.Width, frmMin.Height);
            //frmMax/frmRestore
            if (this.WindowState == FormWindowState.Maximized)
            {
                // The middle slot shows the restore image while maximized and the maximize image
                // otherwise, each with a hover variant for acButton 5.
                if (acButton == 5)
                    g.DrawImage(frmRestore_h, this.Width - 75, 0, frmRestore_h.Width, frmRestore_h.Height);
                else
                    g.DrawImage(frmRestore, this.Width - 75, 0, frmRestore.Width, frmRestore.Height);
            }
            else
            {
                if (acButton == 5)
                    g.DrawImage(frmMax_h, this.Width - 75, 0, frmMax_h.Width, frmMax_h.Height);
                else
                    g.DrawImage(frmMax, this.Width - 75, 0, frmMax.Width, frmMax.Height);
            }
            //frmClose
            if (acButton == 6)
                g.DrawImage(frmClose_h, this.Width - 35, 0, frmClose_h.Width, frmClose_h.Height);
            else
                g.DrawImage(frmClose, this.Width - 35, 0, frmClose.Width, frmClose.Height);

            Font font;
            if (iniLanguage == "zh-cn")
            {
                // Positions are laid out for a 996-pixel-wide window and anchored to the right
                // edge: X = Width - (996 - 680) = Width - 316, so a 1200-wide form puts the
                // register button at 884.
                pReg = new PointF(680, 16);
                pReg.X = this.Width - (996 - pReg.X);
                font = new System.Drawing.Font("Microsoft YaHei", 12);
            }
            else
            {
                pReg = iniTitle.GetPoint(base.Name, "uctlSoftReg");
                pReg.X = this.Width - (996 - pReg.X);
                font = iniTitle.GetFont(base.Name, "uctlSoftReg");
            }
            // Hovering colours the text with the highlight colour and swaps in the hover image.
            // Registered users see the VIP image, drawn at the register image's size.
            if (acButton == 1)
            {
                sbTitle = new SolidBrush(Color.FromArgb(206, 219, 3));
                if (!Program.appIsReg)
                    g.DrawImage(frmReg_h, pReg.X, pReg.Y, frmReg.Width, frmReg.Height);
                else
                    g.DrawImage(frmVip_h, pReg.X, pReg.Y, frmReg.Width, frmReg.Height);
            }
            else
            {
                if (iniLanguage == "zh-cn")
                    sbTitle = new SolidBrush(iniTitle.GetColor(base.Name, "uctlSoftReg"));
                else
                    sbTitle = new SolidBrush(iniTitle.GetColor(base.Name, "uctlSoftReg"));
                if (!Program.appIsReg)
                    g.DrawImage(frmReg, pReg.X, pReg.Y, frmReg.Width, frmReg.Height);
                else
                    g.DrawImage(frmVip, pReg.X, pReg.Y, frmReg.Width, frmReg.Height);
            }
            // The text is centred on the image vertically, at Y + (imageHeight - fontHeight) / 2;
            // a 24-pixel image with a 21-pixel font gives Y + 1.5. Unregistered users see txtReg 6
            // pixels after the image, and registered users see their user id with no gap.
            if (!Program.appIsReg)
            {
                g.DrawString(txtReg, font, sbTitle, new PointF(pReg.X + frmReg.Width + 6, pReg.Y + (frmReg.Height - font.Height) / 2));
            }
            else
                g.DrawString(Program.UserId, font, sbTitle, new PointF(pReg.X + frmReg.Width, pReg.Y + (frmReg.Height - font.Height) / 2));

            // The buy text is drawn only while unregistered and is anchored to the left at x 230.
            // Other languages take only its y from the settings, with the uctlSoftReg font, and it
            // is centred against the buy image's height.
            if (!Program.appIsReg)
            {
                Font fontBuy;
                if (iniLanguage == "zh-cn")
                {
                    pBuy = new PointF(230, 16);
                    fontBuy = new System.Drawing.Font("Microsoft YaHei", 12);
                }
                else
                {
                    pBuy = iniTitle.GetPoint(base.Name, "uctlSoftBuy");
                    pBuy.X = 230;
                    fontBuy = iniTitle.GetFont(base.Name, "uctlSoftReg");
                }
                if (acButton == 2)
                    sbTitle = new SolidBrush(Color.FromArgb(206, 219, 3));
                else
                {
                    if (iniLanguage == "zh-cn")
                        sbTitle = new SolidBrush(iniTitle.GetColor(base.Name, "uctlSoftBuy"));
                    else
                        sbTitle = new SolidBrush(iniTitle.GetColor(base.Name, "uctlSoftBuy"));
                }
                g.DrawString(txtBuy, fontBuy, sbTitle, new PointF(230, pBuy.Y + (frmBuy.Height - fontBuy.Height) / 2));
            }

            if (iniLanguage == "zh-cn")
            {
                // The menu button uses the same right-anchored layout: 774 on a 996 layout becomes
                // Width - 222.
                pMenu = new PointF(774, 16);
                pMenu.X = this.Width - (996 - pMenu.X);
                font = new System.Drawing.Font("Microsoft YaHei", 12);
            }
            else
            {
                pMenu = iniTitle.GetPoint(base.Name, "uctlSoftMenu");
                pMenu.X = this.Width - (996 - pMenu.X);
                font = iniTitle.GetFont(base.Name, "uctlSoftReg");
            }
            if (acButton == 3)
            {
                sbTitle = new SolidBrush(Color.FromArgb(206, 219, 3));
                g.DrawImage(frmMenu_h, pMenu.X, pMenu.Y, frmMenu.Width, frmMenu.Height);
            }
            else
            {
                if (iniLanguage == "zh-cn")
                    sbTitle = new SolidBrush(iniTitle.GetColor(base.Name, "uctlSoftMenu"));
                else
                    sbTitle = new SolidBrush(iniTitle.GetColor(base.Name, "uctlSoftMenu"));
                g.DrawImage(frmMenu, pMenu.X, pMenu.Y, frmMenu.Width, frmMenu.Height);
            }
            g.DrawString(txtMenu, font, sbTitle, new PointF(pMenu.X + frmMenu.Width + 6, pMenu.Y + (frmMenu.Height - font.Height) / 2));
            //侧边栏
            g.FillRectangle(new SolidBrush(Color.FromArgb(242, 243, 243)), drawrect(new Point(0, 61), new Point(3, this.Height-3)));

            //侧边栏三点
            if (PointFun.Y > 0)
            {
                if (lbl_menu == null) lbl_menu = lblPword;
                foreach (Label lbltemp in lbl_menu.Parent.Controls)
                {
                    int ptTop = lbltemp.Top + lbltemp.Parent.Top + 61;
                    g.FillRectangle(new SolidBrush(Color.FromArgb(255, 255, 255)), drawrect(new Point(0, ptTop), new Point(3, ptTop + 36)));
                    g.FillRectangle(new SolidBrush(Color.FromArgb(236, 236, 236)), drawrect(new Point(0, ptTop + 36), new Point(3, ptTop + 37)));
                }
                g.FillRectangle(new SolidBrush(Color.FromArgb(216, 236, 254)), drawrect(PointFun, new Point(3, PointFun.Y + 36)));
            }

            Color colorPoint = Color.FromArgb(192, 192, 192);
            // Each point in pointMenu gets a grey 40-pixel marker in the 3-pixel left strip.
            foreach (Point p in pointMenu)
            {
                g.FillRectangle(new SolidBrush(colorPoint), drawrect(p, new Point(3, p.Y + 40)));
            }

            //底栏fun
            g.FillRectangle(new SolidBrush(Color.FromArgb(238, 238, 238)), drawrect(new Point(this.Width - 3, 61), new Point(this.Width, 101)));
            if (this.showFun > 0)
                //底栏系统
                g.FillRectangle(new SolidBrush(Color.FromArgb(238, 238, 238)), drawrect(new Point(this.Width - 3, this.Height - 144), new Point(this.Width, this.Height - 104)));
            //底栏划线
            g.FillRectangle(new SolidBrush(Color.FromArgb(210, 210, 210)), drawrect(new Point(this.Width - 3, this.Height - 104), new Point(this.Width, this.Height - 103)));
        }


        /// <summary>
        /// Turns two corner points into a Rectangle with absolute sizes, so the order of the
        /// corners does not matter: (0,61) and (3,97) give x 0, y 61, width 3, height 36.
        /// </summary>
        private Rectangle drawrect(Point bpoint, Point epoint)
        {
            return new Rectangle(bpoint.X, bpoint.Y, Math.Abs(epoint.X - bpoint.X), Math.Abs(epoint.Y - bpoint.Y)); ;
        }

        #endregion
    }
}
