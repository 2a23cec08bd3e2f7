// Stand-in for the paid Aspose.Pdf library: a PDF held by PDFsharp; text through PdfPig, conversions through Open XML SDK, NPOI and LibreOffice.
using System.Collections.Generic;
using System.IO;
using PdfSharp.Pdf.IO;
using SharpDocument = PdfSharp.Pdf.PdfDocument;
using PigDocument = UglyToad.PdfPig.PdfDocument;

namespace Aspose.Pdf
{
  public class Document : System.IDisposable
  {
    public class OptimizationOptions
    {
      public bool LinkDuplcateStreams { get; set; }
      public bool RemoveUnusedObjects { get; set; }
      public bool RemoveUnusedStreams { get; set; }
      public bool AllowReusePageContent { get; set; }
      public bool UnembedFonts { get; set; }
      public bool CompressImages { get; set; }
      public int ImageQuality { get; set; }
    }

    internal SharpDocument Pdf;
    // Pages added by Pages.Add() whose paragraphs (images) are drawn at save time.
    internal readonly List<Page> Drawn = new List<Page>();
    // Bumped on every change; the cached bytes, import copy and PdfPig view follow it.
    internal int Version;
    int cacheVersion = -1;
    byte[] bytes;
    SharpDocument importCopy;
    PigDocument pig;
    readonly object sync = new object();

    public Document() { Pdf = new SharpDocument(); }
    public Document(Stream input) : this(input, null) { }

    /// <summary>Opens a PDF; throws when a user password is needed and missing or wrong. Encryption is dropped in memory.</summary>
    public Document(Stream input, string password) { Open(Tools.ReadAll(input), password); }
    public Document(string filename) { Open(File.ReadAllBytes(filename), null); }

    void Open(byte[] data, string password)
    {
      try
      {
        Pdf = PdfReader.Open(new MemoryStream(data), password ?? "", PdfDocumentOpenMode.Modify);
        if (Pdf.SecuritySettings.IsEncrypted) Pdf.SecurityHandler.SetEncryptionToNoneAndResetPasswords();
      }
      catch (PdfReaderException)
      {
        // PDFsharp modifies only with the owner password; with the user password the pages are copied out.
        SharpDocument source = PdfReader.Open(new MemoryStream(data), password ?? "", PdfDocumentOpenMode.Import);
        Pdf = new SharpDocument();
        foreach (PdfSharp.Pdf.PdfPage page in source.Pages) Pdf.AddPage(page);
      }
    }

    public PageCollection Pages { get { return new PageCollection(this); } }

    /// <summary>The document as PDF bytes (images drawn first).</summary>
    internal byte[] Bytes()
    {
      lock (sync)
      {
        if (cacheVersion == Version) return bytes;
        foreach (Page page in Drawn) page.Draw();
        Drawn.Clear();
        MemoryStream ms = new MemoryStream();
        Pdf.Save(ms, false);
        bytes = ms.ToArray(); importCopy = null; pig = null; cacheVersion = Version;
        // PDFsharp saves a document only once, so it is read back to stay usable.
        Pdf = PdfReader.Open(new MemoryStream(bytes), PdfDocumentOpenMode.Modify);
        return bytes;
      }
    }

    /// <summary>A read-only copy that PDFsharp may import pages from.</summary>
    internal SharpDocument ImportCopy()
    {
      byte[] b = Bytes();
      lock (sync) return importCopy ?? (importCopy = PdfReader.Open(new MemoryStream(b), PdfDocumentOpenMode.Import));
    }

    internal int PageCount { get { lock (sync) return Pdf.PageCount; } }

    internal PigDocument Pig()
    {
      byte[] b = Bytes();
      lock (sync) return pig ?? (pig = PigDocument.Open(b));
    }

    internal string PageText(int number)
    {
      return UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor.ContentOrderTextExtractor.GetText(Pig().GetPage(number));
    }

    public void Save(string outputFileName) { File.WriteAllBytes(outputFileName, Bytes()); }

