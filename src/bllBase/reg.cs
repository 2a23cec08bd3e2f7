using System;

namespace PDFConvert.bllBase
{
  public class reg
  {
    public string machine_code;
    public bool Is_Reg() { return false; }
    public string get_reg_code(string machineCode) { return ""; }
    public bool write_reg_code(string code) { return true; }
  }
}
