using System;
using System.Collections.Generic;

namespace PDFConvert.bllConvert
{
  public static class Fpagenum
  {
    public static string strMergeNum(string s, bool b) { return s; }
    public static List<int> GetPage(string s, int total, string all) { return null; }
    public static string numberDeduction(string s, string all, int total) { return ""; }
    public static string strRemoveTrim(string s, bool b) { return s; }
    public static string analyzeInterval(int start, int count, int interval) { return ""; }
    public static string analyzeOddEven(int page, bool odd) { return ""; }
    public static string filePageCountGet(string path) { return ""; }
  }
}
