// Stand-in for the paid Aspose.Words library: no licence is needed; a missing licence file throws as the real one does.
namespace Aspose.Words
{
  public class License
  {
    public void SetLicense(string licenseName)
    {
      if (!System.IO.File.Exists(licenseName)) throw new System.IO.FileNotFoundException(licenseName);
    }
  }
}
