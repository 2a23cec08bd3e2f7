using System;

namespace PDFConvert.bllBase
{
  public static class GetINI
  {
    public static string Language_Load(string lan, string section, string key) { return ""; }
    public static string[] Language_Load(string lan, string section, string[] keys) { return keys; }
    public static string strReplace(string s, string token, params string[] v) { return s; }
  }
}
