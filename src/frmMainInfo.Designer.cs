using System;
using System.Drawing;
using System.Windows.Forms;
using PDFConvert.WinForm.Ucontrol;

namespace PDFConvert.WinForm
{
    partial class frmMainInfo
    {
        /// <summary>
        /// 设计器支持所需的方法。Layout (996 x 640): a 60-px title bar painted by OnPaint; from y 61
        /// splitconMain, whose Panel1 (200 px) is the side menu (40-px group bars, 36-px items with a
        /// 1-px divider, contact box at the bottom) and whose Panel2 holds the tool bar, the file
        /// list and the settings (40-px option bar, 1-px line, 100-px output folder and start).
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitconMain = new SplitContainer();
            this.ucpnbPdf = new ucPicNavigationBar();
            this.pnlPdf = new ucPanelBuffer();
            this.lblPword = new ucBufferLabel();
            this.lblPexcel = new ucBufferLabel();
            this.lblPppt = new ucBufferLabel();
            this.lblPhtml = new ucBufferLabel();
            this.lblPtxt = new ucBufferLabel();
            this.lblPimg = new ucBufferLabel();
            this.ucpnbPicOther = new ucPicNavigationBar();
            this.pnlOther = new ucPanelBuffer();
            this.lblOimg = new ucBufferLabel();
            this.lblOword = new ucBufferLabel();
            this.lblOexcel = new ucBufferLabel();
            this.lblOppt = new ucBufferLabel();
            this.ucpnbPdfps = new ucPicNavigationBar();
            this.pnlPdfps = new ucPanelBuffer();
            this.lblPSsplit = new ucBufferLabel();
            this.lblPSmerge = new ucBufferLabel();
            this.lblPSdecode = new ucBufferLabel();
            this.lblPScompress = new ucBufferLabel();
            this.lblPSgetimg = new ucBufferLabel();
            this.ucpnbEbook = new ucPicNavigationBar();
            this.pnlEbook = new ucPanelBuffer();
            this.lblEpdf = new ucBufferLabel();
            this.lblEword = new ucBufferLabel();
            this.lblEtxt = new ucBufferLabel();
            this.lblEmobi = new ucBufferLabel();
            this.lblEepub = new ucBufferLabel();
            this.ucpnbCaj = new ucPicNavigationBar();
            this.pnlCAJ = new ucPanelBuffer();
            this.lblCword = new ucBufferLabel();
            this.lblCfanyi = new ucBufferLabel();
            this.lblCocr = new ucBufferLabel();
            this.pnlContact = new ucPanelBuffer();
            this.lblCqq = new ucBufferLabel();
            this.llblCqq = new LinkLabel();
            this.lblCtel = new ucBufferLabel();
            this.lblCtel400 = new ucBufferLabel();
            this.lblCwebsite = new ucBufferLabel();
            this.llblCwebsite = new LinkLabel();
            this.ucPanelBuffer1 = new ucPanelBuffer();
            this.pnlAddFile = new ucPanelBuffer();
            this.picpnlAddFile = new ucBufferPicture();
            this.lblpnlAddFile = new ucBufferLabel();
            this.pnlAddFolder = new ucPanelBuffer();
            this.picpnlAddFolder = new ucBufferPicture();
            this.lblpnlAddFolder = new ucBufferLabel();
            this.lblPDFEditor = new ucLabelBimg();
            this.lblOCR = new ucLabelBimg();
            this.pnlClearList = new ucPanelBuffer();
            this.picClearList = new ucBufferPicture();
            this.lblClearListTxt = new ucBufferLabel();
            this.lviewFile = new ucListViewPlus();
            this.picConvertstep = new ucBufferPicture();
            this.lblAddFile_2 = new ucBufferLabel();
            this.lblAddFolder_2 = new ucBufferLabel();
            this.pltext = new ucPanelBuffer();
            this.uctblPage = new ucTextBoxBorder();
            this.pnlSetupcon = new ucPanelBuffer();
            this.pnlCParameter = new ucPanelBuffer();
            this.pnlPdfword = new ucPanelBuffer();
            this.lblFormat = new Label();
            this.pnlFormat = new Panel();
            this.rbtnDoc = new RadioButton();
            this.rbtnDocx = new RadioButton();
            this.pnlImgPdf = new ucPanelBuffer();
            this.lblPdfMergeTxt = new ucBufferLabel();
            this.rbtnMergeY = new RadioButton();
            this.rbtnMergeN = new RadioButton();
            this.pnlFilllbl = new ucPanelBuffer();
            this.TLayoutPanel = new ucBufferTableLayoutPane();
            this.pnlCDirectory = new ucPanelBuffer();
            this.lblDirectory = new ucBufferLabel();
            this.rbtnDirectoryO = new RadioButton();
            this.rbtnDirectoryN = new RadioButton();
            this.tbFolder = new TextBox();
            this.picFolder = new ucBufferPicture();
            this.ucPanelBuffer2 = new ucPanelBuffer();
            this.ucAnimation_StartConvert1 = new ucAnimation_StartConvert();
            this.uctlStartconvert_01 = new ucBufferLabel();
            this.uctlStartconvert_02 = new ucBufferLabel();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.tsmiStart = new ToolStripMenuItem();
            this.tsmiClear = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.tsmiPageSet = new ToolStripMenuItem();
            this.tsmiAddWater = new ToolStripMenuItem();
            this.tsmiPicFormat = new ToolStripMenuItem();
            this.tsmiPicJPG = new ToolStripMenuItem();
            this.tsmiPicPNG = new ToolStripMenuItem();
            this.tsmiPicBMP = new ToolStripMenuItem();
            this.tsmiPicGIF = new ToolStripMenuItem();
            this.tsmiPicTIF = new ToolStripMenuItem();
            this.tsmiPicEMF = new ToolStripMenuItem();
            this.tsmiPicWMF = new ToolStripMenuItem();
            this.tsmiConvertTo = new ToolStripMenuItem();
            this.tsmiConvertWord = new ToolStripMenuItem();
            this.tsmiConvertExcel = new ToolStripMenuItem();
            this.tsmiConvertPic = new ToolStripMenuItem();
            this.tsmiConvertHtml = new ToolStripMenuItem();
            this.tsmiConvertPpt = new ToolStripMenuItem();
            this.tsmiConvertTxt = new ToolStripMenuItem();
            this.contextMenuStrip2 = new ContextMenuStrip(this.components);
            this.tsmitemTutorial = new ToolStripMenuItem();
            this.tsmitemLanguage = new ToolStripMenuItem();
            this.tsmitemLanCN = new ToolStripMenuItem();
            this.tsmitemLanTW = new ToolStripMenuItem();
            this.tsmitemLanEN = new ToolStripMenuItem();
            this.tsmitemLanJA = new ToolStripMenuItem();
            this.tsmitemUpdate = new ToolStripMenuItem();
            this.tsmitemFeedback = new ToolStripMenuItem();
            this.tsmitemAbout = new ToolStripMenuItem();
            this.toolTip1 = new ToolTip(this.components);
            this.tlTipPage = new ToolTip(this.components);
            this.oFileDialog = new OpenFileDialog();
            this.fbdSetFolder = new FolderBrowserDialog();
            this.fgdlgBrowser = new FolderBrowserDialog();
            this.splitconMain.Panel1.SuspendLayout();
            this.splitconMain.Panel2.SuspendLayout();
            this.splitconMain.SuspendLayout();
            this.SuspendLayout();

