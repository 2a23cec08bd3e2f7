using System;

namespace PDFConvert.bllBase
{
  public class ini_config
  {
    public ini_config(string file) { }
    public static string read_ini(string key, string section) { return ""; }
    public bool write_ini(string key, string value, string section) { return true; }
    public bool write_ini(string a, string b, string c, string d) { return true; }
  }
}
