/*
 * Starts the converter. Main settles the interface language and main title into static fields that
 * forms read, then passes control to RunForm. RunForm uses a mutex named after the process so that
 * only one copy shows a window. A later launch either shows a notice or, when started with
 * arguments, forwards a string to the running window through WM_COPYDATA. On a first run without
 * administrator rights the program starts itself again with elevation. The static fields are
 * filled before any form is created, so forms can read them in their constructors.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;

using PDFConvert.bllBase;
using System.Security.Principal;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;
using System.Management;

namespace PDFConvert.WinForm
{
  public static class Program
  {
    public static string httpVersionCurrent = "3.5.0.1";
    public static string httpVersionNew = string.Empty;
    public static string httpMachineCode = string.Empty;
    public static string UserId = "会员";
    public static string setupName = "pdf2word";
    public static string mainTitle = "北斗PDF转换器"; //供程序窗体刷新用的主标题     
    public static string mainTitleShort = "北斗PDF转换器V8.1"; //从外部设置文件中读取的主标题,不受语言影响     
    public static string progTitle = string.Empty;

    /// <summary>
    /// By the end of Main this is one of en, ja, zh-tw or zh-cn, and the GetINI lookups use it to
    /// pick localized text.
    /// </summary>
    public static string iniLanguage = string.Empty;
    public static string osVersion;
    public static bool appIsReg = false;
    public static bool apprunFirst = false;
    public static bool uiStandard = true;

    /// <summary>
    /// Mirrors the Win32 COPYDATASTRUCT layout. lpData is marshalled as a null-terminated ANSI
    /// string, so the sender counts bytes with the default encoding.
    /// </summary>
    public struct COPYDATASTRUCT
    {
      public IntPtr dwData;
      public int cbData;
      [MarshalAs(UnmanagedType.LPStr)]
      public string lpData;
    }

    [DllImport("User32.dll", EntryPoint = "SendMessage")]
    private static extern int SendMessage(int hWnd, int Msg, int wParam, ref COPYDATASTRUCT lParam);

    [DllImport("User32.dll", EntryPoint = "FindWindow")]
    private static extern int FindWindow(string lpClassName, string lpWindowName);

    const int WM_COPYDATA = 0x4A;

    [STAThread]
    static void Main(string[] args)
    {
      string rmenuStart = "";
      IniFile ini;
      string txtMainTitle;

      // Each launch with arguments appends the first one to the stored win_RigthMenuParams value,
      // joined by a fixed separator, and writes the result back to config.ini.
      if (args.Length != 0)
      {
        //20150523 刷新一下上次的暂存文件
        var _params = ini_config.read_ini("win_RigthMenuParams", "App");
        if (string.IsNullOrEmpty(_params))
          _params = args[0];
        else
          _params = (_params + "www.converter.example" + args[0]);

        ini_config ini_clearCache = new ini_config("config.ini");
        ini_clearCache.write_ini("win_RigthMenuParams", _params, "App"); 

        // Any launch with arguments leaves rmenuStart non-empty. That tells RunForm to forward it
        // to a running instance instead of showing a notice.
        rmenuStart = args[0]; // 由右键菜单启动的
        rmenuStart ="runas";

      }
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);

      iniLanguage = ini_config.read_ini("language", "App").ToLower();
      if (string.IsNullOrEmpty(iniLanguage))
      {
        string _language = string.Empty;
        _language = System.Globalization.CultureInfo.CurrentCulture.Name.ToLower();
        if (string.IsNullOrEmpty(_language) || string.Equals(_language, ""))
        {
          _language = System.Globalization.CultureInfo.InstalledUICulture.Name.ToLower();
        }
        // Example: "en-US" becomes "en-us" and maps to "en", "zh-HK" maps to "zh-tw", and "zh-CN"
        // or any other name falls through to "zh-cn".
        if (_language.Substring(0, 2) == "en")
        {
          _language = "en";
        }
        else if ((_language.Substring(0, 2) == "ja" || _language.Substring(2) == "jp"))
        {
          _language = "ja";
        }
        else if ((_language.Substring(0, 5) == "zh-tw" || _language.Substring(0, 5) == "zh-hk"))
        {
          _language = "zh-tw";
        }
        else if (string.IsNullOrEmpty(_language) || string.Equals(_language, ""))
        {
          _language = "zh-cn";
        }
        else
        {
          _language = "zh-cn";
        }
        iniLanguage = _language.ToLower();
      }
      else
      {
        // The aliases "jp" and "zh-hk" are folded into supported codes, and any other value
        // outside the four codes falls back to "zh-cn".
        if (iniLanguage == "jp")
          iniLanguage = "ja";
        else if (iniLanguage == "zh-hk")
          iniLanguage = "zh-tw";
        if ((iniLanguage != "zh-tw")
                    && (iniLanguage != "ja")
                    && (iniLanguage != "zh-cn")
                    && (iniLanguage != "en"))
        {
          iniLanguage = "zh-cn";
        }

      }

      ini = new IniFile(Application.StartupPath + "\\Set.ini"); //建立INI对象 
      txtMainTitle = string.Empty;
      if (iniLanguage == "zh-cn")
        txtMainTitle = ini.IniReadValue("Install", "MainTitle_ChineseSimplified", "");
      else if (iniLanguage == "en")
        txtMainTitle = ini.IniReadValue("Install", "MainTitle_English", "");
      else if (iniLanguage == "ja")
        txtMainTitle = ini.IniReadValue("Install", "MainTitle_Japanese", "");
      else if (iniLanguage == "zh-tw")
        txtMainTitle = ini.IniReadValue("Install", "MainTitle_ChineseTraditional", "");
      else
        txtMainTitle = "";

      // The title read from Set.ini only picks the branch. If it is present, mainTitle takes
      // mainTitleShort; otherwise it gets a placeholder that frmWatermark shows as its title.
      if (!string.IsNullOrEmpty(txtMainTitle))
      {
        mainTitle = mainTitleShort;
      }
      else
      {
        mainTitle = "没有Set.ini里面的MainTitle对应语言";
      }

      RunForm(rmenuStart);
    }

    #region 启动前的准备工作
    static void RunForm(string inFileName_Mouse)
    {
      bool createdNew;
      string processName = Process.GetCurrentProcess().ProcessName; //窗体程序名称    
      // The mutex is named after the process, so a second copy with the same process name gets
      // createdNew false. This copy holds the mutex until the main form closes.
      System.Threading.Mutex run = new System.Threading.Mutex(true, Process.GetCurrentProcess().ProcessName, out createdNew);//创建一个全局可用的运行互斥体对象  

      if (createdNew)
      {
        #region 检查是否注册
        reg _checkRegister = new reg();
        if (_checkRegister.Is_Reg())
          Program.appIsReg = true;
        else
          Program.appIsReg = false;
        #endregion

        string _runCount = ini_config.read_ini("RunCount", "App");
        if ((string.IsNullOrEmpty(_runCount)) || (_runCount == "0"))
        {
          apprunFirst = true; //首次运行

          WindowsPrincipal pricipal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
          bool hasAdministrativeRight = pricipal.IsInRole(WindowsBuiltInRole.Administrator) ? true : false;
          // Without administrator rights, the executable starts itself again with the runas verb
          // and this copy exits. If that start throws, for example when elevation is declined, it
          // returns without showing a form.
          if (!hasAdministrativeRight) //非管理员身份
          {
            System.Diagnostics.ProcessStartInfo _processinfo = new System.Diagnostics.ProcessStartInfo();
            _processinfo.UseShellExecute = true;
            _processinfo.WorkingDirectory = System.Environment.CurrentDirectory;
            _processinfo.FileName = Application.ExecutablePath;
            _processinfo.Verb = "runas"; //以管理员身份运行
            try
            {
              System.Diagnostics.Process.Start(_processinfo);
            }
            catch
            {
              return;
            }
            Application.Exit();
          }
          else //管理员身份，首次运行,弹窗提示
          {
            Application.Run(new frmMainInfo());
          }
        }
        else
        {
          Application.Run(new frmMainInfo());
        }
        // ReleaseMutex throws when this thread does not own the mutex; the error is ignored as the
        // process ends.
        try { run.ReleaseMutex(); }
        catch { }
      }
      else
      {
        string _MsgTitle = GetINI.Language_Load(Program.iniLanguage, "Program.cs", "MSG_01");
        string _MsgText = GetINI.Language_Load(Program.iniLanguage, "Program.cs", "MSG_02");
        if (string.IsNullOrEmpty(inFileName_Mouse))
          MessageBox.Show(_MsgText, _MsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        else
        {
          try
          {
            // The running instance is found by exact window title, using the lowercased
            // MainInfoText setting. A zero handle means no match, and nothing is sent.
            string windowTitle = ini_config.read_ini("MainInfoText", "App").ToLower();
            int aHandle = FindWindow(null, windowTitle);
            if (aHandle != 0)
            {
              // cbData counts the ANSI bytes plus the terminating null, so "abc" gives 4. dwData
              // carries the fixed value 100.
              int msglen = System.Text.Encoding.Default.GetBytes(inFileName_Mouse).Length;
              COPYDATASTRUCT mydata;
              mydata.dwData = (IntPtr)(100);
              mydata.lpData = inFileName_Mouse;
              mydata.cbData = msglen + 1;
              SendMessage(aHandle, WM_COPYDATA, 0, ref mydata);
            }
          }
          catch
          {

          }
        }
        // Exit code 1 ends this second copy whether or not the message was sent.
        Environment.Exit(1); //第2次启动退出 
      }
    }
    #endregion
  }
}
