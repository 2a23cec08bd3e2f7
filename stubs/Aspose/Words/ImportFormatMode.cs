// Stand-in for the paid Aspose.Words library: how AppendDocument imports.
namespace Aspose.Words
{
  public enum ImportFormatMode { KeepSourceFormatting }
}
