// Stand-in for the paid Aspose.Pdf library: page margins (the image paragraphs fill the page).
namespace Aspose.Pdf
{
  public class MarginInfo
  {
    public double Bottom { get; set; }
    public double Top { get; set; }
    public double Left { get; set; }
    public double Right { get; set; }
  }
}
