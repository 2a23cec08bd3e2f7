// Stand-in for the paid Aspose.Slides library: a .ppt/.pptx file that LibreOffice turns into PDF.
namespace Aspose.Slides
{
  public class Presentation : System.IDisposable
  {
    public Presentation(string file, LoadOptions loadOptions) { throw new System.NotImplementedException(); }
    public SlideCollection Slides { get { throw new System.NotImplementedException(); } }
    public void Save(System.IO.Stream stream, Export.SaveFormat format) { throw new System.NotImplementedException(); }
    public void Save(System.IO.Stream stream, int[] slides, Export.SaveFormat format) { throw new System.NotImplementedException(); }
    public void Dispose() { }
  }
}
