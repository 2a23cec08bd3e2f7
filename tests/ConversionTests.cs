using System;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using NPOI.HSSF.UserModel;
using PDFConvert.WinForm.Ucontrol;
using Xunit;

namespace PDFConvert.Tests
{
  /// <summary>The conversion functions: each chosen in the side menu, files added, Start, and the row's output read back.</summary>
  public class ConversionTests
  {
    /// <summary>
    /// Done is checked first and the output then waited for, up to 30 seconds, as a row can read
    /// Done before its file or folder is on disk.
    /// </summary>
    static ItemInfomation One(string label, string file)
    {
      ItemInfomation row = App.Convert(label, file).Single();
      Assert.Equal(StatusType.Done, row.Status);
      App.Wait(() => File.Exists(row.FileFullConvertPath) || Directory.Exists(row.FileFullConvertPath), 30);
      return row;
    }

    /// <summary>
    /// Each test gets a fresh folder, and every page carries the test's name, so text found cannot
    /// come from another test's file.
    /// </summary>
    static string Pdf(string test, int pages)
    {
      return Make.Pdf(Path.Combine(Make.Folder(test), "in.pdf"), Enumerable.Range(1, pages).Select(i => "Page" + i + " of " + test).ToArray());
    }

    [Fact]
    public void PdfToWordKeepsTheTrialPages()
    {
      // Of four pages, page 3 must be in the .docx and page 4 left out.
      string docx = One("lblPword", Pdf("word", 4)).FileFullConvertPath;
      Assert.EndsWith(".docx", docx);
      string text = Make.DocxText(docx);
      Assert.Contains("Page3 of word", text);
      Assert.DoesNotContain("Page4", text);
      // A folder where the .docx goes: the save fails and the row shows Error.
      string dir = Make.Folder("word-fail");
      Directory.CreateDirectory(Path.Combine(dir, "in.docx"));
      Assert.Equal(StatusType.Error, App.Convert("lblPword", Make.Pdf(Path.Combine(dir, "in.pdf"), "Text")).Single().Status);
    }

    [Fact]
    public void PdfToExcelWritesOneSheetPerPage()
    {
      string xls = One("lblPexcel", Pdf("excel", 2)).FileFullConvertPath;
      using (FileStream fs = File.OpenRead(xls))
      {
        HSSFWorkbook book = new HSSFWorkbook(fs);
        Assert.Equal(2, book.NumberOfSheets);
        // Sheets are 0-based, so sheet 1 is the second page; rows and cells may be absent, hence
        // the null-conditional reads.
        Assert.Contains("Page2 of excel", string.Join(" ", Enumerable.Range(0, book.GetSheetAt(1).LastRowNum + 1).Select(r => book.GetSheetAt(1).GetRow(r)?.GetCell(0)?.ToString())));
      }
    }

    [Fact]
    public void PdfToPptWritesASlidePerPage()
    {
      string pptx = One("lblPppt", Pdf("ppt", 2)).FileFullConvertPath;
      using (PresentationDocument doc = PresentationDocument.Open(pptx, false))
      {
        Assert.Equal(2, doc.PresentationPart.SlideParts.Count());
        Assert.Contains(doc.PresentationPart.SlideParts, s => s.Slide.InnerText.Contains("Page2 of ppt"));
      }
    }

    [Fact]
    public void PdfToHtmlKeepsTheRowsRangeWithItsFilesFolder()
    {
      // Driven step by step rather than through One, because the page range is typed between
      // adding the file and Start.
      App.Clear();
      App.Choose("lblPhtml");
      App.Add(Pdf("html", 7));
      App.Range("2-4");
      App.Start();
      string html = App.Rows.Single().FileFullConvertPath, text = File.ReadAllText(html);
      Assert.All(new[] { 2, 3, 4 }, i => Assert.Contains("Page" + i + " of html", text));
      Assert.All(new[] { 1, 5, 6 }, i => Assert.DoesNotContain("Page" + i + " of html", text));
      // The page files sit beside the .html in a folder named after it: in.html gives in_files.
      string files = Path.ChangeExtension(html, null) + "_files";
      Assert.True(File.Exists(files + "/style.css"));
      // One image per converted page, so the range 2-4 gives three.
      Assert.Equal(3, Directory.GetFiles(files, "*.png").Length);
      // A one-page PDF a second time (its files folder is there), then with a folder where the .html goes.
      string one = Pdf("html-one", 1);
      // This run only leaves its files folder in place, so the next run meets an existing folder.
      App.Convert("lblPhtml", one);
      Assert.Equal(StatusType.Done, App.Convert("lblPhtml", one).Single().Status);
      string bad = Pdf("html-fail", 1);
      Directory.CreateDirectory(Path.ChangeExtension(bad, ".html"));
      Assert.Equal(StatusType.Error, App.Convert("lblPhtml", bad).Single().Status);
    }

