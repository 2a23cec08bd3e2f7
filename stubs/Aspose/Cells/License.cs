// Stand-in for the paid Aspose.Cells library: no licence is needed; a missing licence file throws as the real one does.
namespace Aspose.Cells
{
  public class License
  {
    public void SetLicense(string licenseName)
    {
      if (!System.IO.File.Exists(licenseName)) throw new System.IO.FileNotFoundException(licenseName);
    }
  }
}
