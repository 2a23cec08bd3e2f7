using System;

namespace PDFConvert
{
  public static class Version
  {
    public static string GetParamName(string n) { return ""; }
    public static void Post(string url, string data, string prog, string ver, string regCode, string window, string result) { }
    public static string appReg(string title) { return title; }
  }
}