    /// <summary>HTML: each page as an image in &lt;name&gt;_files plus its text; style.css is written last.</summary>
    public void Save(string outputFileName, SaveFormat format)
    {
      string name = Path.GetFileNameWithoutExtension(outputFileName);
      string files = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(outputFileName)), name + "_files");
      Directory.CreateDirectory(files);
      byte[] data = Bytes();
      System.Text.StringBuilder html = new System.Text.StringBuilder("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>" + System.Net.WebUtility.HtmlEncode(name) + "</title><link rel=\"stylesheet\" href=\"" + name + "_files/style.css\"></head><body>\n");
      int count = PageCount;
      for (int i = 1; i <= count; i++)
      {
        string img = "img_" + i.ToString().PadLeft(2, '0') + ".png";
        File.WriteAllBytes(Path.Combine(files, img), Tools.Render(data, i, 96, false));
        html.Append("<div class=\"page\"><img src=\"" + name + "_files/" + img + "\">\n<div class=\"text\">");
        foreach (string line in PageText(i).Split('\n')) html.Append("<p>" + System.Net.WebUtility.HtmlEncode(line.TrimEnd('\r')) + "</p>\n");
        html.Append("</div></div>\n");
      }
      File.WriteAllText(outputFileName, html.Append("</body></html>\n").ToString());
      File.WriteAllText(Path.Combine(files, "style.css"), ".page{margin:10px auto;width:816px}.page img{width:100%;border:1px solid #ccc}.text p{margin:2px 0}\n");
    }

    public void Save(string outputFileName, SaveOptions options)
    {
      using (FileStream fs = new FileStream(outputFileName, FileMode.Create)) Save(fs, options);
    }

    /// <summary>DOCX (text per page), XLS (a sheet per page) or PPTX (LibreOffice, a slide per page).</summary>
    public void Save(Stream outputStream, SaveOptions options)
    {
      int count = PageCount;
      List<string> pages = new List<string>();
      if (!(options is PptxSaveOptions)) for (int i = 1; i <= count; i++) pages.Add(PageText(i));
      if (options is DocSaveOptions) Aspose.Words.Document.FromPages(pages).Save(outputStream, Aspose.Words.SaveFormat.Docx);
      else if (options is ExcelSaveOptions) Aspose.Cells.Workbook.FromPages(pages).Save(outputStream, Aspose.Cells.SaveFormat.Auto);
      else Tools.Write(outputStream, Tools.Office(Bytes(), ".pdf", "pptx", "impress_pdf_import"));
    }

    public void FreeMemory() { }
    public void Dispose() { }

    public void Decrypt()
    {
      if (Pdf.SecuritySettings.IsEncrypted) Pdf.SecurityHandler.SetEncryptionToNoneAndResetPasswords();
      Version++;
    }

    /// <summary>Recompresses JPEG images at the given quality where that is smaller, and compresses the streams.</summary>
    public void OptimizeResources(OptimizationOptions strategy)
    {
      Pdf.Options.CompressContentStreams = true;
      Pdf.Options.FlateEncodeMode = PdfSharp.Pdf.PdfFlateEncodeMode.BestCompression;
      if (strategy.CompressImages)
      {
        System.Drawing.Imaging.ImageCodecInfo jpeg = System.Array.Find(System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders(), c => c.MimeType == "image/jpeg");
        System.Drawing.Imaging.EncoderParameters quality = new System.Drawing.Imaging.EncoderParameters(1);
        quality.Param[0] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)strategy.ImageQuality);
        foreach (PdfSharp.Pdf.PdfObject obj in Pdf.Internals.GetAllObjects())
        {
          PdfSharp.Pdf.PdfDictionary dict = obj as PdfSharp.Pdf.PdfDictionary;
          if (dict == null || dict.Stream == null || dict.Elements.GetName("/Subtype") != "/Image" || dict.Elements.GetName("/Filter") != "/DCTDecode" || dict.Elements.GetName("/ColorSpace") != "/DeviceRGB") continue;
          try
          {
            MemoryStream ms = new MemoryStream();
            using (System.Drawing.Image img = System.Drawing.Image.FromStream(new MemoryStream(dict.Stream.Value))) img.Save(ms, jpeg, quality);
            if (ms.Length < dict.Stream.Value.Length) { dict.Stream.Value = ms.ToArray(); dict.Elements.SetInteger("/Length", (int)ms.Length); }
          }
          catch { }
        }
      }
      Version++;
    }
  }
}