    [Fact]
    public void PdfToTxtKeepsFivePagesWhenUnregistered()
    {
      // Six pages in, five expected out while the program is unregistered.
      string txt = One("lblPtxt", Pdf("txt", 6)).FileFullConvertPath;
      string text = File.ReadAllText(txt);
      Assert.Contains("Page5 of txt", text);
      Assert.DoesNotContain("Page6", text);
    }

    [Fact]
    public void PdfToImageWritesAJpegPerPageAndAnEmfWhenChosen()
    {
      string pdf = Pdf("img", 2);
      One("lblPimg", pdf);
      // Page images go to a folder named after the PDF: in.pdf gives in_IMG.
      string[] jpgs = Directory.GetFiles(Path.ChangeExtension(pdf, null) + "_IMG", "*.jpg");
      Assert.Equal(2, jpgs.Length);
      Func<string, object> pic = item => App.Call("tsmiItem_Click", App.Field<ToolStripItem>(App.Main, item), EventArgs.Empty);
      pic("tsmiPicEMF");
      // The finally puts JPG back even if this run fails, or later image tests would write EMF.
      try { One("lblPimg", pdf); }
      finally { pic("tsmiPicJPG"); }
      string[] emfs = Directory.GetFiles(Path.ChangeExtension(pdf, null) + "_IMG", "*.emf");
      Assert.Equal(2, emfs.Length);
      // An Enhanced Metafile starts with its header record, which holds " EMF" at offset 40.
      Assert.All(emfs, f => Assert.Equal(" EMF", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(f), 40, 4)));
    }

    [Fact]
    public void ImagesToPdfMakeOnePdfEach()
    {
      string dir = Make.Folder("img2pdf");
      string png = Make.Image(Path.Combine(dir, "a.png"), ImageFormat.Png);
      string jpg = Make.Image(Path.Combine(dir, "b.jpg"), ImageFormat.Jpeg);
      // Each image gets its own one-page PDF beside it with the same base name.
      ItemInfomation[] rows = App.Convert("lblOimg", png, jpg);
      Assert.All(rows, r => Assert.Equal(StatusType.Done, r.Status));
      Assert.Single(Make.PdfText(Path.Combine(dir, "a.pdf")));
      Assert.Single(Make.PdfText(Path.Combine(dir, "b.pdf")));
    }

    [Fact]
    public void WordToPdfHoldsTheText()
    {
      string dir = Make.Folder("word2pdf");
      One("lblOword", Make.Docx(Path.Combine(dir, "in.docx"), "Hello from Word"));
      Assert.Contains("Hello from Word", string.Join(" ", Make.PdfText(Path.Combine(dir, "in.pdf"))));
    }

    [Fact]
    public void ExcelToPdfHoldsTheText()
    {
      string dir = Make.Folder("excel2pdf");
      One("lblOexcel", Make.Xlsx(Path.Combine(dir, "in.xlsx"), "Hello from Excel"));
      Assert.Contains("Hello from Excel", string.Join(" ", Make.PdfText(Path.Combine(dir, "in.pdf"))));
    }

    [Fact]
    public void PowerPointToPdfHoldsTheText()
    {
      string dir = Make.Folder("ppt2pdf");
      One("lblOppt", Make.Pptx(Path.Combine(dir, "in.pptx"), "Hello from Impress"));
      Assert.Contains("Hello from Impress", string.Join(" ", Make.PdfText(Path.Combine(dir, "in.pdf"))));
    }
      [Fact]
    public void SplitWritesEveryPageToItsOwnFile()
    {
      string pdf = Pdf("split", 3);
      One("lblPSsplit", pdf);
      // Every PDF in the folder but the input counts as a part, so the folder must hold nothing
      // else.
      string[] parts = Directory.GetFiles(Path.GetDirectoryName(pdf), "*.pdf").Where(f => f != pdf).ToArray();
      Assert.Equal(3, parts.Length);
      Assert.All(parts, f => Assert.Single(Make.PdfText(f)));
    }

