using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PDFConvert.bllBase;
using PDFConvert.WinForm;
using PDFConvert.WinForm.Ucontrol;
using Xunit;

namespace PDFConvert.Tests
{
  /// <summary>The window, the list and the menus, driven through the main window's own handlers.</summary>
  public class UiTests
  {
    static string Pdf(string test, int pages = 1)
    {
      return Make.Pdf(Path.Combine(Make.Folder(test), "in.pdf"), Enumerable.Range(1, pages).Select(i => "Page" + i).ToArray());
    }

    [Fact]
    public void StartOpensTheWindowInTheConfiguredLanguageAndStartsTheWorkers()
    {
      // These tests expect English; they fail if the configured language is anything else.
      Assert.Equal("en", Program.iniLanguage);
      Assert.Equal("PDF to Word", App.Ui(() => App.Field<Control>(App.Main, "lblPword").Text.Trim()));
      // Every worker thread must already be running once the window is up.
      Assert.All(App.Field<Thread[]>(App.Main, "thread"), t => Assert.True(t.IsAlive));
      // Each language's folder in the build output holds the window's layout and its texts.
      foreach (string lan in new[] { "zh-cn", "zh-tw", "ja", "en" })
      {
        // Each language's folder lies under App.Dir, as in App.Dir + "ja/".
        new xmlHandle(lan, App.Dir + lan + "/");
        Assert.NotEmpty(GetINI.Language_Load(lan, "frmMainInfo", "lblPword"));
      }
    }

    [Fact]
    public void FileFromTheContextMenuStandsInTheList()
    {
      App.Clear();
      App.Choose("lblPword");
      string pdf = Pdf("Argument");
      // The value must end with the PDF's full path after the fixed prefix for addNewFile to pick
      // it up.
      App.Ui(() => new ini_config("config.ini").write_ini("win_RigthMenuParams", "AlreadyRun" + "www.converter.example" + pdf, "App"));
      App.Call("addNewFile");
      Assert.Equal(new[] { pdf }, App.Rows.Select(r => r.FileFullPath));
    }

    [Fact]
    public void TitleBarButtonsMaximiseMinimiseAndOpenTheMenu()
    {
      // Clicks at a distance from the window's right edge, at y=10 in the title bar: at(70) is
      // maximise, at(110) minimise.
      Func<int, MouseEventArgs> at = x => new MouseEventArgs(MouseButtons.Left, 1, App.Ui(() => App.Main.Width) - x, 10, 0);
      ContextMenuStrip strip = App.Field<ContextMenuStrip>(App.Main, "contextMenuStrip2");
      bool opened = false;
      strip.Opened += (s, e) => opened = true;
      // The window is painted before pMenu is read, as the click is aimed at that point.
      App.Ui(() => App.Main.Refresh());
      System.Drawing.PointF menu = App.Field<System.Drawing.PointF>(App.Main, "pMenu");
      App.Call("frmMainInfo_MouseDown", App.Main, new MouseEventArgs(MouseButtons.Left, 1, (int)menu.X + 2, (int)menu.Y + 2, 0));
      App.Wait(() => opened, 5);
      App.Ui(() => strip.Close());
      // Maximised by the window manager (under Mono the form goes on reading Normal, so it is judged by its size).
      App.Call("frmMainInfo_MouseDown", App.Main, at(70));
      App.Wait(() => App.Ui(() => App.Main.Width) == Screen.PrimaryScreen.Bounds.Width, 10);
      App.Call("frmMainInfo_MouseDown", App.Main, at(110));
      App.Wait(() => App.Ui(() => App.Main.WindowState) == FormWindowState.Minimized, 10);
      // Set back to Normal so later tests find the window restored.
      App.Ui(() => App.Main.WindowState = FormWindowState.Normal);
    }

    [Fact]
    public void AddingChecksTheTypeAndRefusesDuplicates()
    {
      App.Clear();
      App.Choose("lblPexcel");
      string pdf = Pdf("adding");
      string png = Make.Image(Path.Combine(Path.GetDirectoryName(pdf), "a.png"), System.Drawing.Imaging.ImageFormat.Png);
      // A PNG is refused with a message naming the accepted types, PDF and PowerPoint among them.
      Assert.Contains(App.Seen(() => App.Add(png)), s => s.Contains("PDF (*.pdf)") && s.Contains("PowerPoint (*.ppt;*.pptx)"));
      // Adding the folder takes only its PDF and skips the PNG, so one row.
      App.Add(Path.GetDirectoryName(pdf));
      Assert.Single(App.Rows);
      // Adding the same PDF again shows a message and still leaves one row.
      Assert.NotEmpty(App.Seen(() => App.Add(pdf)));
      Assert.Single(App.Rows);
    }

