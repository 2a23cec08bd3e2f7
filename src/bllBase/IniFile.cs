using System;

namespace PDFConvert.bllBase
{
  public class IniFile
  {
    public IniFile(string path) { }
    public string IniReadValue(string section, string key, string def) { return ""; }
    public string IniReadValue(string section, string key, string def, string encoding, int size) { return ""; }
    public void IniWriteValue(string section, string key, string value, string encoding) { }
  }
}
