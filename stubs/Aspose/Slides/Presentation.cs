// Stand-in for the paid Aspose.Slides library: a .ppt/.pptx file that LibreOffice turns into PDF, one page per slide.
using System.IO;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace Aspose.Slides
{
  public class Presentation : System.IDisposable
  {
    readonly string path;
    byte[] pdf;

    public Presentation(string file, LoadOptions loadOptions)
    {
      if (!File.Exists(file)) throw new FileNotFoundException(file);
      path = file;
    }

    internal byte[] Pdf() { lock (this) return pdf ?? (pdf = Tools.Office(File.ReadAllBytes(path), Path.GetExtension(path).ToLower(), "pdf")); }

    public SlideCollection Slides { get { return new SlideCollection(this); } }

    public void Save(Stream stream, Export.SaveFormat format) { Tools.Write(stream, Pdf()); }

    /// <summary>Only the given 1-based slides, as PDF.</summary>
    public void Save(Stream stream, int[] slides, Export.SaveFormat format)
    {
      PdfDocument all = PdfReader.Open(new MemoryStream(Pdf()), PdfDocumentOpenMode.Import), some = new PdfDocument();
      foreach (int n in slides) some.AddPage(all.Pages[n - 1]);
      MemoryStream ms = new MemoryStream();
      some.Save(ms, false);
      Tools.Write(stream, ms.ToArray());
    }

    public void Dispose() { }
  }
}