            Color cText = Color.FromArgb(51, 51, 51);
            Color cBar = Color.FromArgb(238, 238, 238);
            // 侧边菜单项：36 像素高，下方留 1 像素分隔线（面板底色）
            void MenuItem(ucPanelBuffer pnl, ucBufferLabel lbl, string name, int index)
            {
                lbl.Name = name;
                lbl.BackColor = Color.White;
                lbl.ForeColor = cText;
                lbl.Cursor = Cursors.Hand;
                lbl.TextAlign = ContentAlignment.MiddleLeft;
                lbl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                lbl.Location = new Point(0, index * 37);
                lbl.Size = new Size(200, 36);
                lbl.Click += new EventHandler(this.MenuFunc_Click);
                pnl.Controls.Add(lbl);
            }
            // 分组：40 像素标题栏 + 菜单项面板，自上而下停靠
            void MenuGroup(ucPicNavigationBar bar, string barName, ucPanelBuffer pnl, string pnlName, ucBufferLabel[] lbls, string[] names, bool open)
            {
                bar.Name = barName;
                bar.BackColor = Color.FromArgb(228, 230, 232);
                bar.ForeColor = cText;
                bar.Dock = DockStyle.Top;
                bar.Size = new Size(200, 40);
                bar.Click += new EventHandler(this.MenuSwitch_Click);
                pnl.Name = pnlName;
                pnl.BackColor = Color.FromArgb(236, 236, 236);
                pnl.Dock = DockStyle.Top;
                pnl.Size = new Size(200, lbls.Length * 37);
                pnl.Visible = open;
                for (int i = 0; i < lbls.Length; i++)
                    MenuItem(pnl, lbls[i], names[i], i);
                this.splitconMain.Panel1.Controls.Add(pnl);
                this.splitconMain.Panel1.Controls.Add(bar);
            }
            // 工具栏按钮：图标 + 文字的面板，面板、图标、文字都响应单击
            void ToolButton(ucPanelBuffer pnl, string pnlName, ucBufferPicture pic, string picName, ucBufferLabel lbl, string lblName, int x, EventHandler click)
            {
                pnl.Name = pnlName;
                pnl.Cursor = Cursors.Hand;
                pnl.Location = new Point(x, 5);
                pnl.Size = new Size(130, 30);
                pic.Name = picName;
                pic.Location = new Point(4, 5);
                pic.Size = new Size(20, 20);
                pic.SizeMode = PictureBoxSizeMode.Zoom;
                pic.BackgroundImageLayout = ImageLayout.Zoom;
                lbl.Name = lblName;
                lbl.ForeColor = cText;
                lbl.Location = new Point(28, 0);
                lbl.Size = new Size(102, 30);
                lbl.TextAlign = ContentAlignment.MiddleLeft;
                pnl.Controls.Add(pic);
                pnl.Controls.Add(lbl);
                pnl.Click += click;
                pic.Click += click;
                lbl.Click += click;
                this.ucPanelBuffer1.Controls.Add(pnl);
            }
            void Radio(RadioButton rbtn, string name, int x, int y, int w)
            {
                rbtn.Name = name;
                rbtn.ForeColor = cText;
                rbtn.Location = new Point(x, y);
                rbtn.Size = new Size(w, 22);
            }
            void MenuItems(ToolStripItemCollection items, params ToolStripItem[] tsmis)
            {
                foreach (ToolStripItem tsmi in tsmis)
                {
                    tsmi.Size = new Size(160, 22);
                    items.Add(tsmi);
                }
            }
            // 
            // splitconMain
            // 
            this.splitconMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.splitconMain.BackColor = Color.FromArgb(210, 210, 210);
            this.splitconMain.FixedPanel = FixedPanel.Panel1;
            this.splitconMain.IsSplitterFixed = true;
            this.splitconMain.Location = new Point(3, 61);
            this.splitconMain.Name = "splitconMain";
            this.splitconMain.Size = new Size(990, 576);
            this.splitconMain.SplitterDistance = 200;
            this.splitconMain.SplitterWidth = 1;
            this.splitconMain.Panel1.BackColor = Color.FromArgb(242, 243, 243);
            this.splitconMain.Panel2.BackColor = Color.White;
            // 
            // pnlContact
            // 
            this.pnlContact.Name = "pnlContact";
            this.pnlContact.Dock = DockStyle.Bottom;
            this.pnlContact.Size = new Size(200, 96);
            this.lblCqq.Name = "lblCqq";
            this.lblCqq.AutoSize = true;
            this.lblCqq.Location = new Point(15, 8);
            this.llblCqq.Name = "llblCqq";
            this.llblCqq.AutoSize = true;
            this.llblCqq.Location = new Point(70, 8);
            this.llblCqq.MouseClick += new MouseEventHandler(this.llbCqq_MouseClick);
            this.lblCtel.Name = "lblCtel";
            this.lblCtel.AutoSize = true;
            this.lblCtel.Location = new Point(15, 30);
            this.lblCtel400.Name = "lblCtel400";
            this.lblCtel400.AutoSize = true;
            this.lblCtel400.Location = new Point(70, 30);
            this.lblCwebsite.Name = "lblCwebsite";
            this.lblCwebsite.AutoSize = true;
            this.lblCwebsite.Location = new Point(15, 52);
            this.llblCwebsite.Name = "llblCwebsite";
            this.llblCwebsite.AutoSize = true;
            this.llblCwebsite.Location = new Point(15, 72);
            this.llblCwebsite.MouseClick += new MouseEventHandler(this.llblCwebsite_MouseClick);
            foreach (Label lbl in new Label[] { this.lblCqq, this.lblCtel, this.lblCtel400, this.lblCwebsite })
                lbl.ForeColor = Color.FromArgb(102, 102, 102);
            this.pnlContact.Controls.AddRange(new Control[] { this.lblCqq, this.llblCqq, this.lblCtel, this.lblCtel400, this.lblCwebsite, this.llblCwebsite });
            this.splitconMain.Panel1.Controls.Add(this.pnlContact);
            // 
            // 侧边菜单：自下而上加入，停靠后 ucpnbPdf 在最上（pointMenu 初值：pnlPdf 展开）
            // 
            MenuGroup(this.ucpnbCaj, "ucpnbCaj", this.pnlCAJ, "pnlCAJ",
                new ucBufferLabel[] { this.lblCword, this.lblCfanyi, this.lblCocr },
                new string[] { "lblCword", "lblCfanyi", "lblCocr" }, false);
            MenuGroup(this.ucpnbEbook, "ucpnbEbook", this.pnlEbook, "pnlEbook",
                new ucBufferLabel[] { this.lblEpdf, this.lblEword, this.lblEtxt, this.lblEmobi, this.lblEepub },
                new string[] { "lblEpdf", "lblEword", "lblEtxt", "lblEmobi", "lblEepub" }, false);
            MenuGroup(this.ucpnbPdfps, "ucpnbPdfps", this.pnlPdfps, "pnlPdfps",
                new ucBufferLabel[] { this.lblPSsplit, this.lblPSmerge, this.lblPSdecode, this.lblPScompress, this.lblPSgetimg },
                new string[] { "lblPSsplit", "lblPSmerge", "lblPSdecode", "lblPScompress", "lblPSgetimg" }, false);
            MenuGroup(this.ucpnbPicOther, "ucpnbPicOther", this.pnlOther, "pnlOther",
                new ucBufferLabel[] { this.lblOimg, this.lblOword, this.lblOexcel, this.lblOppt },
                new string[] { "lblOimg", "lblOword", "lblOexcel", "lblOppt" }, false);
            MenuGroup(this.ucpnbPdf, "ucpnbPdf", this.pnlPdf, "pnlPdf",
                new ucBufferLabel[] { this.lblPword, this.lblPexcel, this.lblPppt, this.lblPhtml, this.lblPtxt, this.lblPimg },
                new string[] { "lblPword", "lblPexcel", "lblPppt", "lblPhtml", "lblPtxt", "lblPimg" }, true);
            this.ucpnbEbook.Load += new EventHandler(this.ucpnbEbook_Load);
            this.ucpnbPdf.Load += new EventHandler(this.ucpnbPdf_Load);
            // 
            // ucPanelBuffer1：列表上方的工具栏（添加文件、添加文件夹、清空列表）
            // 
            this.ucPanelBuffer1.Name = "ucPanelBuffer1";
            this.ucPanelBuffer1.BackColor = cBar;
            this.ucPanelBuffer1.Dock = DockStyle.Top;
            this.ucPanelBuffer1.Size = new Size(789, 40);
            ToolButton(this.pnlAddFile, "pnlAddFile", this.picpnlAddFile, "picpnlAddFile", this.lblpnlAddFile, "lblpnlAddFile", 10, new EventHandler(this.AddFile_Click));
            ToolButton(this.pnlAddFolder, "pnlAddFolder", this.picpnlAddFolder, "picpnlAddFolder", this.lblpnlAddFolder, "lblpnlAddFolder", 150, new EventHandler(this.AddFolder_Click));
            ToolButton(this.pnlClearList, "pnlClearList", this.picClearList, "picClearList", this.lblClearListTxt, "lblClearListTxt", 649, new EventHandler(this.ClearList_Click));
            this.pnlClearList.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblPDFEditor.Name = "lblPDFEditor";
            this.lblPDFEditor.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblPDFEditor.Cursor = Cursors.Hand;
            this.lblPDFEditor.Location = new Point(449, 5);
            this.lblPDFEditor.Size = new Size(90, 30);
            this.lblPDFEditor.TextAlign = ContentAlignment.MiddleCenter;
            this.lblPDFEditor.MouseClick += new MouseEventHandler(this.lblPDFEditor_MouseClick);
            this.lblPDFEditor.MouseDown += new MouseEventHandler(this.lblPDFEditor_MouseDown);
            this.lblPDFEditor.MouseEnter += new EventHandler(this.lblPDFEditor_MouseEnter);
            this.lblPDFEditor.MouseLeave += new EventHandler(this.lblPDFEditor_MouseLeave);
            this.lblOCR.Name = "lblOCR";
            this.lblOCR.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblOCR.Cursor = Cursors.Hand;
            this.lblOCR.Location = new Point(549, 5);
            this.lblOCR.Size = new Size(90, 30);
            this.lblOCR.TextAlign = ContentAlignment.MiddleCenter;
            this.lblOCR.MouseClick += new MouseEventHandler(this.lblOCR_MouseClick);
            this.lblOCR.MouseDown += new MouseEventHandler(this.lblOCR_MouseDown);
            this.lblOCR.MouseEnter += new EventHandler(this.lblOCR_MouseEnter);
            this.lblOCR.MouseLeave += new EventHandler(this.lblOCR_MouseLeave);
            this.ucPanelBuffer1.Controls.Add(this.lblPDFEditor);
            this.ucPanelBuffer1.Controls.Add(this.lblOCR);
            // 
            // pltext：第 3 列（转换页码）上的页码编辑框，位置由 SetListView_Width 按单元格设定
            // 
            this.pltext.Name = "pltext";
            this.pltext.BackColor = Color.White;
            this.pltext.Location = new Point(356, 88);
            this.pltext.Size = new Size(110, 42);
            this.pltext.Visible = false;
            this.uctblPage.Name = "uctblPage";
            this.uctblPage.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.uctblPage.BorderStyle = BorderStyle.FixedSingle;
            this.uctblPage.Location = new Point(2, 10);
            this.uctblPage.Size = new Size(106, 22);
            this.uctblPage.KeyDown += new KeyEventHandler(this.comboBoxPage_KeyDown);
            this.uctblPage.MouseDown += new MouseEventHandler(this.uctblPage_MouseDown);
            this.uctblPage.MouseLeave += new EventHandler(this.uctblPage_MouseLeave);
            this.pltext.Controls.Add(this.uctblPage);
            // 
            // picConvertstep：列表为空时的引导图，下方两个链接（宽度不足 900 时隐藏）
            // 
            this.picConvertstep.Name = "picConvertstep";
            this.picConvertstep.Anchor = AnchorStyles.Top;
            this.picConvertstep.BackColor = Color.White;
            this.picConvertstep.Location = new Point(114, 118);
            this.picConvertstep.Size = new Size(560, 140);
            this.lblAddFile_2.Name = "lblAddFile_2";
            this.lblAddFile_2.Cursor = Cursors.Hand;
            this.lblAddFile_2.ForeColor = Color.FromArgb(1, 122, 245);
            this.lblAddFile_2.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblAddFile_2.Location = new Point(150, 108);
            this.lblAddFile_2.Size = new Size(120, 26);
            this.lblAddFile_2.TextAlign = ContentAlignment.MiddleRight;
            this.lblAddFile_2.Click += new EventHandler(this.AddFile_Click);
            this.lblAddFolder_2.Name = "lblAddFolder_2";
            this.lblAddFolder_2.Cursor = Cursors.Hand;
            this.lblAddFolder_2.ForeColor = Color.FromArgb(1, 122, 245);
            this.lblAddFolder_2.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblAddFolder_2.Location = new Point(290, 108);
            this.lblAddFolder_2.Size = new Size(120, 26);
            this.lblAddFolder_2.TextAlign = ContentAlignment.MiddleRight;
            this.lblAddFolder_2.Click += new EventHandler(this.AddFolder_Click);
            this.picConvertstep.Controls.Add(this.lblAddFile_2);
            this.picConvertstep.Controls.Add(this.lblAddFolder_2);
            // 
            // lviewFile
            // 
            this.lviewFile.Name = "lviewFile";
            this.lviewFile.AllowDrop = true;
            this.lviewFile.BorderStyle = BorderStyle.None;
            this.lviewFile.ContextMenuStrip = this.contextMenuStrip1;
            this.lviewFile.Dock = DockStyle.Fill;
            this.lviewFile.ForeColor = cText;
            this.lviewFile.FullRowSelect = true;
            this.lviewFile.HideSelection = false;
            this.lviewFile.Location = new Point(0, 40);
            this.lviewFile.Size = new Size(789, 395);
            this.lviewFile.View = View.Details;
            this.lviewFile.DragDrop += new DragEventHandler(this.lviewFile_DragDrop);
            this.lviewFile.DragEnter += new DragEventHandler(this.lviewFile_DragEnter);
            this.lviewFile.DragLeave += new EventHandler(this.lviewFile_DragLeave);
            this.lviewFile.MouseClick += new MouseEventHandler(this.lviewFile_MouseClick);
            // 
            // pnlSetupcon：底部设置区 = 选项栏 pnlCParameter (40) + 分隔线 pnlFilllbl (1) + TLayoutPanel (100)
            // 
            this.pnlSetupcon.Name = "pnlSetupcon";
            this.pnlSetupcon.BackColor = Color.White;
            this.pnlSetupcon.Dock = DockStyle.Bottom;
            this.pnlSetupcon.Size = new Size(789, 141);
            this.pnlCParameter.Name = "pnlCParameter";
            this.pnlCParameter.BackColor = cBar;
            this.pnlCParameter.Dock = DockStyle.Top;
            this.pnlCParameter.Size = new Size(789, 40);
            // pnlPdfword：Word 输出格式 doc/docx
            this.pnlPdfword.Name = "pnlPdfword";
            this.pnlPdfword.Dock = DockStyle.Fill;
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.ForeColor = cText;
            this.lblFormat.Location = new Point(15, 0);
            this.lblFormat.Size = new Size(130, 40);
            this.lblFormat.TextAlign = ContentAlignment.MiddleLeft;
            this.pnlFormat.Name = "pnlFormat";
            this.pnlFormat.Location = new Point(150, 5);
            this.pnlFormat.Size = new Size(200, 30);
            Radio(this.rbtnDoc, "rbtnDoc", 0, 4, 80);
            Radio(this.rbtnDocx, "rbtnDocx", 90, 4, 90);
            this.rbtnDoc.Click += new EventHandler(this.rbtnDoc_Click);
            this.rbtnDocx.Click += new EventHandler(this.rbtnDocx_Click);
            this.pnlFormat.Controls.Add(this.rbtnDoc);
            this.pnlFormat.Controls.Add(this.rbtnDocx);
            this.pnlPdfword.Controls.Add(this.lblFormat);
            this.pnlPdfword.Controls.Add(this.pnlFormat);
            // pnlImgPdf：图片转 PDF 是否合并
            this.pnlImgPdf.Name = "pnlImgPdf";
            this.pnlImgPdf.Dock = DockStyle.Fill;
            this.pnlImgPdf.Visible = false;
            this.lblPdfMergeTxt.Name = "lblPdfMergeTxt";
            this.lblPdfMergeTxt.ForeColor = cText;
            this.lblPdfMergeTxt.Location = new Point(15, 0);
            this.lblPdfMergeTxt.Size = new Size(170, 40);
            this.lblPdfMergeTxt.TextAlign = ContentAlignment.MiddleLeft;
            Radio(this.rbtnMergeY, "rbtnMergeY", 190, 9, 80);
            Radio(this.rbtnMergeN, "rbtnMergeN", 280, 9, 80);
            this.rbtnMergeY.Click += new EventHandler(this.rbtnMergeY_Click);
            this.rbtnMergeN.Click += new EventHandler(this.rbtnMergeN_Click);
            this.pnlImgPdf.Controls.AddRange(new Control[] { this.lblPdfMergeTxt, this.rbtnMergeY, this.rbtnMergeN });
            this.pnlCParameter.Controls.Add(this.pnlPdfword);
            this.pnlCParameter.Controls.Add(this.pnlImgPdf);
            this.pnlFilllbl.Name = "pnlFilllbl";
            this.pnlFilllbl.BackColor = Color.FromArgb(210, 210, 210);
            this.pnlFilllbl.Dock = DockStyle.Top;
            this.pnlFilllbl.Size = new Size(789, 1);
            // 
            // TLayoutPanel：左列输出目录，右列（378）转换动画和开始按钮
            // 
            this.TLayoutPanel.Name = "TLayoutPanel";
            this.TLayoutPanel.ColumnCount = 2;
            this.TLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.TLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 378F));
            this.TLayoutPanel.RowCount = 1;
            this.TLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.TLayoutPanel.Dock = DockStyle.Fill;
            this.TLayoutPanel.Size = new Size(789, 100);
            this.pnlCDirectory.Name = "pnlCDirectory";
            this.pnlCDirectory.Dock = DockStyle.Fill;
            this.pnlCDirectory.Margin = new Padding(0);
            this.pnlCDirectory.Size = new Size(411, 100);
            this.lblDirectory.Name = "lblDirectory";
            this.lblDirectory.ForeColor = cText;
            this.lblDirectory.Location = new Point(15, 14);
            this.lblDirectory.Size = new Size(110, 24);
            this.lblDirectory.TextAlign = ContentAlignment.MiddleLeft;
            Radio(this.rbtnDirectoryO, "rbtnDirectoryO", 125, 15, 110);
            Radio(this.rbtnDirectoryN, "rbtnDirectoryN", 240, 15, 100);
            this.rbtnDirectoryO.MouseClick += new MouseEventHandler(this.rbtnDirectoryO_MouseClick);
            this.rbtnDirectoryO.Validating += new System.ComponentModel.CancelEventHandler(this.rbtnDirectoryO_Validating);
            this.rbtnDirectoryN.MouseClick += new MouseEventHandler(this.rbtnDirectoryN_MouseClick);
            this.rbtnDirectoryN.Validating += new System.ComponentModel.CancelEventHandler(this.rbtnDirectoryN_Validating);
            this.tbFolder.Name = "tbFolder";
            this.tbFolder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbFolder.BackColor = Color.FromArgb(238, 238, 238);
            this.tbFolder.BorderStyle = BorderStyle.FixedSingle;
            this.tbFolder.ForeColor = Color.FromArgb(100, 100, 100);
            this.tbFolder.Location = new Point(17, 54);
            this.tbFolder.ReadOnly = true;
            this.tbFolder.Size = new Size(342, 24);
            this.tbFolder.MouseDown += new MouseEventHandler(this.tbFolder_MouseDown);
            this.picFolder.Name = "picFolder";
            this.picFolder.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.picFolder.Cursor = Cursors.Hand;
            this.picFolder.Image = Image.FromFile(spathicon + "icon-wenjianjia.png");
            this.picFolder.Location = new Point(364, 54);
            this.picFolder.Size = new Size(28, 24);
            this.picFolder.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picFolder.Click += new EventHandler(this.picFolder_Click);
            this.pnlCDirectory.Controls.AddRange(new Control[] { this.lblDirectory, this.rbtnDirectoryO, this.rbtnDirectoryN, this.tbFolder, this.picFolder });
            // ucPanelBuffer2：转换动画（默认隐藏）与开始转换按钮
            this.ucPanelBuffer2.Name = "ucPanelBuffer2";
            this.ucPanelBuffer2.Dock = DockStyle.Fill;
            this.ucPanelBuffer2.Margin = new Padding(0, 7, 0, 0);
            this.ucPanelBuffer2.Size = new Size(378, 93);
            this.ucAnimation_StartConvert1.Name = "ucAnimation_StartConvert1";
            this.ucAnimation_StartConvert1.Location = new Point(0, 0);
            this.ucAnimation_StartConvert1.Size = new Size(220, 85);
            this.ucAnimation_StartConvert1.Visible = false;
            this.uctlStartconvert_01.Name = "uctlStartconvert_01";
            this.uctlStartconvert_01.BackColor = Color.FromArgb(200, 200, 200);
            this.uctlStartconvert_01.ForeColor = Color.White;
            this.uctlStartconvert_01.Location = new Point(220, 20);
            this.uctlStartconvert_01.Size = new Size(150, 46);
            this.uctlStartconvert_01.TextAlign = ContentAlignment.MiddleCenter;
            this.uctlStartconvert_01.Visible = false;
            this.uctlStartconvert_02.Name = "uctlStartconvert_02";
            this.uctlStartconvert_02.BackColor = Color.FromArgb(43, 125, 225);
            this.uctlStartconvert_02.BackgroundImageLayout = ImageLayout.Stretch;
            this.uctlStartconvert_02.Cursor = Cursors.Hand;
            this.uctlStartconvert_02.Font = new Font("Microsoft YaHei", 12F);
            this.uctlStartconvert_02.ForeColor = Color.White;
            this.uctlStartconvert_02.ImageAlign = ContentAlignment.MiddleLeft;
            this.uctlStartconvert_02.Location = new Point(220, 20);
            this.uctlStartconvert_02.Padding = new Padding(18, 0, 0, 0);
            this.uctlStartconvert_02.Size = new Size(150, 46);
            this.uctlStartconvert_02.TextAlign = ContentAlignment.MiddleCenter;
            this.uctlStartconvert_02.Click += new EventHandler(this.uctlStartconvert_02_Click);
            this.uctlStartconvert_02.MouseEnter += new EventHandler(this.picStartconvert_MouseEnter);
            this.uctlStartconvert_02.MouseDown += new MouseEventHandler(this.picStartconvert_MouseDown);
            this.uctlStartconvert_02.MouseLeave += new EventHandler(this.picStartconvert_MouseLeave);
            this.uctlStartconvert_02.MouseUp += new MouseEventHandler(this.uctlStartconvert_MouseUp);
            this.uctlStartconvert_02.MouseLeave += new EventHandler(this.uctlStartconvert_MouseLeave);
            this.ucPanelBuffer2.Controls.AddRange(new Control[] { this.ucAnimation_StartConvert1, this.uctlStartconvert_01, this.uctlStartconvert_02 });
            this.TLayoutPanel.Controls.Add(this.pnlCDirectory, 0, 0);
            this.TLayoutPanel.Controls.Add(this.ucPanelBuffer2, 1, 0);
            this.pnlSetupcon.Controls.Add(this.TLayoutPanel);
            this.pnlSetupcon.Controls.Add(this.pnlFilllbl);
            this.pnlSetupcon.Controls.Add(this.pnlCParameter);
            // 
            // splitconMain.Panel2：前面的控件在上层，停靠按倒序（设置区、工具栏、列表）
            // 
            this.splitconMain.Panel2.Controls.Add(this.pltext);
            this.splitconMain.Panel2.Controls.Add(this.picConvertstep);
            this.splitconMain.Panel2.Controls.Add(this.lviewFile);
            this.splitconMain.Panel2.Controls.Add(this.ucPanelBuffer1);
            this.splitconMain.Panel2.Controls.Add(this.pnlSetupcon);
            // 
            // contextMenuStrip1：文件列表右键菜单
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            MenuItems(this.contextMenuStrip1.Items, this.tsmiStart, this.tsmiClear, this.toolStripMenuItem1, this.tsmiPageSet, this.tsmiAddWater, this.tsmiPicFormat, this.tsmiConvertTo);
            MenuItems(this.tsmiPicFormat.DropDownItems, this.tsmiPicJPG, this.tsmiPicPNG, this.tsmiPicBMP, this.tsmiPicGIF, this.tsmiPicTIF, this.tsmiPicEMF, this.tsmiPicWMF);
            this.tsmiPicJPG.Checked = true;
            MenuItems(this.tsmiConvertTo.DropDownItems, this.tsmiConvertWord, this.tsmiConvertExcel, this.tsmiConvertPic, this.tsmiConvertHtml, this.tsmiConvertPpt, this.tsmiConvertTxt);
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.tsmiPicFormat.Name = "tsmiPicFormat";
            this.tsmiConvertTo.Name = "tsmiConvertTo";
            string[] names1 = { "tsmiStart", "tsmiClear", "tsmiPageSet", "tsmiAddWater",
                "tsmiPicJPG", "tsmiPicPNG", "tsmiPicBMP", "tsmiPicGIF", "tsmiPicTIF", "tsmiPicEMF", "tsmiPicWMF",
                "tsmiConvertWord", "tsmiConvertExcel", "tsmiConvertPic", "tsmiConvertHtml", "tsmiConvertPpt", "tsmiConvertTxt" };
            ToolStripMenuItem[] items1 = { this.tsmiStart, this.tsmiClear, this.tsmiPageSet, this.tsmiAddWater,
                this.tsmiPicJPG, this.tsmiPicPNG, this.tsmiPicBMP, this.tsmiPicGIF, this.tsmiPicTIF, this.tsmiPicEMF, this.tsmiPicWMF,
                this.tsmiConvertWord, this.tsmiConvertExcel, this.tsmiConvertPic, this.tsmiConvertHtml, this.tsmiConvertPpt, this.tsmiConvertTxt };
            for (int i = 0; i < items1.Length; i++)
            {
                items1[i].Name = names1[i];
                items1[i].Click += new EventHandler(this.tsmiItem_Click);
            }
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // contextMenuStrip2：标题栏“菜单”按钮的菜单，按 Name 在 tsmitemMenu_Click 中分派
            // 
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            MenuItems(this.contextMenuStrip2.Items, this.tsmitemTutorial, this.tsmitemLanguage, this.tsmitemUpdate, this.tsmitemFeedback, this.tsmitemAbout);
            MenuItems(this.tsmitemLanguage.DropDownItems, this.tsmitemLanCN, this.tsmitemLanTW, this.tsmitemLanEN, this.tsmitemLanJA);
            this.tsmitemTutorial.Name = "tsmitemTutorial";
            this.tsmitemLanguage.Name = "tsmitemLanguage";
            this.tsmitemLanCN.Name = "tsmitemLanCN";
            this.tsmitemLanTW.Name = "tsmitemLanTW";
            this.tsmitemLanEN.Name = "tsmitemLanEN";
            this.tsmitemLanJA.Name = "tsmitemLanJA";
            this.tsmitemUpdate.Name = "tsmitemUpdate";
            this.tsmitemFeedback.Name = "tsmitemFeedback";
            this.tsmitemAbout.Name = "tsmitemAbout";
            this.contextMenuStrip2.ItemClicked += new ToolStripItemClickedEventHandler(this.tsmitemMenu_Click);
            this.tsmitemLanguage.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.tsmitemMenu_Click);
            // 
            // oFileDialog
            // 
            this.oFileDialog.Multiselect = true;
            // 
            // frmMainInfo
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(996, 640);
            this.Controls.Add(this.splitconMain);
            this.Font = new Font("Microsoft YaHei", 9F);
            this.MinimumSize = new Size(900, 582);
            this.Name = "frmMainInfo";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.frmMainInfo_Load);
            this.Shown += new EventHandler(this.frmMainInfo_Shown);
            this.SizeChanged += new EventHandler(this.frmMainInfo_SizeChanged);
            this.DoubleClick += new EventHandler(this.frmMainInfo_DoubleClick);
            this.MouseDown += new MouseEventHandler(this.frmMainInfo_MouseDown);
            this.MouseLeave += new EventHandler(this.frmMainInfo_MouseLeave);
            this.MouseMove += new MouseEventHandler(this.frmMainInfo_MouseMove);
            this.splitconMain.Panel1.ResumeLayout(false);
            this.splitconMain.Panel2.ResumeLayout(false);
            this.splitconMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