    [Fact]
    public void PageCountFillsInForEachType()
    {
      string dir = Make.Folder("pages");
      App.Clear();
      App.Choose("lblPtxt");
      // The counts are read on a thread of their own and written into the list on the UI thread, which Mono needs.
      Control.CheckForIllegalCrossThreadCalls = true;
      try
      {
        App.Add(Make.Pdf(Path.Combine(dir, "a.pdf"), "1", "2", "3"), Make.Docx(Path.Combine(dir, "b.docx"), "x"), Make.Xlsx(Path.Combine(dir, "c.xlsx"), "y"));
        // A page-count cell is filled once it holds a digit; waited for up to 60 seconds.
        App.Wait(() => App.Ui(() => App.Main.lviewFile.Items.Cast<ListViewItem>().All(i => i.SubItems[2].Text.Any(char.IsDigit))), 60);
      }
      finally
      {
        // Set back in finally, as the setting is static and would reach every later test.
        Control.CheckForIllegalCrossThreadCalls = false;
      }
      // The three-page PDF gives 3; the one-paragraph docx and one-cell xlsx give 1 each, in the
      // order added.
      Assert.Equal(new[] { "3", "1", "1" }, App.Ui(() => App.Main.lviewFile.Items.Cast<ListViewItem>().Select(i => new string(i.SubItems[2].Text.Where(char.IsDigit).ToArray())).ToArray()));
    }

    [Fact]
    public void PageRangeTypedInTheListIsConverted()
    {
      App.Clear();
      App.Choose("lblPtxt");
      App.Add(Pdf("range", 5));
      // Spaces are dropped and the range sorted and merged: "2 - 3 ,1" shows as "1-3".
      App.Range("2 - 3 ,1");
      Assert.Equal("1-3", App.Ui(() => App.Main.lviewFile.Items[0].SubItems[3].Text));
      string text = File.ReadAllText(App.Start().Single().FileFullConvertPath);
      Assert.Contains("Page3", text);
      Assert.DoesNotContain("Page4", text);
    }

    [Fact]
    public void WorkersGoOnAfterAQueuedFileIsLockedOrGone()
    {
      string dir = Make.Folder("unreadable");
      // One locked file per worker keeps every worker at its "cannot open" message, while the last file goes away.
      FileStream[] locks = App.Field<Thread[]>(App.Main, "thread").Select((t, i) => File.Open(Make.Pdf(Path.Combine(dir, "locked" + i + ".pdf"), "Locked"), FileMode.Open, FileAccess.Read, FileShare.None)).ToArray();
      string gone = Make.Pdf(Path.Combine(dir, "gone.pdf"), "Gone");
      App.Clear();
      App.Choose("lblPtxt");
      App.Add(locks.Select(l => l.Name).Concat(new[] { gone }).ToArray());
      // Answering the first dialog deletes gone.pdf, so by its turn the file no longer exists.
      App.Answer = f => { File.Delete(gone); return false; };
      List<string> seen = App.Seen(() => App.Call("uctlStartconvert_02_Click", null, EventArgs.Empty), "no longer exists");
      App.Answer = f => false;
      Assert.Contains(seen, s => s.Contains("It may be in use"));
      // The gone file's row drops out, leaving one row per locked file.
      App.Wait(() => App.Rows.Length == locks.Length, 10);
      // With the locks released, Start must convert every remaining row.
      Array.ForEach(locks, l => l.Dispose());
      Assert.All(App.Start(), r => Assert.Equal(StatusType.Done, r.Status));
    }

    [Fact]
    public void RowCellsOpenAndDeleteAndClearAsksFirst()
    {
      // xdg-open is replaced, so opening a file, folder or page only writes a line to the log.
      string log = Browser("opened");
      App.Convert("lblPtxt", Pdf("rowcells"));
      ListViewItem row = App.Ui(() => App.Main.lviewFile.Items[0]);
      Func<int, MouseEventArgs> cell = i => App.Ui(() => { var b = row.SubItems[i].Bounds; return new MouseEventArgs(MouseButtons.Left, 1, b.X + 2, b.Y + 2, 0); });
      // Column 5 opens the output file, column 6 its folder, column 7 deletes the row.
      App.Call("lviewFile_MouseClick", App.Main.lviewFile, cell(5));
      // The folder is opened only once the file's opener has written its line, so the order is known.
      App.Wait(() => File.Exists(log) && File.ReadAllLines(log).Length == 1, 20);
      App.Call("lviewFile_MouseClick", App.Main.lviewFile, cell(6));
      App.Wait(() => File.ReadAllLines(log).Length == 2, 20);
      Assert.EndsWith("in.txt", File.ReadAllLines(log)[0]);
      App.Call("lviewFile_MouseClick", App.Main.lviewFile, cell(7));
      Assert.Empty(App.Rows);
      App.Add(Pdf("rowcells2"));
      // Cancelling the prompt must keep the list; App.Clear then empties it.
      App.Answer = f => { f.DialogResult = DialogResult.Cancel; return true; };
      App.Call("ClearList_Click", null, EventArgs.Empty);
      Assert.Single(App.Rows);
      App.Clear();
      Assert.Empty(App.Rows);
    }

