using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml.Packaging;
using NPOI.XSSF.UserModel;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace PDFConvert.Tests
{
  /// <summary>Small input files made by the tests, and readers for what the program writes.</summary>
  static class Make
  {
    /// <summary>A fresh folder of the test's own.</summary>
    public static string Folder(string name)
    {
      // Deleting first keeps files from an earlier run out, since tests count whole folders.
      string dir = Path.Combine(Path.GetTempPath(), "pdfconvert-tests", name);
      if (Directory.Exists(dir))
        Directory.Delete(dir, true);
      Directory.CreateDirectory(dir);
      return dir;
    }

    /// <summary>A PDF with one page per text, written in Helvetica.</summary>
    public static string Pdf(string path, params string[] pages)
    {
      // Objects are numbered from 1 by position: 1 catalog, 2 page tree (filled in once the pages
      // are known), 3 font; each page then adds a content stream and a page object.
      List<string> objs = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>" };
      List<string> kids = new List<string>();
      foreach (string text in pages)
      {
        // The text goes into a PDF literal string unescaped, so page texts must not hold
        // parentheses or backslashes.
        string content = "BT /F1 24 Tf 72 700 Td (" + text + ") Tj ET";
        // Length counts chars, which equals bytes only because the file is written as ASCII.
        objs.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream");
        // objs.Count is here the number of the stream just added: the first page's stream is
        // object 4 and its page object 5.
        objs.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 3 0 R >> >> /Contents " + objs.Count + " 0 R >>");
        kids.Add(objs.Count + " 0 R");
      }
      objs[1] = "<< /Type /Pages /Kids [" + string.Join(" ", kids) + "] /Count " + pages.Length + " >>";
      StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
      List<int> offsets = new List<int>();
      for (int i = 0; i < objs.Count; i++)
      {
        // The xref table needs each object's exact byte offset; chars equal bytes because
        // everything is ASCII.
        offsets.Add(pdf.Length);
        pdf.Append(i + 1).Append(" 0 obj\n").Append(objs[i]).Append("\nendobj\n");
      }
      int xref = pdf.Length;
      // The table opens with the free entry for object 0, so it has objs.Count + 1 entries: 6 for
      // a one-page PDF.
      pdf.Append("xref\n0 ").Append(objs.Count + 1).Append("\n0000000000 65535 f \n");
      foreach (int offset in offsets)
        pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
      pdf.Append("trailer\n<< /Size ").Append(objs.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
      File.WriteAllText(path, pdf.ToString(), Encoding.ASCII);
      return path;
    }

    public static string Image(string path, ImageFormat format)
    {
      using (Bitmap bmp = new Bitmap(120, 80))
      {
        using (Graphics g = Graphics.FromImage(bmp))
        {
          g.Clear(Color.White);
          g.FillEllipse(Brushes.SteelBlue, 10, 10, 100, 60);
        }
        bmp.Save(path, format);
      }
      return path;
    }

    public static string Docx(string path, string text)
    {
      using (WordprocessingDocument doc = WordprocessingDocument.Create(path, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
        doc.AddMainDocumentPart().Document = new W.Document(new W.Body(new W.Paragraph(new W.Run(new W.Text(text)))));
      return path;
    }

    public static string Xlsx(string path, string text)
    {
      XSSFWorkbook book = new XSSFWorkbook();
      book.CreateSheet("Sheet1").CreateRow(0).CreateCell(0).SetCellValue(text);
      using (FileStream fs = File.Create(path))
        book.Write(fs);
      return path;
    }

    /// <summary>A one-slide pptx: a PDF page imported by LibreOffice Impress.</summary>
    public static string Pptx(string path, string text)
    {
      // soffice names its output after the input, so in.slide.pdf gives in.slide.pptx, which is
      // then moved to path.
      string pdf = Pdf(Path.ChangeExtension(path, ".slide.pdf"), text);
      // A profile folder of the test's own lets this headless soffice run apart from any other
      // LibreOffice instance.
      Run("soffice", "--headless -env:UserInstallation=file://" + Path.GetDirectoryName(path) + "/lo --infilter=impress_pdf_import --convert-to pptx --outdir \"" + Path.GetDirectoryName(path) + "\" \"" + pdf + "\"");
      File.Move(Path.ChangeExtension(pdf, ".pptx"), path);
      File.Delete(pdf);
      return path;
    }

    public static void Run(string file, string args)
    {
      using (Process p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
      {
        // stdout is drained before WaitForExit so a full pipe cannot keep the process from
        // exiting.
        p.StandardOutput.ReadToEnd();
        p.WaitForExit();
      }
    }

    /// <summary>The text of each page of a PDF, once it is written whole (Excel and PowerPoint to PDF save it after marking the row Done).</summary>
    public static string[] PdfText(string path)
    {
      App.Wait(() => File.Exists(path) && File.ReadAllText(path).TrimEnd().EndsWith("%%EOF"), 60);
      using (UglyToad.PdfPig.PdfDocument doc = UglyToad.PdfPig.PdfDocument.Open(path))
        return doc.GetPages().Select(p => p.Text).ToArray();
    }

    public static string DocxText(string path)
    {
      using (WordprocessingDocument doc = WordprocessingDocument.Open(path, false))
        return doc.MainDocumentPart.Document.Body.InnerText;
    }
  }
}
