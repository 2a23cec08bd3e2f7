using System;
using System.Collections.Generic;

namespace PDFConvert.bllConvert
{
  /// <summary>
  /// 转换的全局设置和各功能支持的文件类型
  /// </summary>
  public static class Fconstant
  {
    /// <summary>
    /// 转换目标（功能）
    /// </summary>
    public enum FORMAT { Word, Excel, PPT, HTML, TXT, IMG, IMG2PDF, PDF, OFD2PDF, AI2PDF, PDFSplit, PDFMerge, PDFCompress, PDFDeSecrit, ExtractImg, tPDF, tWORD, tTXT, tMOBI, tEPUB, XPS2PDF }

    /// <summary>
    /// 输出图片格式，默认 (picFormat)3 = Jpeg
    /// </summary>
    public enum picFormat { Bmp, Emf, Gif, Jpeg, Png, Tiff, Wmf }

    /// <summary>
    /// PDF 分割方式：1 每页一个文件，2 奇数页，3 偶数页，4 按 ';' 分的页码段，5 按间隔页数
    /// </summary>
    public enum tsplitpagemode { splitpagemode1 = 1, splitpagemode2, splitpagemode3, splitpagemode4, splitpagemode5 }

    public struct SplitSettings
    {
      public tsplitpagemode split_page_mode;
      public int split_page_interval;
    }

    /// <summary>
    /// 水印设置：int_mode 1 文字，2 图片
    /// </summary>
    public struct WaterSettings
    {
      public int int_mode;
      public string textStamp;
      public string imageStamp;
    }

    /// <summary>
    /// Global defaults shared by all conversions: one file per page, empty stamp text and image,
    /// JPEG output.
    /// </summary>
    public static SplitSettings g_splitsettings = new SplitSettings { split_page_mode = tsplitpagemode.splitpagemode1 };
    /// <summary>
    /// int_mode starts at 0, which is neither the text mode nor the image mode.
    /// </summary>
    public static WaterSettings g_WaterSettings = new WaterSettings { textStamp = "", imageStamp = "" };
    public static picFormat pictureFormat = picFormat.Jpeg;

    /// <summary>
    /// Each list is extensions with leading dots, so lists can be concatenated, e.g. pdf + ppt =
    /// ".pdf.ppt.pptx".
    /// </summary>
    private const string pdf = ".pdf", word = ".doc.docx", excel = ".xls.xlsx", ppt = ".ppt.pptx", img = ".jpg.jpeg.gif.bmp.png.tif.tiff", ebook = ".epub.mobi.azw3.fb2";

    /// <summary>
    /// 各功能接受的源文件类型
    /// </summary>
    private static string SourceExt(FORMAT format)
    {
      // The Word, Excel and PPT targets take every office type except their own. PDF takes Word
      // files, OFD2PDF takes Excel files and AI2PDF takes PowerPoint files. Split, merge, compress
      // and the other unlisted functions take only PDF.
      switch (format)
      {
        case FORMAT.Word: return pdf + ppt + excel;
        case FORMAT.Excel: return pdf + ppt + word;
        case FORMAT.PPT: return pdf + excel + word;
        case FORMAT.HTML:
        case FORMAT.TXT:
        case FORMAT.IMG: return pdf + word + ppt + excel;
        case FORMAT.IMG2PDF: return img;
        case FORMAT.PDF: return word;
        case FORMAT.OFD2PDF: return excel;
        case FORMAT.AI2PDF: return ppt;
        case FORMAT.tPDF: return ebook + ".txt.docx";
        case FORMAT.tWORD: return ebook + ".txt.pdf";
        case FORMAT.tTXT: return ebook + ".pdf.docx";
        case FORMAT.tMOBI: return ".epub.azw3.fb2.txt.pdf.docx";
        case FORMAT.tEPUB: return ".mobi.azw3.fb2.txt.pdf.docx";
        case FORMAT.XPS2PDF: return ".caj.pdf";
        default: return pdf;
      }
    }

    /// <summary>
    /// 添加文件时：扩展名（如 ".PDF"）是否为当前功能支持的类型
    /// </summary>
    public static bool IsMatched(string ext, FORMAT format)
    {
      ext = (ext ?? "").ToLower();
      // Splitting on '.' leaves "" at index 0, so "> 0" skips it. The leading dot is stripped from
      // ext. "" and "." are rejected. Matching is by whole segment, so ".doc" never matches
      // through "docx".
      return ext.Length > 1 && Array.IndexOf(SourceExt(format).Split('.'), ext.Substring(1)) > 0;
    }

    /// <summary>
    /// 转换前：检查文件格式（小写扩展名）是否正确
    /// </summary>
    public static bool ChekFileExt(string ext, FORMAT format)
    {
      return IsMatched(ext, format);
    }

    /// <summary>
    /// 当前功能接受的文件类型名称（frmMainInfo 的 MSG_11 PDF、12 Word、13 Excel、14 PowerPoint、25 图片、32 电子书、33 CAJ、34 文本；没有功能接受 XPS，MSG_35 不用）
    /// </summary>
    public static string GetFunFileExt(FORMAT format, string MSG_11, string MSG_12, string MSG_13, string MSG_14, string MSG_25, string MSG_32, string MSG_33, string MSG_34, string MSG_35)
    {
      List<string> names = new List<string>();
      // The trailing '.' lets every check look for ".ext.", so the last extension matches too and
      // ".doc" cannot match inside ".docx". Word is detected only by .docx and images only by
      // .jpg. Names follow the order of these checks.
      string ext = SourceExt(format) + ".";
      if (ext.Contains(".epub.") || ext.Contains(".mobi.")) names.Add(MSG_32);
      if (ext.Contains(".pdf.")) names.Add(MSG_11);
      if (ext.Contains(".docx.")) names.Add(MSG_12);
      if (ext.Contains(".xlsx.")) names.Add(MSG_13);
      if (ext.Contains(".pptx.")) names.Add(MSG_14);
      if (ext.Contains(".jpg.")) names.Add(MSG_25);
      if (ext.Contains(".caj.")) names.Add(MSG_33);
      if (ext.Contains(".txt.")) names.Add(MSG_34);
      // No matching type gives "".
      return string.Join(", ", names.ToArray());
    }

    /// <summary>
    /// 释放内存
    /// </summary>
    public static void memoryDispose(object owner)
    {
      // Forces a full collection, then blocks the calling thread until pending finalizers have
      // run.
      GC.Collect();
      GC.WaitForPendingFinalizers();
    }
  }
}
