using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PDFConvert.WinForm;
using PDFConvert.WinForm.Ucontrol;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PDFConvert.Tests
{
  /// <summary>
  /// The program, started once as Program.Main starts it, on a UI thread of its own. Tests drive the main window
  /// through its own handlers; a watcher answers the dialogs and message boxes it opens and keeps what they said.
  /// </summary>
  static class App
  {
    public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
    public static frmMainInfo Main;
    /// <summary>Dialogs seen, as "type: text".</summary>
    public static readonly List<string> Shown = new List<string>();
    /// <summary>A test's own answer to a dialog; true when it has closed it.</summary>
    public static Func<Form, bool> Answer = f => false;
    const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    static App()
    {
      File.WriteAllText(Path.Combine(Dir, "config.ini"), "[App]\r\nlanguage=en\r\nRunCount=1\r\nOutputDirType=1\r\nwordFormat=2\r\n");
      Thread ui = new Thread(() => typeof(Program).GetMethod("Main", All).Invoke(null, new object[] { new string[0] }));
      ui.SetApartmentState(ApartmentState.STA);
      ui.IsBackground = true;
      ui.Start();
      Wait(() => (Main = Application.OpenForms.OfType<frmMainInfo>().FirstOrDefault()) != null && Field<bool>(Main, "loadComplete"), 120);
      Thread watcher = new Thread(Watch);
      watcher.IsBackground = true;
      watcher.Start();
    }

    static readonly HashSet<Form> Busy = new HashSet<Form>(), Answered = new HashSet<Form>();
    static readonly Dictionary<Form, DateTime> Appeared = new Dictionary<Form, DateTime>();

    static void Watch()
    {
      while (true)
      {
        Thread.Sleep(300);
        Form[] forms;
        try { forms = Application.OpenForms.Cast<Form>().ToArray(); }
        catch { continue; }
        foreach (Form f in forms)
          if (f != Main && f.Visible && f.Modal)
            lock (Busy)
              if ((Appeared.ContainsKey(f) ? Appeared[f] : Appeared[f] = DateTime.Now) < DateTime.Now.AddSeconds(-0.5) && Busy.Add(f))
                try { f.BeginInvoke(new MethodInvoker(() => { try { Close(f); } finally { lock (Busy) Busy.Remove(f); } })); }
                catch { Busy.Remove(f); }
      }
    }

    /// <summary>Keeps what a dialog says, lets the test answer it once, and closes what is still open after that.</summary>
    static void Close(Form f)
    {
      if (!f.Visible)
        return;
      if (Answered.Add(f))
      {
        FieldInfo text = f.GetType().GetField("msgbox_text", All);
        lock (Shown)
          Shown.Add(f.GetType().Name + ": " + (text != null ? text.GetValue(f) : f.Text));
        try
        {
          if (Answer(f))
            return;
        }
        catch (Exception e)
        {
          lock (Shown)
            Shown.Add("answer failed: " + e);
        }
      }
      f.Close();
    }

    public static void Wait(Func<bool> done, int seconds)
    {
      DateTime end = DateTime.Now.AddSeconds(seconds);
      while (!done())
      {
        if (DateTime.Now > end)
          throw new TimeoutException();
        Thread.Sleep(200);
      }
    }

    public static T Field<T>(object owner, string name)
    {
      return (T)owner.GetType().GetField(name, All).GetValue(owner);
    }

    public static void Ui(Action action)
    {
      Main.Invoke(action);
    }

    public static T Ui<T>(Func<T> func)
    {
      return (T)Main.Invoke(func);
    }

    /// <summary>Calls one of the main window's own methods on the UI thread.</summary>
    public static object Call(string method, params object[] args)
    {
      return Ui(() => typeof(frmMainInfo).GetMethod(method, All).Invoke(Main, args));
    }

    /// <summary>What the dialogs said while the action ran and a second after it (or until one of them says what is awaited).</summary>
    public static List<string> Seen(Action action, string awaited = null)
    {
      int from;
      lock (Shown)
        from = Shown.Count;
      action();
      Func<List<string>> since = () => { lock (Shown) return Shown.Skip(from).ToList(); };
      if (awaited == null)
        Thread.Sleep(1000);
      else
        Wait(() => since().Any(s => s.Contains(awaited)), 30);
      return since();
    }

    public static ItemInfomation[] Rows
    {
      get { return Ui(() => Main.lviewFile.Items.Cast<ListViewItem>().Select(i => (ItemInfomation)i.Tag).ToArray()); }
    }

    /// <summary>Empties the list through the clear button, with its confirm dialog answered Yes.</summary>
    public static void Clear()
    {
      Answer = f => { if (f is frmClearListTips) f.DialogResult = DialogResult.OK; return f is frmClearListTips; };
      if (Rows.Length > 0)
        Call("ClearList_Click", null, EventArgs.Empty);
      Answer = f => false;
    }

    /// <summary>Chooses a function in the side menu, as a click on its label does.</summary>
    public static void Choose(string label)
    {
      Call("MenuFunc_Click", Field<Control>(Main, label), EventArgs.Empty);
    }

    /// <summary>Drops files or folders on the list.</summary>
    public static void Add(params string[] paths)
    {
      Call("lviewFile_DragDrop", Main.lviewFile, new DragEventArgs(new DataObject(DataFormats.FileDrop, paths), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
    }

    /// <summary>Types a page range for the first row in its page box and presses Enter, as the row menu's Page Set does.</summary>
    public static void Range(string pages)
    {
      Ui(() => Main.lviewFile.Items[0].Selected = true);
      Call("tsmiItem_Click", Field<ToolStripItem>(Main, "tsmiPageSet"), EventArgs.Empty);
      Control box = Field<Control>(Main, "uctblPage");
      Ui(() => box.Text = pages);
      Call("comboBoxPage_KeyDown", box, new KeyEventArgs(Keys.Enter));
    }

    /// <summary>Presses Start and waits until no row is converting and one has ended (or the list is empty).</summary>
    public static ItemInfomation[] Start()
    {
      Call("uctlStartconvert_02_Click", null, EventArgs.Empty);
      Wait(() => Ui(() => Main.lviewFile.IsAllFinished && Field<Queue<ListViewItem>>(Main, "fileQueue").Count == 0)
        && (Rows.Length == 0 || Rows.Any(r => r.Status == StatusType.Done || r.Status == StatusType.Error)), 300);
      return Rows;
    }

    /// <summary>A whole conversion as a user does it: clear, choose the function, add the files, Start.</summary>
    public static ItemInfomation[] Convert(string label, params string[] files)
    {
      Clear();
      Choose(label);
      Add(files);
      return Start();
    }
  }
}
