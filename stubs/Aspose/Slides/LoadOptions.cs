// Stand-in for the paid Aspose.Slides library: load settings (LibreOffice picks fonts itself).
namespace Aspose.Slides
{
  public class LoadOptions
  {
    public LoadOptions() { }
    public LoadOptions(LoadFormat loadFormat) { LoadFormat = loadFormat; }
    public LoadFormat LoadFormat { get; set; }
    public string DefaultRegularFont { get; set; }
    public string DefaultAsianFont { get; set; }
    public bool OnlyLoadDocumentProperties { get; set; }
  }
}
