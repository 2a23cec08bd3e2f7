// Stand-in for the paid Aspose.Cells library: one sheet (an NPOI sheet).
namespace Aspose.Cells
{
  public class Worksheet
  {
    public string Name { get { throw new System.NotImplementedException(); } }
    public bool IsVisible { set { throw new System.NotImplementedException(); } }
    public void Copy(Worksheet sourceSheet) { throw new System.NotImplementedException(); }
  }
}
