// Stand-in for the paid Aspose libraries: runs Debian's LibreOffice (soffice) and poppler (pdftoppm) for them.
using System.Diagnostics;
using System.IO;

namespace Aspose
{
  internal static class Tools
  {
    /// <summary>A fresh temp folder.</summary>
    internal static string TempDir()
    {
      string dir = Path.Combine(Path.GetTempPath(), "aspose-" + System.Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(dir);
      return dir;
    }

    internal static void Run(string file, string args)
    {
      ProcessStartInfo info = new ProcessStartInfo(file, args) { UseShellExecute = false, CreateNoWindow = true, RedirectStandardOutput = true, RedirectStandardError = true };
      using (Process p = Process.Start(info))
      {
        p.StandardOutput.ReadToEndAsync(); string err = p.StandardError.ReadToEndAsync().Result;
        p.WaitForExit();
        if (p.ExitCode != 0) throw new IOException(file + " failed: " + err);
      }
    }

    /// <summary>soffice --convert-to; each thread has its own profile so calls in parallel don't collide.</summary>
    internal static byte[] Office(byte[] input, string inExt, string outExt, string filter = null)
    {
      string dir = TempDir();
      try
      {
        string src = Path.Combine(dir, "in" + inExt);
        File.WriteAllBytes(src, input);
        string profile = "file://" + Path.Combine(Path.GetTempPath(), "aspose-lo-" + Process.GetCurrentProcess().Id + "-" + System.Threading.Thread.CurrentThread.ManagedThreadId);
        Run("soffice", "-env:UserInstallation=" + profile + " --headless --norestore " + (filter == null ? "" : "--infilter=" + filter + " ") + "--convert-to \"" + outExt + "\" --outdir \"" + dir + "\" \"" + src + "\"");
        string outFile = Path.Combine(dir, "in." + outExt.Split(':')[0]);
        if (!File.Exists(outFile)) throw new IOException("soffice wrote no " + outExt);
        return File.ReadAllBytes(outFile);
      }
      finally { Directory.Delete(dir, true); }
    }

    /// <summary>pdftoppm: one page (1-based) of a PDF as PNG or JPEG bytes.</summary>
    internal static byte[] Render(byte[] pdf, int page, int dpi, bool jpeg)
    {
      string dir = TempDir();
      try
      {
        string src = Path.Combine(dir, "in.pdf");
        File.WriteAllBytes(src, pdf);
        Run("pdftoppm", (jpeg ? "-jpeg -jpegopt quality=100" : "-png") + " -r " + dpi + " -f " + page + " -l " + page + " -singlefile \"" + src + "\" \"" + Path.Combine(dir, "out") + "\"");
        return File.ReadAllBytes(Path.Combine(dir, jpeg ? "out.jpg" : "out.png"));
      }
      finally { Directory.Delete(dir, true); }
    }

    /// <summary>Reads a whole stream from offset 0 (the program hands over streams without rewinding).</summary>
    internal static byte[] ReadAll(Stream stream)
    {
      if (stream.CanSeek) stream.Position = 0;
      MemoryStream ms = new MemoryStream();
      stream.CopyTo(ms);
      return ms.ToArray();
    }

    /// <summary>Writes bytes and leaves the stream at offset 0 for the next reader.</summary>
    internal static void Write(Stream stream, byte[] bytes)
    {
      stream.Write(bytes, 0, bytes.Length);
      stream.Flush();
      if (stream.CanSeek) stream.Position = 0;
    }
  }
}
