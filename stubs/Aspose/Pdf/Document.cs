// Stand-in for the paid Aspose.Pdf library: a PDF held by PDFsharp; text through PdfPig, conversions through Open XML SDK, NPOI and LibreOffice.
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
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
    // Set by OptimizeResources: saved without what PDFsharp's save adds (see Bare).
    bool bare;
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
        bytes = bare ? Bare(ms.ToArray()) : ms.ToArray(); importCopy = null; pig = null; cacheVersion = Version;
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

    /// <summary>Recompresses JPEG images at the given quality where that is smaller, compresses the streams, links duplicate
    /// streams to one copy and saves without what PDFsharp's save adds (see Bare); that save leaves out unreferenced objects.</summary>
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
      if (strategy.LinkDuplcateStreams) LinkDuplicateStreams();
      bare = true;
      Version++;
    }

    /// <summary>Points every reference to a stream at the first stream with the same dictionary and data.</summary>
    void LinkDuplicateStreams()
    {
      Dictionary<string, PdfReference> first = new Dictionary<string, PdfReference>();
      Dictionary<PdfReference, PdfReference> same = new Dictionary<PdfReference, PdfReference>();
      using (System.Security.Cryptography.SHA256 sha = System.Security.Cryptography.SHA256.Create())
        foreach (PdfObject obj in Pdf.Internals.GetAllObjects())
        {
          PdfDictionary dict = obj as PdfDictionary;
          if (dict == null || dict.Stream == null || dict.Reference == null) continue;
          string key = dict + System.Convert.ToBase64String(sha.ComputeHash(dict.Stream.Value));
          if (first.TryGetValue(key, out PdfReference keep)) same[dict.Reference] = keep;
          else first[key] = dict.Reference;
        }
      if (same.Count > 0) foreach (PdfObject obj in Pdf.Internals.GetAllObjects()) Relink(obj, same);
    }

    /// <summary>Replaces references found in the item and the dictionaries and arrays written inside it.</summary>
    static PdfItem Relink(PdfItem item, Dictionary<PdfReference, PdfReference> same)
    {
      if (item is PdfReference reference) return same.TryGetValue(reference, out PdfReference keep) ? keep : item;
      if (item is PdfDictionary dict)
        foreach (string key in new List<string>(dict.Elements.Keys)) dict.Elements[key] = Relink(dict.Elements[key], same);
      else if (item is PdfArray array)
        for (int i = 0; i < array.Elements.Count; i++) array.Elements[i] = Relink(array.Elements[i], same);
      return item;
    }

    /// <summary>A file saved by PDFsharp without the XMP metadata, document information, ID and page transparency groups its save
    /// adds (PDFsharp 6.2 has no option to leave them out). PDFsharp writes objects 1..n in order, so each runs up to the next;
    /// they keep their numbers and the dropped ones are listed as free.</summary>
    static byte[] Bare(byte[] saved)
    {
      System.Text.Encoding latin1 = System.Text.Encoding.GetEncoding(28591);
      string pdf = latin1.GetString(saved);
      int xref = pdf.LastIndexOf("\nxref\n", System.StringComparison.Ordinal) + 1, trailer = pdf.IndexOf("trailer", xref, System.StringComparison.Ordinal);
      List<int> at = new List<int>();
      foreach (Match m in Regex.Matches(pdf.Substring(xref, trailer - xref), @"(\d{10}) \d{5} n")) at.Add(int.Parse(m.Groups[1].Value));
      string[] objs = new string[at.Count];
      for (int i = 0; i < at.Count; i++) objs[i] = pdf.Substring(at[i], (i + 1 < at.Count ? at[i + 1] : xref) - at[i]);
      string root = Regex.Match(pdf.Substring(trailer), @"/Root (\d+) 0 R").Groups[1].Value;
      string info = Regex.Match(pdf.Substring(trailer), @"/Info (\d+) 0 R").Groups[1].Value;
      string meta = Regex.Match(objs[int.Parse(root) - 1], @"/Metadata (\d+) 0 R").Groups[1].Value;
      objs[int.Parse(root) - 1] = objs[int.Parse(root) - 1].Replace("/Metadata " + meta + " 0 R", "");
      System.Text.StringBuilder body = new System.Text.StringBuilder(pdf.Substring(0, at[0]));
      System.Text.StringBuilder table = new System.Text.StringBuilder("xref\n0 " + (at.Count + 1) + "\n0000000000 65535 f \n");
      for (int i = 0; i < at.Count; i++)
        if ((i + 1).ToString() == info || (i + 1).ToString() == meta) table.Append("0000000000 65535 f \n");
        else
        {
          table.Append(body.Length.ToString("D10") + " 00000 n \n");
          body.Append(objs[i].Replace("/Group<</CS/DeviceRGB/S/Transparency>>", ""));
        }
      int start = body.Length;
      body.Append(table).Append("trailer\n<</Root " + root + " 0 R/Size " + (at.Count + 1) + ">>\nstartxref\n" + start + "\n%%EOF\n");
      return latin1.GetBytes(body.ToString());
    }
  }
}