    [Fact]
    public void ConvertToRunsTheRowToTheOtherTarget()
    {
      App.Clear();
      App.Choose("lblPword");
      string pdf = Pdf("convertto");
      App.Add(pdf, Make.Pdf(Path.Combine(Path.GetDirectoryName(pdf), "other.pdf"), "Other"));
      // Only the selected first row is converted through the menu item.
      App.Ui(() => App.Main.lviewFile.Items[0].Selected = true);
      App.Call("tsmiItem_Click", App.Field<ToolStripItem>(App.Main, "tsmiConvertTxt"), EventArgs.Empty);
      App.Wait(() => App.Rows[0].Status == StatusType.Done, 60);
      Assert.EndsWith(".txt", App.Rows[0].FileFullConvertPath);
      // The other row, still Ready, is converted by Start to the chosen function's target.
      Assert.True(App.Ui(() => App.Field<Control>(App.Main, "uctlStartconvert_02").Enabled));
      App.Call("uctlStartconvert_02_Click", null, EventArgs.Empty);
      App.Wait(() => App.Rows[1].Status == StatusType.Done, 60);
      Assert.EndsWith(".docx", App.Rows[1].FileFullConvertPath);
    }

    [Fact]
    public void WatermarkTextIsStampedOnTheWrittenPdf()
    {
      App.Answer = f =>
      {
        if (!(f is frmWatermark))
          return false;
        App.Field<TextBox>(f, "tbPageSelect1").Text = "Draft42";
        typeof(frmWatermark).GetMethod("lblConfirm_MouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(f, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
        return true;
      };
      App.Call("tsmiItem_Click", App.Field<ToolStripItem>(App.Main, "tsmiAddWater"), EventArgs.Empty);
      App.Answer = f => false;
      string dir = Make.Folder("watermark");
      ItemInfomation excel = App.Convert("lblOexcel", Make.Xlsx(Path.Combine(dir, "in.xlsx"), "Sheet text")).Single();
      ItemInfomation word = App.Convert("lblOword", Make.Docx(Path.Combine(dir, "doc.docx"), "Word text")).Single();
      // The stamp text is static, so it is cleared here to keep later conversions unstamped.
      PDFConvert.bllConvert.Fconstant.g_WaterSettings.textStamp = "";
      Assert.All(new[] { excel, word }, row => Assert.Contains("Draft42", string.Join(" ", Make.PdfText(row.FileFullConvertPath))));
    }
      [Fact]
    public void PasswordDialogOpensTheFileAndRefusesAWrongPasswordOrCancel()
    {
      string pdf = Pdf("password");
      using (PdfSharp.Pdf.PdfDocument doc = PdfSharp.Pdf.IO.PdfReader.Open(pdf, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Modify))
      {
        doc.SecuritySettings.UserPassword = "secret";
        doc.Save(pdf);
      }
      Func<string, List<string>> convert = typed =>
      {
        App.Clear();
        App.Choose("lblPtxt");
        App.Add(pdf);
        App.Answer = f =>
        {
          // With typed null the dialog is left unfilled, and MSG_05 is expected as for a cancel.
          if (!(f is frmPasswordDlg) || typed == null)
            return false;
          App.Field<TextBox>(f, "txtPassword").Text = typed;
          typeof(frmPasswordDlg).GetMethod("lblConfirm_MouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(f, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
          return true;
        };
        // A wrong password leaves the row converting (the program's own flow), so only the message is waited for.
        List<string> seen = typed == "wrong" ? App.Seen(() => App.Call("uctlStartconvert_02_Click", null, EventArgs.Empty), GetINI.Language_Load("en", "Convert.cs", "MSG_04")) : App.Seen(() => App.Start());
        App.Answer = f => false;
        return seen;
      };
      // After the wrong password the row is left converting, so it is deleted through its column 7
      // before the cancel run.
      convert("secret");
      Assert.Contains("Page1", File.ReadAllText(App.Rows.Single().FileFullConvertPath));
      Assert.Contains(convert("wrong"), s => s.Contains(GetINI.Language_Load("en", "Convert.cs", "MSG_04")));
      App.Call("lviewFile_MouseClick", App.Main.lviewFile, App.Ui(() => { var b = App.Main.lviewFile.Items[0].SubItems[7].Bounds; return new MouseEventArgs(MouseButtons.Left, 1, b.X + 2, b.Y + 2, 0); }));
      Assert.Contains(convert(null), s => s.Contains(GetINI.Language_Load("en", "Convert.cs", "MSG_05")));
      Assert.Empty(App.Rows);
    }

    [Fact]
    public void TrialShowsTheMergeLimitAndTheRegistrationTip()
    {
      string dir = Make.Folder("trial");
      List<string> seen = App.Seen(() => App.Convert("lblPSmerge", Make.Pdf(Path.Combine(dir, "a.pdf"), "A"), Make.Pdf(Path.Combine(dir, "b.pdf"), "B"), Make.Pdf(Path.Combine(dir, "c.pdf"), "C")));
      Assert.Contains(seen, s => s.StartsWith("frmRegMerge"));
      // frmRegTips can open after the merge, so the shared list is polled under its lock.
      App.Wait(() => { lock (App.Shown) return App.Shown.Any(s => s.StartsWith("frmRegTips")); }, 30);
      Assert.False(new reg().Is_Reg());
    }

    [Fact]
    public void RegisterRefusesAWrongCodeAndOpensTheBuyPage()
    {
      string log = Browser("register");
      bool typed = false;
      App.Answer = f =>
      {
        if (!(f is frmRegDlg) || typed)
          return false;
        typed = true;
        // The dialog must show the same machine code the program holds.
        Assert.Contains(Program.httpMachineCode, f.Controls.Find("txtMachineCode", true).Select(c => c.Text));
        App.Field<TextBox>(f, "txtRegCode").Text = "12345-67890";
        typeof(frmRegDlg).GetMethod("registerCodeEnter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(f, null);
        return true;
      };
      App.Ui(() => App.Main.Refresh());
      System.Drawing.PointF reg = App.Field<System.Drawing.PointF>(App.Main, "pReg");
      List<string> seen = App.Seen(() => App.Call("frmMainInfo_MouseDown", App.Main, new MouseEventArgs(MouseButtons.Left, 1, (int)reg.X + 2, (int)reg.Y + 2, 0)));
      App.Answer = f => false;
      Assert.True(typed);
      Assert.Contains(seen, s => s.StartsWith("FrmPay"));
      Assert.Contains(seen, s => s.StartsWith("MessageBoxForm"));
      App.Wait(() => File.Exists(log), 20);
      // The buy page is opened through xdg-open, so its address ends up in the log.
      Assert.Contains("nbuy", File.ReadAllText(log));
      Assert.False(new reg().Is_Reg());
    }

    [Fact]
    public void MenuOpensPagesFeedbackAndUpdateCheck()
    {
      string log = Browser("menu");
      ContextMenuStrip menu = App.Field<ContextMenuStrip>(App.Main, "contextMenuStrip2");
      Func<string, List<string>> click = item => App.Seen(() => App.Call("tsmitemMenu_Click", menu, new ToolStripItemClickedEventArgs(App.Field<ToolStripItem>(App.Main, item))));
      App.Answer = f =>
      {
        if (!(f is frmEmail))
          return false;
        f.Controls.OfType<TextBox>().Single().Text = "Hello there";
        typeof(frmEmail).GetMethod("lblConfirm_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
        return true;
      };
      Assert.Contains(click("tsmitemFeedback"), s => s.StartsWith("frmEmail"));
      App.Answer = f => false;
      Assert.Contains(click("tsmitemUpdate"), s => s.StartsWith("frmCheckUpdate"));
      click("tsmitemAbout");
      click("tsmitemTutorial");
      // Three lines are expected, from feedback, about and tutorial; the update check adds none.
      App.Wait(() => File.Exists(log) && File.ReadAllLines(log).Length == 3, 20);
      Assert.Contains(File.ReadAllLines(log), l => l.StartsWith("mailto:") && l.Contains("Hello%20there"));
    }

    /// <summary>
    /// Read once, before any test changes it, so each Browser call puts only its own folder in
    /// front.
    /// </summary>
    static readonly string SystemPath = Environment.GetEnvironmentVariable("PATH");

    /// <summary>Puts in front of the desktop's xdg-open a script that writes down each page, file or folder it is given.</summary>
    static string Browser(string test)
    {
      string dir = Make.Folder(test);
      string script = Path.Combine(dir, "xdg-open");
      // Appends only $1, so each call to the script writes one line.
      File.WriteAllText(script, "#!/bin/sh\necho \"$1\" >> " + dir + "/log\n");
      Make.Run("chmod", "+x " + script);
      // Replaces PATH for the whole process, so this script is found before the system's xdg-open.
      Environment.SetEnvironmentVariable("PATH", dir + ":" + SystemPath);
      return Path.Combine(dir, "log");
    }
  }
}
