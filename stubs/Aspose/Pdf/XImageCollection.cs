// Stand-in for the paid Aspose.Pdf library: the images of a page, 1-based.
using System.Collections.Generic;
using System.Linq;
using UglyToad.PdfPig.Content;

namespace Aspose.Pdf
{
  public class XImageCollection
  {
    readonly List<IPdfImage> images;
    internal XImageCollection(IEnumerable<IPdfImage> pageImages) { images = pageImages.ToList(); }
    public int Count { get { return images.Count; } }
    public XImage this[int index] { get { return new XImage(images[index - 1]); } }
  }
}
