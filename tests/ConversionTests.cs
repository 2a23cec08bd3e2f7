using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using NPOI.HSSF.UserModel;
using PDFConvert.WinForm.Ucontrol;
using Xunit;

namespace PDFConvert.Tests
{
  /// <summary>Jobs 10-26 and 28: a function chosen in the side menu, files added, Start, and the row's output read back.</summary>
  public class ConversionTests
  {
    static ItemInfomation One(string label, string file)
    {
      ItemInfomation row = App.Convert(label, file).Single();
      Assert.Equal(StatusType.Done, row.Status);
      Assert.True(File.Exists(row.FileFullConvertPath) || Directory.Exists(row.FileFullConvertPath), row.FileFullConvertPath);
      return row;
    }

    static string Pdf(string test, int pages)
    {
      return Make.Pdf(Path.Combine(Make.Folder(test), "in.pdf"), Enumerable.Range(1, pages).Select(i => "Page" + i + " of " + test).ToArray());
    }

    [Fact]
    public void PdfToWordKeepsTheTrialPages()
    {
      string docx = One("lblPword", Pdf("word", 4)).FileFullConvertPath;
      Assert.EndsWith(".docx", docx);
      string text = Make.DocxText(docx);
      Assert.Contains("Page3 of word", text);
      Assert.DoesNotContain("Page4", text);
    }

    [Fact]
    public void PdfToExcelWritesOneSheetPerPage()
    {
      string xls = One("lblPexcel", Pdf("excel", 2)).FileFullConvertPath;
      using (FileStream fs = File.OpenRead(xls))
      {
        HSSFWorkbook book = new HSSFWorkbook(fs);
        Assert.Equal(2, book.NumberOfSheets);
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
    public void PdfToHtmlWritesThePageAndItsFilesFolder()
    {
      string html = One("lblPhtml", Pdf("html", 2)).FileFullConvertPath;
      Assert.Contains("Page2 of html", File.ReadAllText(html));
      Assert.True(File.Exists(Path.ChangeExtension(html, null) + "_files/style.css"));
    }

    [Fact]
    public void PdfToTxtKeepsFivePagesWhenUnregistered()
    {
      string txt = One("lblPtxt", Pdf("txt", 6)).FileFullConvertPath;
      string text = File.ReadAllText(txt);
      Assert.Contains("Page5 of txt", text);
      Assert.DoesNotContain("Page6", text);
    }

    [Fact]
    public void PdfToImageWritesAJpegPerPage()
    {
      string pdf = Pdf("img", 2);
      One("lblPimg", pdf);
      string[] jpgs = Directory.GetFiles(Path.ChangeExtension(pdf, null) + "_IMG", "*.jpg");
      Assert.Equal(2, jpgs.Length);
    }

    [Fact]
    public void ImagesToPdfMakeOnePdfEach()
    {
      string dir = Make.Folder("img2pdf");
      string png = Make.Image(Path.Combine(dir, "a.png"), ImageFormat.Png);
      string jpg = Make.Image(Path.Combine(dir, "b.jpg"), ImageFormat.Jpeg);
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
  }
}
