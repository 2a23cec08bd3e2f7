// Stand-in for the paid Aspose.Pdf library: a rectangle in points.
namespace Aspose.Pdf
{
  public class Rectangle
  {
    public double LLX, LLY, URX, URY;
    public Rectangle(double llx, double lly, double urx, double ury) { LLX = llx; LLY = lly; URX = urx; URY = ury; }
  }
}
