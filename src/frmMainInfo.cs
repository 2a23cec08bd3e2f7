/*
 * Sets up the main window of a file-conversion tool. It holds the state the conversion workflow
 * shares: the file dictionary, a queue of list rows, a thread array, the target formats and the
 * output folders. It also declares the Win32 and INI imports the form uses and builds the form
 * itself. Skin images load in field initializers before the constructor body runs. The constructor
 * then checks the scaling mode, creates the controls, turns on double-buffered painting, captures
 * the UI synchronization context and applies the language in two passes: a switch for menu marks
 * and the guide image, then, for anything but zh-cn, per-language XML overrides.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Management;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PDFConvert.bllBase;
using PDFConvert.bllConvert;
using PDFConvert.bllSkinForm;
using PDFConvert.WinForm.Ucontrol;

namespace PDFConvert.WinForm
{
    /// <summary>
    /// 主窗体
    /// </summary>
    public partial class frmMainInfo : SkinWin7
    {
        private ini_config iniName = new ini_config("config.ini");//读配置文件
        /// <summary>
        /// Public, so code outside this form can read or change the entries; a given path can
        /// appear only once, because adding an existing key to a Dictionary throws
        /// ArgumentException.
        /// </summary>
        public Dictionary<string, bool> diclst = new Dictionary<string, bool>();//文件列表，键为全地址，值为true未改变，false转换所改变，改变为设置的文件格式后缀


        /// <summary>
        /// 队列自动加载模式，判断是否处于自动加载功能正在执行
        /// </summary>
        public Queue<ListViewItem> fileQueue = new Queue<ListViewItem>();
        Thread[] thread;
        /// <summary>
        /// format is the target format of the conversion. formatConvertTo is the target of the rows
        /// queued from the "Convert to" row menu.
        /// </summary>
        Fconstant.FORMAT format, formatConvertTo;//转换到目标格式类型
        private string outFolderSelect = "";//默认放置的选择目录文件
        private string outFolder = "";//返回转换后的文件目录

        /// <summary>
        /// Captured in the constructor on the thread that builds the form, so work started
        /// elsewhere can be posted back to that thread through Post or Send.
        /// </summary>
        SynchronizationContext syncContext;
        public bool isClose = false;
        private String FuncName = "lblPword";
        private String str_pnlmenu = "pnlPdf";
        private int cpuNumber = 1;//cpu物理核心数
        private int cpuLogicalNumber = 1;//cpu逻辑核心数
        public Dictionary<string, int> dicThreadManagement = new Dictionary<string, int>();
        private int showFun = 1;//显示功能区

        string osVersion = "WinXP";//操作系统版本
        /// <summary>
        /// Win32 message ids passed to ChangeWindowMessageFilter together with MSGFLT_ADD, which
        /// adds a message to the allowed list so it can cross the privilege boundary between
        /// processes.
        /// </summary>
        private uint WM_DROPFILES = 0x0233;//从一个文件浏览对话框获得在拖放操作期间带文件的名字。在DropFile成员功能指针参数调用这个功能获得在拖放操作中删除文件的名称和路径
        private uint WM_COPYDATA = 0x004A;
        private uint MSGFLT_ADD = 1;

        # region Windows窗口操作类

        /// <summary>
        /// These two imports declare wParam and lParam as int, so any value passed through them is
        /// limited to 32 bits.
        /// </summary>
        [DllImport("user32", EntryPoint = "ReleaseCapture")]
        public static extern int ReleaseCapture();//释放鼠标占有
        [DllImport("user32", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hwnd, int msg, int wp, int lp);//向窗口发送消息

        /// <summary>
        /// SetLastError is true so a zero (failed) return can be followed by
        /// Marshal.GetLastWin32Error; the export does not exist on Windows XP, where a call throws
        /// EntryPointNotFoundException.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr ChangeWindowMessageFilter(uint message, uint dwFlag);//可以接受低特权权限（UAC非管理员权限）的进程发出的拖拽消息
        # endregion

        # region Windows配置文件操作

        /// <summary>
        /// Returns the number of characters copied into buffer, not counting the terminating null;
        /// nSize should not exceed the StringBuilder capacity, and a longer value is cut to fit.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern int GetPrivateProfileString(string segName, string keyName, string sDefault, StringBuilder buffer, int nSize, string fileName);//取得配置文件中的值
        # endregion

        #region private declare
        //功能区的宽度和高度
        private Point PointFun = new Point(0, 101);
        //功能菜单
        private Point[] pointMenu = { new Point(0, 61), new Point(0, 323), new Point(0, 363), new Point(0, 403), new Point(0, 443) };
        /// <summary>
        /// Every branch of the language switch in the constructor, default included, assigns this,
        /// so it is non-null once construction finishes without an exception.
        /// </summary>
        private Image ImgGuide;//转换步骤指示图片

        private string wordMode = "1";
        private string mergeMode = "1";
        private string wordFormat = "2";

        /// <summary>
        /// Embedded resources, so they need no files on disk, unlike the Image.FromFile fields
        /// below.
        /// </summary>
        private Image imgTopLeft = Properties.Resources.topLeft;
        private Image imgTopRight = Properties.Resources.topRight;

        private Image frmClose = Properties.Resources.window_close;
        private Image frmClose_h = Properties.Resources.window_close_h;
        private Image frmMax = Properties.Resources.widow_max;
        private Image frmMax_h = Properties.Resources.widow_max_h;
        private Image frmRestore = Properties.Resources.widow_Restore;
        private Image frmRestore_h = Properties.Resources.widow_Restore_h;
        private Image frmMin = Properties.Resources.widow_min;
        private Image frmMin_h = Properties.Resources.widow_min_h;

        /// <summary>
        /// Instance field initializers cannot use instance members, so spathicon must be static
        /// here; these run before the base constructor, so a missing file throws
        /// FileNotFoundException and stops the form from being built at all. Image.FromFile also
        /// keeps each file locked until the Image is disposed.
        /// </summary>
        private Image frmMenu = Image.FromFile(spathicon + "frmMaininfo/btn-caidan-01.png");
        private Image frmBuy = Image.FromFile(spathicon + "frmMaininfo/btn-goumai-01.png");
        private Image frmReg = Image.FromFile(spathicon + "frmMaininfo/btn-zhuce-01.png");

        private Image frmMenu_h = Image.FromFile(spathicon + "frmMaininfo/btn-caidan-02.png");
        private Image frmBuy_h = Image.FromFile(spathicon + "frmMaininfo/btn-goumai-02.png");
        private Image frmReg_h = Image.FromFile(spathicon + "frmMaininfo/btn-zhuce-03.png");

        private Image frmVip = Image.FromFile(spathicon + "frmMaininfo/btnvip01.png");
        private Image frmVip_h = Image.FromFile(spathicon + "frmMaininfo/btnvip03.png");

        private string txtReg = string.Empty;
        private string txtBuy = string.Empty;
        private string txtMenu = string.Empty;
        private PointF pReg = new PointF(0, 0);
        private PointF pBuy = new PointF(0, 0);
        private PointF pMenu = new PointF(0, 0);
        /// <summary>
        /// These are the zh-cn sizes; for any other language the constructor overwrites all six,
        /// because GetWidthHeight returns them through out parameters, which the callee must always
        /// assign.
        /// </summary>
        private int wReg = 80, hReg = 28;
        private int wBuy = 74, hBuy = 28;
        private int wMenu = 72, hMenu = 28;

        /// <summary>
        /// Six spaces by default; the ja branch of the constructor cuts it to three.
        /// </summary>
        private string strSpace = "      ";

        private Size winSize = new System.Drawing.Size(600, 600);

        private string strmenuName = "";
        private string strmenuName_Fun = "";

        /// <summary>
        /// Set first in the constructor; in the zh-cn, ja, zh-tw and default branches it picks
        /// GraphicsUnit.Point when true and GraphicsUnit.Pixel when false for the highlighted menu
        /// font, while the en branch always uses Point.
        /// </summary>
        private bool bUIStandard = true;

        /// <summary>
        /// Same value as WM_COPYDATA above (0x004A is 74), kept as a compile-time int constant.
        /// </summary>
        const int WM_COPYDATA2 = 74;//常数。
        #endregion

        private string firstWeb = "http://www.converter.example/welcome/";
        private string chUrl = "http://www.converter.example/index/Statraw/stat.html?sn=";//根据软件地址后面加流量统计表地址、
        private int int_eX;
        private int int_eY;
        private int m_EditIndex = default(int);
        private bool isStart = false;
        private bool NeedToPop = false;//true需要弹出（默认不弹出）
        private bool Poped = false;//true已经弹出，false没弹出（默认sessson没弹出过）
        private bool selectItem = false;
        private int dirSelect = 0;

        private Label lbl_menu;
        /// <summary>
        /// Static, so it is shared by every instance of this form and starts as null.
        /// </summary>
        private static Process pExe = null;

        private int acButton;

        private bool loadComplete = false;
        private bool loadStart = false;
        private bool hasWhile = false;

        /// <summary>
        /// Controls the constructor touches only after InitializeComponent has run; reading one
        /// before that call finds null.
        /// </summary>
        private IContainer components;
        private SplitContainer splitconMain;
        private ucPanelBuffer pnlPdf;
        private ucBufferLabel lblPword;
        private ucBufferLabel lblPexcel;
        private ucBufferLabel lblPhtml;
        private ucBufferLabel lblPppt;
        private ucBufferLabel lblPimg;
        private ucBufferLabel lblPtxt;
        private ucPanelBuffer pnlOther;
        private ucBufferLabel lblOimg;
        private ucBufferLabel lblOword;
        private ucBufferLabel lblOexcel;
        private ucBufferLabel lblOppt;
        private ucPanelBuffer pnlPdfps;
        private ucBufferLabel lblPSdecode;
        private ucBufferLabel lblPSmerge;
        private ucBufferLabel lblPSsplit;
        private ucPanelBuffer pnlEbook;
        private ucBufferLabel lblEpdf;
        private ucBufferLabel lblEword;
        private ucBufferLabel lblEtxt;
        private ucBufferLabel lblEmobi;
        private ucBufferLabel lblEepub;
        private ucPanelBuffer pnlContact;
        private ucBufferLabel lblCqq;
        private ucBufferLabel lblCwebsite;
        private ucBufferLabel lblCtel;
        private LinkLabel llblCqq;
        private LinkLabel llblCwebsite;
        private ucBufferLabel lblCtel400;
        private ucPanelBuffer pnlSetupcon;
        private ucBufferLabel lblDirectory;
        private RadioButton rbtnDirectoryN;
        private RadioButton rbtnDirectoryO;
        private ucBufferPicture picFolder;
        private FolderBrowserDialog fbdSetFolder;
        private TextBox tbFolder;
        public ucListViewPlus lviewFile;
        private ucBufferPicture picConvertstep;
        private OpenFileDialog oFileDialog;
        private ToolStripMenuItem tsmiStart;
        private ToolStripMenuItem tsmiClear;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem tsmiPageSet;
        private ToolStripMenuItem tsmiPicFormat;
        private ToolStripMenuItem tsmiPicBMP;
        private ToolStripMenuItem tsmiPicEMF;
        private ToolStripMenuItem tsmiPicGIF;
        private ToolStripMenuItem tsmiPicJPG;
        private ToolStripMenuItem tsmiPicPNG;
        private ToolStripMenuItem tsmiPicTIF;
        private ToolStripMenuItem tsmiPicWMF;
        private ContextMenuStrip contextMenuStrip1;
        private FolderBrowserDialog fgdlgBrowser;
        private ToolTip toolTip1;
        private ucPanelBuffer pnlCParameter;
        private ucPanelBuffer pnlCDirectory;
        private ucBufferLabel lblPdfMergeTxt;
        public RadioButton rbtnMergeY;
        private RadioButton rbtnMergeN;
        private ucPanelBuffer pnlImgPdf;
        private ucBufferLabel lblPSgetimg;
        private ucBufferLabel lblPScompress;
        private ucPanelBuffer pnlPdfword;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem tsmitemTutorial;
        private ToolStripMenuItem tsmitemLanguage;
        private ToolStripMenuItem tsmitemUpdate;
        private ToolStripMenuItem tsmitemFeedback;
        private ToolStripMenuItem tsmitemAbout;
        private ToolStripMenuItem tsmitemLanEN;
        private ToolStripMenuItem tsmitemLanCN;
        private ToolStripMenuItem tsmitemLanTW;
        private ToolStripMenuItem tsmitemLanJA;
        private ToolStripMenuItem tsmiAddWater;
        private ToolStripMenuItem tsmiConvertTo;
        private ToolStripMenuItem tsmiConvertExcel;
        private ToolStripMenuItem tsmiConvertPic;
        private ToolStripMenuItem tsmiConvertHtml;
        private ToolStripMenuItem tsmiConvertPpt;
        private ToolStripMenuItem tsmiConvertTxt;
        private ucBufferTableLayoutPane TLayoutPanel;
        private ToolStripMenuItem tsmiConvertWord;
        private ucBufferLabel lblAddFile_2;
        private ucBufferLabel lblAddFolder_2;
        private ToolTip tlTipPage;
        private ucPanelBuffer pnlAddFolder;
        public ucBufferLabel lblpnlAddFolder;
        public ucBufferPicture picpnlAddFolder;
        private ucPanelBuffer pnlAddFile;
        public ucBufferLabel lblpnlAddFile;
        public ucBufferPicture picpnlAddFile;
        public ucBufferPicture picClearList;
        public ucBufferLabel lblClearListTxt;
        private ucPanelBuffer pnlClearList;
        private ucPanelBuffer ucPanelBuffer1;
        private ucAnimation_StartConvert ucAnimation_StartConvert1;
        private ucPicNavigationBar ucpnbEbook;
        private ucPicNavigationBar ucpnbPdf;
        private ucPicNavigationBar ucpnbPicOther;
        private ucPicNavigationBar ucpnbPdfps;
        private ucBufferLabel uctlStartconvert_01;
        private ucBufferLabel uctlStartconvert_02;
        private ucPanelBuffer pnlFilllbl;
        private Label lblFormat;
        private Panel pnlFormat;
        public RadioButton rbtnDocx;
        public RadioButton rbtnDoc;
        private ucLabelBimg lblPDFEditor;
        private ucLabelBimg lblOCR;
        private ucPicNavigationBar ucpnbCaj;
        private ucPanelBuffer pnlCAJ;
        private ucBufferLabel lblCword;
        private ucBufferLabel lblCfanyi;
        private ucBufferLabel lblCocr;
        private ucPanelBuffer ucPanelBuffer2;
        public ucPanelBuffer pltext;
        private ucTextBoxBorder uctblPage;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Order matters here: UIStandard runs before InitializeComponent because the font units
        /// chosen later depend on it, and every control access comes after InitializeComponent. The
        /// language switch then sets marks and images, and the XML overrides run after it so they
        /// replace designer values for languages other than zh-cn.
        /// </summary>
        public frmMainInfo()
        {
            bUIStandard = UIStandard();
            InitializeComponent();

            // UserPaint, AllPaintingInWmPaint and OptimizedDoubleBuffer together paint into an
            // off-screen buffer and skip the separate background erase, which cuts flicker;
            // ResizeRedraw repaints the whole client area on every resize instead of only the
            // newly exposed part.
            this.SetStyle(ControlStyles.UserPaint
               | ControlStyles.ResizeRedraw
               | ControlStyles.Selectable
               | ControlStyles.SupportsTransparentBackColor
               | ControlStyles.AllPaintingInWmPaint
               | ControlStyles.OptimizedDoubleBuffer, true);
            syncContext = SynchronizationContext.Current;
            // Turns off the WinForms check that throws InvalidOperationException when a control is
            // touched from a thread other than the one that created it.
            CheckForIllegalCrossThreadCalls = false;

            picpnlAddFile.Image = Image.FromFile(spathicon + "addfiles01.png");
            picpnlAddFolder.Image = Image.FromFile(spathicon + "addfolder01.png");
            lblAddFile_2.Image = Image.FromFile(spathicon + "icon-wenjian.png");
            lblAddFolder_2.Image = Image.FromFile(spathicon + "icon-wenjianjia.png");

            // Resets all four language items to the plain marker first, so that only the one the
            // switch picks shows the blue marker afterwards.
            tsmitemLanCN.Image = global::PDFConvert.WinForm.Properties.Resources.icon_spot;
            tsmitemLanEN.Image = global::PDFConvert.WinForm.Properties.Resources.icon_spot;
            tsmitemLanJA.Image = global::PDFConvert.WinForm.Properties.Resources.icon_spot;
            tsmitemLanTW.Image = global::PDFConvert.WinForm.Properties.Resources.icon_spot;

            // The comparison is exact and case-sensitive: "zh-CN" or "fr" falls to default, which
            // marks the simplified Chinese item and loads the zh-CN guide image, yet still enters
            // the XML override block below with that language's folder.
            switch (iniLanguage)
            {
                case "zh-cn":
                    tsmitemLanCN.Image = global::PDFConvert.WinForm.Properties.Resources.icon_spot_blue;
                    tsmitemLanCN.Font = new Font("Microsoft YaHei", 9F, FontStyle.Bold, bUIStandard == true ? GraphicsUnit.Point : GraphicsUnit.Pixel, ((byte)(134)));
                    ImgGuide = Image.FromFile(spathicon + "frmMaininfo/bg_convertstep_zh-CN.png");
                    break;
                case "en":
                    tsmitemLanEN.Image = global::PDFConvert.WinForm.Properties.Resources.icon_spot_blue;
                    // Unlike the other branches, this font always uses GraphicsUnit.Point,
                    // whatever bUIStandard holds.
                    tsmitemLanEN.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));

                    ImgGuide = Image.FromFile(spathicon + "frmMaininfo/bg_convertstep_en.png");
                    // The en and ja branches hide the three contact labels and the link; zh-cn,
                    // zh-tw and default leave them visible.
                    lblCqq.Visible = lblCtel.Visible = lblCtel400.Visible = false;
                    llblCqq.Visible = false;
                    break;
                case "ja":
                    tsmitemLanJA.Image = global::PDFConvert.WinForm.Properties.Resources.icon_spot_blue;
                    tsmitemLanJA.Font = new Font("MS Mincho", 9F, FontStyle.Bold, bUIStandard == true ? GraphicsUnit.Point : GraphicsUnit.Pixel, ((byte)(128)));
                    ImgGuide = Image.FromFile(spathicon + "frmMaininfo/bg_convertstep_Ja.png");
                    lblCqq.Visible = lblCtel.Visible = lblCtel400.Visible = false;
                    llblCqq.Visible = false;
                    strSpace = "   ";
                    break;
                case "zh-tw":
                    tsmitemLanTW.Image = global::PDFConvert.WinForm.Properties.Resources.icon_spot_blue;
                    tsmitemLanTW.Font = new Font("Microsoft YaHei", 9F, FontStyle.Bold, bUIStandard == true ? GraphicsUnit.Point : GraphicsUnit.Pixel, ((byte)(134)));
                    ImgGuide = Image.FromFile(spathicon + "frmMaininfo/bg_convertstep_zh-TW.png");
                    break;
                default:
                    tsmitemLanCN.Image = global::PDFConvert.WinForm.Properties.Resources.icon_spot_blue;
                    tsmitemLanCN.Font = new Font("Microsoft YaHei", 9F, FontStyle.Bold, bUIStandard == true ? GraphicsUnit.Point : GraphicsUnit.Pixel, ((byte)(134)));
                    ImgGuide = Image.FromFile(spathicon + "frmMaininfo/bg_convertstep_zh-CN.png");
                    break;
            }
            // Moves the animation control to the top of the z-order, so sibling controls that
            // overlap it do not cover it.
            ucAnimation_StartConvert1.BringToFront();

            ucAnimation_StartConvert1.filePath = spathicon + "frmMaininfo/AnimationCircular/zhuanhuan";
            ucAnimation_StartConvert1.Visible = true;

            // Text comes from GetINI.Language_Load, keyed by the language, this form's Name and
            // the "control.Text" string.
            uctlStartconvert_01.Text = GetINI.Language_Load(iniLanguage, base.Name, "uctlStartconvert_01.Text");
            uctlStartconvert_02.BackgroundImage = Image.FromFile(spathicon + "frmMaininfo/icon_startconvert01.png");
            uctlStartconvert_02.Image = Image.FromFile(spathicon + "frmMaininfo/icon_startconvert01_add.png");
            uctlStartconvert_02.ForeColor = Color.FromArgb(255, 255, 255);
            uctlStartconvert_02.Text = GetINI.Language_Load(iniLanguage, base.Name, "uctlStartconvert_02.Text");

            //加载控件的中英文名显示
            xmlHandle xmlHandle = new xmlHandle(iniLanguage, Application.StartupPath + "\\" + iniLanguage + "\\");

            // For zh-cn the designer layout and the field defaults stay as they are; every other
            // value, unknown ones included, runs the overrides below.
            if (iniLanguage != "zh-cn")
            {
                //加载按钮属性
                Button btnPanl = new Button();
                // A throwaway Button that carries the animation control's name; after
                // comPropertyButton fills it, its Location, Size and Font are copied onto the real
                // control.
                btnPanl.Name = "ucAnimation_StartConvert1";
                xmlHandle.comPropertyButton(base.Name, btnPanl);
                ucAnimation_StartConvert1.Location = btnPanl.Location;
                ucAnimation_StartConvert1.Size = btnPanl.Size;
                ucAnimation_StartConvert1.Font = btnPanl.Font;

                //加载Label属性
                xmlHandle.comPropertyLabel(base.Name, lblpnlAddFile);
                xmlHandle.comPropertyLabel(base.Name, lblpnlAddFolder);
                xmlHandle.comPropertyLabel(base.Name, lblClearListTxt);
                xmlHandle.comPropertyLabel(base.Name, lblAddFile_2);
                xmlHandle.comPropertyLabel(base.Name, lblAddFolder_2);
                xmlHandle.comPropertyLabel(base.Name, uctlStartconvert_01);
                xmlHandle.comPropertyLabel(base.Name, uctlStartconvert_02);
                xmlHandle.comPropertyLabel(base.Name, lblPDFEditor);
                xmlHandle.comPropertyLabel(base.Name, lblOCR);
                xmlHandle.comPropertyLabel(base.Name, lblDirectory);
                xmlHandle.comPropertyLabel(base.Name, lblFormat);
                xmlHandle.comPropertyLabel(base.Name, lblPdfMergeTxt);
                //加载ucPicNavigationBar属性
                ucPicNavigationBar[] ucPnb = new ucPicNavigationBar[] { ucpnbPdf, ucpnbPicOther, ucpnbPdfps, ucpnbEbook, ucpnbCaj };
                xmlHandle.comPropertyucPicNavigationBar(base.Name, ucPnb);


                //加载TMenu属性
                ucBufferLabel[] tMenus = new ucBufferLabel[] { lblPword, lblEepub, lblEmobi, lblEpdf, lblPexcel, lblPppt, lblPhtml, lblPtxt, lblPimg, lblOimg, lblOword, lblOexcel, lblOppt,
                   lblPSsplit, lblPSmerge, lblPSdecode,lblPScompress,lblPSgetimg, lblCword, lblEword, lblEtxt, lblCfanyi, lblCocr};
                // Every menu label from the five navigation panels goes in one call, so a label
                // added to a panel must also be added to this array to get translated properties.
                xmlHandle.comPropertyTmenu(base.Name, tMenus);
                //加载ListView属性
                xmlHandle.comPropertyListView(base.Name, lviewFile);

                //加载RadioButton
                xmlHandle.comPropertyRadioButton(base.Name, rbtnDirectoryO);
                xmlHandle.comPropertyRadioButton(base.Name, rbtnDirectoryN);
                //加载TextBox
                xmlHandle.comPropertyTextBox(base.Name, tbFolder);
                //加载软件联系信息11/26英文版更改
                xmlHandle.comPropertyCLinkLabel(base.Name, llblCwebsite);
                xmlHandle.comPropertyCLinkLabel(base.Name, llblCqq);
                xmlHandle.comPropertyCLabel(base.Name, lblCqq);
                xmlHandle.comPropertyCLabel(base.Name, lblCtel);
                xmlHandle.comPropertyCLabel(base.Name, lblCwebsite);
                xmlHandle.comPropertyCLabelR(base.Name, lblCtel400);
                xmlHandle.comPropertyMenuStrip(base.Name, contextMenuStrip1);
                xmlHandle.comPropertyMenuStrip(base.Name, contextMenuStrip2);
                xmlHandle.comPropertyPanel(base.Name, pnlFormat);
                xmlHandle.comPropertyRadioButton(base.Name, rbtnDoc);
                xmlHandle.comPropertyRadioButton(base.Name, rbtnDocx);
                xmlHandle.comPropertyRadioButton(base.Name, rbtnMergeY);
                xmlHandle.comPropertyRadioButton(base.Name, rbtnMergeN);
                //btn 菜单功能切换处

                # region btn 
                xmlHandle.GetWidthHeight(base.Name, "uctlSoftReg", out wReg, out hReg);
                xmlHandle.GetWidthHeight(base.Name, "uctlSoftBuy", out wBuy, out hBuy);
                xmlHandle.GetWidthHeight(base.Name, "uctlSoftMenu", out wMenu, out hMenu);
                #endregion
            }

            GetOSVersion();

            // Runs for every language after the XML overrides, so these texts and visibility flags
            // win over anything loaded above for lblPDFEditor, lblOCR, ucpnbCaj, llblCqq,
            // lblCtel400 and llblCwebsite; the visibility that the en and ja branches set on the
            // contact labels is left unchanged.
            lblPDFEditor.Visible = false;
            ucpnbCaj.Visible = true;
            lblOCR.Visible = false;
            llblCqq.Text = "12345678";
            lblCtel400.Text = "";
            llblCwebsite.Text = "www.converter.example";
        }
        # endregion
    }
}
