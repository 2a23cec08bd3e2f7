// Stand-in for the paid Aspose.Words library: a .docx held in memory (Open XML SDK); LibreOffice for .doc, PDF and the page count.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words
{
  public class Document
  {
    // The document as .docx bytes, and its PDF once LibreOffice has laid it out.
    internal byte[] Docx;
    byte[] pdf;

    public Document() : this(new List<string> { "" }) { }

    public Document(string fileName)
    {
      byte[] data = File.ReadAllBytes(fileName);
      Docx = Path.GetExtension(fileName).ToLower() == ".doc" ? Tools.Office(data, ".doc", "docx") : data;
      Edit(d => { }, false);
    }

    public Document(Stream stream) { Docx = Tools.ReadAll(stream); Edit(d => { }, false); }

    /// <summary>One paragraph per line, a page break between pages (PDF to Word).</summary>
    Document(List<string> pages)
    {
      MemoryStream ms = new MemoryStream();
      using (WordprocessingDocument wd = WordprocessingDocument.Create(ms, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
      {
        W.Body body = new W.Body();
        for (int i = 0; i < pages.Count; i++)
        {
          if (i > 0) body.Append(new W.Paragraph(new W.Run(new W.Break { Type = W.BreakValues.Page })));
          foreach (string line in pages[i].Replace("\r", "").Split('\n'))
            body.Append(new W.Paragraph(new W.Run(new W.Text(Clean(line)) { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve })));
        }
        wd.AddMainDocumentPart().Document = new W.Document(body);
      }
      Docx = ms.ToArray();
    }

    internal static Document FromPages(List<string> pages) { return new Document(pages); }

    static string Clean(string s) { return new string(s.Where(c => c == '\t' || c >= ' ' && c < '\uFFFE').ToArray()); }

    /// <summary>Reads or changes the document through the Open XML SDK (throws when it is not a Word document).</summary>
    internal void Edit(System.Action<WordprocessingDocument> change, bool write = true)
    {
      MemoryStream ms = new MemoryStream();
      ms.Write(Docx, 0, Docx.Length);
      using (WordprocessingDocument wd = WordprocessingDocument.Open(ms, write)) change(wd);
      if (write) { Docx = ms.ToArray(); pdf = null; }
    }

    byte[] Pdf() { return pdf ?? (pdf = Tools.Office(Docx, ".docx", "pdf")); }

    /// <summary>Pages as LibreOffice lays them out.</summary>
    public int PageCount { get { using (PdfSharp.Pdf.PdfDocument d = PdfSharp.Pdf.IO.PdfReader.Open(new MemoryStream(Pdf()), PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import)) return d.PageCount; } }

    public NodeCollection ChildNodes { get { return new NodeCollection(this); } }

    /// <summary>Appends the source's body on a new page (text, tables).</summary>
    public void AppendDocument(Document srcDoc, ImportFormatMode importFormatMode)
    {
      List<DocumentFormat.OpenXml.OpenXmlElement> items = new List<DocumentFormat.OpenXml.OpenXmlElement>();
      srcDoc.Edit(wd => items.AddRange(wd.MainDocumentPart.Document.Body.ChildElements.Where(e => !(e is W.SectionProperties)).Select(e => e.CloneNode(true))), false);
      Edit(wd =>
      {
        W.Body body = wd.MainDocumentPart.Document.Body;
        if (body.ChildElements.Any(e => !(e is W.SectionProperties))) body.Append(new W.Paragraph(new W.Run(new W.Break { Type = W.BreakValues.Page })));
        foreach (DocumentFormat.OpenXml.OpenXmlElement e in items) body.Append(e);
      });
    }

    /// <summary>Format from the extension: .txt, .doc, .pdf, else .docx.</summary>
    public void Save(string fileName)
    {
      string ext = Path.GetExtension(fileName).ToLower();
      if (ext == ".txt") File.WriteAllText(fileName, Text(), System.Text.Encoding.UTF8);
      else if (ext == ".doc") Save(fileName, SaveFormat.Doc);
      else if (ext == ".pdf") File.WriteAllBytes(fileName, Pdf());
      else File.WriteAllBytes(fileName, Docx);
    }

    public void Save(string fileName, SaveFormat saveFormat)
    {
      using (FileStream fs = new FileStream(fileName, FileMode.Create)) Save(fs, saveFormat);
    }

    public void Save(Stream stream, SaveFormat saveFormat)
    {
      Tools.Write(stream, saveFormat == SaveFormat.Docx ? Docx : saveFormat == SaveFormat.Pdf ? Pdf() : Tools.Office(Docx, ".docx", "doc:MS Word 97"));
    }

    public void Save(Stream stream, Saving.SaveOptions saveOptions) { Save(stream, SaveFormat.Pdf); }

    string Text()
    {
      string text = "";
      Edit(wd => text = string.Join("\r\n", wd.MainDocumentPart.Document.Body.Descendants<W.Paragraph>().Select(p => string.Concat(p.Descendants<W.Text>().Select(t => t.Text)))), false);
      return text;
    }
  }
}
