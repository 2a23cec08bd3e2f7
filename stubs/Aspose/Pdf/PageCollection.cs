// Stand-in for the paid Aspose.Pdf library: the pages of a Document, 1-based (PDFsharp pages).
namespace Aspose.Pdf
{
  public class PageCollection
  {
    readonly Document doc;
    internal PageCollection(Document document) { doc = document; }

    public int Count { get { return doc.PageCount; } }
    public Page this[int index]
    {
      get
      {
        if (index < 1 || index > Count) throw new System.IndexOutOfRangeException();
        return new Page(doc, index);
      }
    }

    /// <summary>A new blank page at the end.</summary>
    public Page Add()
    {
      doc.Pdf.AddPage();
      Page page = new Page(doc, Count);
      doc.Drawn.Add(page);
      doc.Version++;
      return page;
    }

    /// <summary>Copies a page of another document to the end; the source stays as it is.</summary>
    public Page Add(Page page)
    {
      doc.Pdf.AddPage(page.Owner.ImportCopy().Pages[page.Number - 1]);
      doc.Version++;
      return new Page(doc, Count);
    }

    public void Add(PageCollection pages)
    {
      for (int i = 1; i <= pages.Count; i++) Add(pages[i]);
    }

    public void Delete()
    {
      while (doc.Pdf.PageCount > 0) doc.Pdf.Pages.RemoveAt(0);
      doc.Drawn.Clear();
      doc.Version++;
    }

    /// <summary>Deletes the given 1-based page numbers, numbered as before the deletion.</summary>
    public void Delete(int[] pages)
    {
      int[] sorted = (int[])pages.Clone();
      System.Array.Sort(sorted);
      for (int i = sorted.Length - 1; i >= 0; i--)
        if (i == sorted.Length - 1 || sorted[i] != sorted[i + 1]) doc.Pdf.Pages.RemoveAt(sorted[i] - 1);
      doc.Version++;
    }

    public void Accept(Text.TextAbsorber absorber)
    {
      System.Text.StringBuilder text = new System.Text.StringBuilder();
      for (int i = 1; i <= Count; i++) text.Append(doc.PageText(i)).Append("\r\n");
      absorber.Text = text.ToString();
    }
  }
}
