// Stand-in for the paid Aspose.Slides library: the slides of a presentation.
namespace Aspose.Slides
{
  public class SlideCollection
  {
    public int Count { get { throw new System.NotImplementedException(); } }
  }
}
