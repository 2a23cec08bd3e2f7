using System;

namespace PDFConvert.bllBase
{
  /// <summary>
  /// 工作线程交给主窗口的进度：列表行号和百分比
  /// </summary>
  public class TempClass
  {
    /// <summary>
    /// Index is the list row to update; Process is the percent shown for that row.
    /// </summary>
    public int Index;
    public int Process;

    public TempClass(int index, int process)
    {
      Index = index;
      Process = process;
    }
  }
}
