using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PDFConvert.Tests
{
  /// <summary>
  /// Closing the window, changing the language and a first start: what ends the process runs in a program of its
  /// own, from a folder of links to the test output with a config.ini of its own; the test then reads what that program wrote.
  /// </summary>
  public class ExitTests
  {
    /// <summary>The child's entry: starts the program and does one of the steps below, which end the process.</summary>
    static int Main(string[] args)
    {
      typeof(ExitTests).GetMethod(args[0], System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, null);
      return 0;
    }

    static string Child(string step)
    {
      string dir = Make.Folder("child-" + step);
      Make.Run("cp", "-rs \"" + App.Dir + ".\" \"" + dir + "\"");
      File.Delete(Path.Combine(dir, "config.ini"));
      ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + dir + "/PDFConvert.Tests.exe\" " + step) { UseShellExecute = false };
      start.EnvironmentVariables["PDFCONVERT_CHILD"] = dir;
      using (Process p = Process.Start(start))
        Assert.True(p.WaitForExit(120000));
      return File.ReadAllText(Path.Combine(dir, "config.ini"));
    }

    static void ChooseAndClose()
    {
      App.Choose("lblOimg");
      App.Field<FolderBrowserDialog>(App.Main, "fgdlgBrowser").SelectedPath = Path.GetTempPath().TrimEnd('/');
      App.Answer = f => { f.DialogResult = DialogResult.OK; return true; };
      App.Call("rbtnDirectoryN_MouseClick", App.Main, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
      App.Call("rbtnDoc_Click", App.Main, EventArgs.Empty);
      App.Call("rbtnMergeY_Click", App.Main, EventArgs.Empty);
      App.Call("frmMainInfo_MouseDown", App.Main, new MouseEventArgs(MouseButtons.Left, 1, App.Main.Width - 30, 10, 0));
    }

    static void ChooseJapanese()
    {
      ContextMenuStrip menu = App.Field<ContextMenuStrip>(App.Main, "contextMenuStrip2");
      App.Call("tsmitemMenu_Click", menu, new ToolStripItemClickedEventArgs(App.Field<ToolStripItem>(App.Main, "tsmitemLanJA")));
    }

    /// <summary>A first start (no RunCount) on a machine where neither the system nor Internet Explorer opens the welcome page.</summary>
    static void StartFirstWithoutBrowser()
    {
      Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
      File.Delete("iexplore.exe");
      Application.Idle += (s, e) => { if (Application.OpenForms.OfType<PDFConvert.WinForm.frmMainInfo>().Any(f => (bool)typeof(PDFConvert.WinForm.frmMainInfo).GetField("loadComplete", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f))) Environment.Exit(0); };
      typeof(PDFConvert.WinForm.Program).GetMethod("Main", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, new object[] { new string[0] });
    }

    [Fact]
    public void FirstStartGoesOnWhenNoBrowserOpensTheWelcomePage()
    {
      Assert.Contains("RunCount=1", Child("StartFirstWithoutBrowser"));
    }

    [Fact]
    public void CloseWritesTheChosenSettings()
    {
      string ini = Child("ChooseAndClose");
      Assert.Contains("TargetDir=" + Path.GetTempPath().TrimEnd('/'), ini);
      Assert.Contains("OutputDirType=0", ini);
      Assert.Contains("wordFormat=1", ini);
      Assert.Contains("isMerger=1", ini);
    }

    [Fact]
    public void LanguageMenuWritesTheLanguageAndStartsAgain()
    {
      Assert.Contains("language=ja", Child("ChooseJapanese"));
      // The program started again is the one whose environment carries this child's mark.
      string mark = "PDFCONVERT_CHILD=" + Path.Combine(Path.GetTempPath(), "pdfconvert-tests", "child-ChooseJapanese");
      Process again = null;
      App.Wait(() => (again = Process.GetProcesses().FirstOrDefault(p => { try { return File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains("PDFConvert.exe") && File.ReadAllText("/proc/" + p.Id + "/environ").Contains(mark); } catch { return false; } })) != null, 30);
      again.Kill();
    }
  }
}
