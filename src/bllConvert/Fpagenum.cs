using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace PDFConvert.bllConvert
{
  /// <summary>
  /// 页码范围（从 1 开始），如 "1-3,5"；';' 分开的各段各自输出一个文件
  /// </summary>
  public static class Fpagenum
  {
    /// <summary>
    /// 整理用户输入的页码：全角符号换成半角，去掉空格，每段排序合并，如 "5, 3-1" 为 "1-3,5"；没有数字（如“全部”）时原样返回
    /// </summary>
    public static string strMergeNum(string strPages, bool merge)
    {
      // Null gives "". Input with no digit is returned trimmed, so the "all" text passes through.
      if (strPages == null) return "";
      if (!Regex.IsMatch(strPages, "\\d")) return strPages.Trim();
      List<string> parts = new List<string>();
      // Each ';' segment is sorted and merged on its own, and empty segments are dropped. E.g.
      // "3-1;;5" gives "1-3;5".
      foreach (string part in Normalize(strPages).Split(';'))
      {
        string s = Join(Parse(part));
        if (s != "") parts.Add(s);
      }
      return string.Join(";", parts.ToArray());
    }

    /// <summary>
    /// 展开页码，只留 1..total 内的页；空或“全部”时返回 null（调用方取所有页）
    /// </summary>
    public static List<int> GetPage(string strPages, int total, string allText)
    {
      // Null means all pages. An explicit range with no page inside 1..total returns an empty
      // list, not null. allText matches anywhere in the input.
      if (string.IsNullOrEmpty(strPages) || strPages.Trim() == "" || (!string.IsNullOrEmpty(allText) && strPages.Contains(allText))) return null;
      List<int> pages = new List<int>();
      // ';' is treated like ',' here, so all segments merge into one sorted, distinct set.
      foreach (int p in Parse(Normalize(strPages)))
        if (p >= 1 && p <= total) pages.Add(p);
      return pages;
    }

    /// <summary>
    /// 要删除的页（1..total 中不在范围内的页），使文档只剩所选页；空或“全部”时返回 ""
    /// </summary>
    public static string numberDeduction(string strPages, string allText, int total)
    {
      // Both "all" and a range with no valid page give "", so nothing is deleted. E.g. "2-3" with
      // total 5 gives "1,4-5".
      List<int> keep = GetPage(strPages, total, allText);
      if (keep == null || keep.Count == 0) return "";
      List<int> drop = new List<int>();
      for (int i = 1; i <= total; i++) if (!keep.Contains(i)) drop.Add(i);
      return Join(drop);
    }

    /// <summary>
    /// 去掉页码中的空白
    /// </summary>
    public static string strRemoveTrim(string strPages, bool merge)
    {
      return strPages == null ? "" : Regex.Replace(strPages, "\\s", "");
    }

    /// <summary>
    /// 从 start 起 interval 页的范围（"5-8"，单页为 "5"），不超过 pageCount；start 超出时返回 ""
    /// </summary>
    public static string analyzeInterval(int start, int pageCount, int interval)
    {
      if (start < 1 || start > pageCount) return "";
      // An interval below 1 counts as 1. E.g. start 5, interval 4, pageCount 6 gives "5-6".
      int end = Math.Min(start + Math.Max(interval, 1) - 1, pageCount);
      return end == start ? start.ToString() : start + "-" + end;
    }

    /// <summary>
    /// 奇偶页：页的奇偶与 odd 相符时返回页码，否则 ""
    /// </summary>
    public static string analyzeOddEven(int page, bool odd)
    {
      // Zero and negative pages never count as odd.
      return (page % 2 == 1) == odd ? page.ToString() : "";
    }

    /// <summary>
    /// 文件的页数（幻灯片数、工作表数），图片为 1；读不出或不分页的类型返回 ""
    /// </summary>
    public static string filePageCountGet(string fullPath)
    {
      // Any load failure is swallowed and gives "", the same as an unsupported type.
      try
      {
        switch (System.IO.Path.GetExtension(fullPath).ToLower())
        {
          case ".pdf":
          // CAJ files are opened with the PDF loader.
          case ".caj":
            return new Aspose.Pdf.Document(fullPath).Pages.Count.ToString();
          case ".doc":
          case ".docx":
            return new Aspose.Words.Document(fullPath).PageCount.ToString();
          case ".xls":
          case ".xlsx":
            // The count is worksheets, not printed pages. The stream is disposed after counting.
            using (System.IO.FileStream fs = new System.IO.FileStream(fullPath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
              return new Aspose.Cells.Workbook(fs).Worksheets.Count.ToString();
          case ".ppt":
          case ".pptx":
            using (Aspose.Slides.Presentation ppt = new Aspose.Slides.Presentation(fullPath, new Aspose.Slides.LoadOptions(Aspose.Slides.LoadFormat.Auto)))
              return ppt.Slides.Count.ToString();
          case ".jpg":
          case ".jpeg":
          case ".gif":
          case ".bmp":
          case ".png":
          case ".tif":
          case ".tiff":
            return "1";
        }
      }
      catch { }
      return "";
    }

    private static string Normalize(string s)
    {
      // Maps full-width comma, ideographic comma and full-width semicolon to ',' and ';'.
      // Full-width dashes and tildes become '-'.
      s = s.Replace('，', ',').Replace('、', ',').Replace('；', ';').Replace('－', '-').Replace('—', '-').Replace('～', '-').Replace('~', '-');
      // Spaces around '-' are removed first, then any remaining whitespace becomes ','. E.g. "1 -
      // 3 5" gives "1-3,5".
      return Regex.Replace(Regex.Replace(s.Trim(), "\\s*-\\s*", "-"), "\\s+", ",");
    }

    // 一段页码（',' 分隔，"a-b" 为范围，反写也可）展开为排好序的页
    private static List<int> Parse(string s)
    {
      SortedSet<int> pages = new SortedSet<int>();
      // An item that is neither a number nor a two-part range, such as "a", "-3" or "1-2-3", is
      // skipped. Duplicates collapse.
      foreach (string item in s.Split(',', ';'))
      {
        // Reversed ranges work: "5-3" gives 3, 4, 5.
        string[] ab = item.Split('-');
        int a, b;
        if (ab.Length == 1 && int.TryParse(ab[0], out a)) pages.Add(a);
        else if (ab.Length == 2 && int.TryParse(ab[0], out a) && int.TryParse(ab[1], out b))
          for (int i = Math.Min(a, b); i <= Math.Max(a, b); i++) pages.Add(i);
      }
      return new List<int>(pages);
    }

    // 排好序的页写成 "1-3,5"
    private static string Join(List<int> pages)
    {
      // Input must be sorted and distinct. Each run of consecutive pages becomes "a-b".
      List<string> items = new List<string>();
      for (int i = 0; i < pages.Count; i++)
      {
        int j = i;
        while (j + 1 < pages.Count && pages[j + 1] == pages[j] + 1) j++;
        items.Add(j == i ? pages[i].ToString() : pages[i] + "-" + pages[j]);
        i = j;
      }
      return string.Join(",", items.ToArray());
    }
  }
}
