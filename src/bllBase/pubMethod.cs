using System;

namespace PDFConvert.bllBase
{
  public static class pubMethod
  {
    public static string remoteInfoSplit(string s, string key, string type) { return ""; }
    public static void SetFileAttributes(string path) { }
    public static string macAddress() { return ""; }
    public static string cpuSeries() { return ""; }
    public static string GetShortName(string path) { return path; }
    public static string GetFirstString(string s, int n) { return s; }
  }
}
