// Stand-in for the paid Aspose.Slides library: source formats.
namespace Aspose.Slides
{
  public enum LoadFormat { Auto, Ppt }
}
