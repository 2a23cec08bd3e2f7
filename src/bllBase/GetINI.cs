using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace PDFConvert.bllBase
{
  /// <summary>
  /// 多语言文字：程序目录\语言\Language.ini，节为窗体名或文件名
  /// </summary>
  public static class GetINI
  {
    // 每种语言只解析一次（OnPaint 里也会调用）
    private static readonly Dictionary<string, Dictionary<string, string>> cache = new Dictionary<string, Dictionary<string, string>>();

    public static string Language_Load(string language, string section, string key)
    {
      string value;
      return Texts(language).TryGetValue(section + "\n" + key, out value) ? value.Replace("\\n", "\n") : "";
    }

    /// <summary>
    /// 按位置返回各键的文字
    /// </summary>
    public static string[] Language_Load(string language, string section, string[] keys)
    {
      string[] values = new string[keys.Length];
      for (int i = 0; i < keys.Length; i++) values[i] = Language_Load(language, section, keys[i]);
      return values;
    }

    /// <summary>
    /// 依次用 values 替换 text 里的 token（"$S"）
    /// </summary>
    public static string strReplace(string text, string token, params string[] values)
    {
      foreach (string value in values)
      {
        int i = text.IndexOf(token, StringComparison.Ordinal);
        if (i < 0) break;
        text = text.Substring(0, i) + value + text.Substring(i + token.Length);
      }
      return text;
    }

    private static Dictionary<string, string> Texts(string language)
    {
      // 与 Program.Main 相同：en*、ja/jp、zh-tw/zh-hk，其余为 zh-cn
      string lan = (language ?? "").ToLower();
      if (lan.StartsWith("en")) lan = "en";
      else if (lan.StartsWith("ja") || lan.EndsWith("jp")) lan = "ja";
      else if (lan.StartsWith("zh-tw") || lan.StartsWith("zh-hk")) lan = "zh-tw";
      else lan = "zh-cn";
      lock (cache)
      {
        Dictionary<string, string> texts;
        if (!cache.TryGetValue(lan, out texts))
        {
          texts = IniFile.Read(Path.Combine(Path.Combine(Application.StartupPath, lan), "Language.ini"), new UTF8Encoding(false));
          cache.Add(lan, texts);
        }
        return texts;
      }
    }
  }
}
