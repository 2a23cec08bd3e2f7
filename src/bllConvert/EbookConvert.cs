using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace PDFConvert.bllConvert
{
  /// <summary>
  /// 电子书转换（calibre 的 ebook-convert）
  /// </summary>
  public class EbookConvert
  {
    /// <summary>
    /// 把 srcPath 转为 outPath + targetExt（.pdf .docx .txt .mobi .epub），返回写出的文件；失败时抛异常
    /// </summary>
    public string EBOOK(string srcPath, string targetExt, string outPath, ListViewItem lv)
    {
      // ebook-convert picks the output format from the extension of its second argument.
      string outFile = outPath + targetExt;
      ProcessStartInfo psi = new ProcessStartInfo("ebook-convert", Quote(srcPath) + " " + Quote(outFile));
      psi.UseShellExecute = false;
      psi.CreateNoWindow = true;
      psi.RedirectStandardOutput = true;
      psi.RedirectStandardError = true;
      // 以 root 运行时，PDF 输出用的 Chromium 需要关闭沙箱
      if (Environment.UserName == "root") psi.EnvironmentVariables["QTWEBENGINE_CHROMIUM_FLAGS"] = "--no-sandbox";
      using (Process p = Process.Start(psi))
      {
        p.OutputDataReceived += (s, e) => { };
        // Stdout is drained asynchronously while stderr is read synchronously. Reading both
        // synchronously could stall if one pipe fills.
        p.BeginOutputReadLine();
        string error = p.StandardError.ReadToEnd();
        p.WaitForExit();
        // A zero exit code alone is not accepted; the output file must also exist. The exception
        // message carries stderr.
        if (p.ExitCode != 0 || !File.Exists(outFile)) throw new Exception("ebook-convert: " + error);
      }
      return outFile;
    }

    private static string Quote(string path)
    {
      // Embedded quotes are backslash-escaped so the path stays one argument.
      return "\"" + path.Replace("\"", "\\\"") + "\"";
    }
  }
}
