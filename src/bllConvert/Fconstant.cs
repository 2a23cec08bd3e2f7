using System;

namespace PDFConvert.bllConvert
{
  public static class Fconstant
  {
    public enum FORMAT { Word, Excel, PPT, HTML, TXT, IMG, IMG2PDF, PDF, OFD2PDF, AI2PDF, PDFSplit, PDFMerge, PDFCompress, PDFDeSecrit, ExtractImg, tPDF, tWORD, tTXT, tMOBI, tEPUB, XPS2PDF }
    public enum picFormat { Bmp, Emf, Gif, Jpeg, Png, Tiff, Wmf }
    public enum tsplitpagemode { splitpagemode1 = 1, splitpagemode2, splitpagemode3, splitpagemode4, splitpagemode5 }
    public struct SplitSettings { public tsplitpagemode split_page_mode; public int split_page_interval; }
    public struct WaterSettings { public int int_mode; public string textStamp; public string imageStamp; }
    public static SplitSettings g_splitsettings;
    public static WaterSettings g_WaterSettings;
    public static picFormat pictureFormat;
    public static void memoryDispose(object owner) { }
    public static bool IsMatched(string ext, FORMAT f) { return true; }
    public static bool ChekFileExt(string ext, FORMAT f) { return true; }
    public static string GetFunFileExt(FORMAT f, string m11, string m12, string m13, string m14, string m25, string m32, string m33, string m34, string m35) { return ""; }
  }
}