    [Fact]
    public void MergeJoinsTheRowsInListOrder()
    {
      string dir = Make.Folder("merge");
      // b is written before a, so the page order checks list order, not name order: b holds First.
      string b = Make.Pdf(Path.Combine(dir, "b.pdf"), "First");
      string a = Make.Pdf(Path.Combine(dir, "a.pdf"), "Second");
      // The merged output is read from the first row's convert path.
      ItemInfomation row = App.Convert("lblPSmerge", b, a).First();
      Assert.Equal(StatusType.Done, row.Status);
      string[] pages = Make.PdfText(row.FileFullConvertPath);
      Assert.Equal(new[] { "First", "Second" }, pages);
      // A locked input whose password prompt is cancelled is left out, and its row shows Error.
      string c = Make.Pdf(Path.Combine(dir, "c.pdf"), "Locked");
      using (PdfSharp.Pdf.PdfDocument doc = PdfSharp.Pdf.IO.PdfReader.Open(c, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Modify))
      {
        doc.SecuritySettings.UserPassword = "secret";
        doc.Save(c);
      }
      ItemInfomation[] rows = App.Convert("lblPSmerge", b, c);
      App.Wait(() => rows[1].Status == StatusType.Error && File.Exists(rows[0].FileFullConvertPath), 30);
      Assert.Equal(new[] { "First" }, Make.PdfText(rows[0].FileFullConvertPath));
    }

    [Fact]
    public void DecryptWritesACopyWithoutProtection()
    {
      string pdf = Pdf("decode", 1);
      // Only an owner password, so the file still opens without one; the copy must lose /Encrypt
      // but keep the text.
      using (PdfSharp.Pdf.PdfDocument doc = PdfSharp.Pdf.IO.PdfReader.Open(pdf, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Modify))
      {
        doc.SecuritySettings.OwnerPassword = "owner";
        doc.Save(pdf);
      }
      string copy = One("lblPSdecode", pdf).FileFullConvertPath;
      Assert.NotEqual(pdf, copy);
      Assert.DoesNotContain("/Encrypt", File.ReadAllText(copy));
      Assert.Contains("Page1 of decode", Make.PdfText(copy)[0]);
    }

    [Fact]
    public void CompressWritesASmallerCopy()
    {
      string dir = Make.Folder("compress");
      string pdf = Path.Combine(dir, "in.pdf");
      using (PdfSharp.Pdf.PdfDocument doc = new PdfSharp.Pdf.PdfDocument())
      {
        // Saved without stream compression so the input is bigger than a compressed copy needs to
        // be.
        doc.Options.NoCompression = true;
        PdfSharp.Drawing.XGraphics g = PdfSharp.Drawing.XGraphics.FromPdfPage(doc.AddPage());
        using (PdfSharp.Drawing.XImage img = PdfSharp.Drawing.XImage.FromFile(Make.Image(Path.Combine(dir, "photo.jpg"), ImageFormat.Jpeg)))
          g.DrawImage(img, 0, 0, 400, 300);
        doc.Save(pdf);
      }
      string copy = One("lblPScompress", pdf).FileFullConvertPath;
      Assert.True(new FileInfo(copy).Length < new FileInfo(pdf).Length);
      // A text-only PDF may not shrink, so its copy need only be no larger and hold the same page
      // texts.
      string text = Pdf("compress-text", 3);
      copy = One("lblPScompress", text).FileFullConvertPath;
      Assert.True(new FileInfo(copy).Length <= new FileInfo(text).Length);
      Assert.Equal(Make.PdfText(text), Make.PdfText(copy));
    }

    [Fact]
    public void ExtractImgSavesTheEmbeddedImages()
    {
      string dir = Make.Folder("getimg");
      string pdf = Path.Combine(dir, "in.pdf");
      using (PdfSharp.Pdf.PdfDocument doc = new PdfSharp.Pdf.PdfDocument())
      {
        PdfSharp.Drawing.XGraphics g = PdfSharp.Drawing.XGraphics.FromPdfPage(doc.AddPage());
        using (PdfSharp.Drawing.XImage img = PdfSharp.Drawing.XImage.FromFile(Make.Image(Path.Combine(dir, "photo.png"), ImageFormat.Png)))
          g.DrawImage(img, 0, 0, 120, 80);
        doc.Save(pdf);
      }
      // The images go to in_IMG, named after the input PDF, beside it.
      One("lblPSgetimg", pdf);
      Assert.NotEmpty(Directory.GetFiles(Path.Combine(dir, "in_IMG")));
    }

    [Fact]
    public void EbookConvertsTxtToEpub()
    {
      string dir = Make.Folder("ebook");
      string txt = Path.Combine(dir, "book.txt");
      File.WriteAllText(txt, "Chapter one of the book.");
      // The ebook is checked only for its extension and for being non-empty.
      string epub = One("lblEepub", txt).FileFullConvertPath;
      Assert.EndsWith(".epub", epub);
      Assert.True(new FileInfo(epub).Length > 0);
    }

    [Fact]
    public void CajWordTakesAPdfThroughThePdfLoader()
    {
      string docx = One("lblCword", Pdf("caj", 1)).FileFullConvertPath;
      Assert.Contains("Page1 of caj", Make.DocxText(docx));
    }
  }
}
