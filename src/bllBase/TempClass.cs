using System;

namespace PDFConvert.bllBase
{
  public class TempClass
  {
    public int Index, Process;
    public TempClass(int index, int process) { Index = index; Process = process; }
  }
}
