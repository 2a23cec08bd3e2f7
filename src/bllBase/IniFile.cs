using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PDFConvert.bllBase
{
  /// <summary>
  /// INI 文件读写（托管实现，代替 kernel32 的 GetPrivateProfileString/WritePrivateProfileString）
  /// </summary>
  public class IniFile
  {
    private static readonly object sync = new object();
    public string path;

    public IniFile(string INIPath)
    {
      path = LocalPath(INIPath);
    }

    public string IniReadValue(string Section, string Key, string Default)
    {
      return IniReadValue(Section, Key, Default, null, 0);
    }

    /// <summary>
    /// 按给定编码读取；size 与 Win32 的缓冲区一样，最多返回 size-1 个字符
    /// </summary>
    public string IniReadValue(string Section, string Key, string Default, string encoding, int size)
    {
      string value;
      if (!Read(path, GetEncoding(encoding)).TryGetValue(Section + "\n" + Key, out value)) value = Default;
      if (size > 0 && value.Length >= size) value = value.Substring(0, size - 1);
      return value;
    }

    public void IniWriteValue(string Section, string Key, string Value, string encoding)
    {
      Encoding enc = GetEncoding(encoding);
      lock (sync)
      {
        List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path, enc)) : new List<string>();
        string section = null;
        int end = -1;
        for (int n = 0; n < lines.Count; n++)
        {
          string t = lines[n].Trim();
          if (t.StartsWith("[") && t.EndsWith("]")) { section = t.Substring(1, t.Length - 2).Trim(); if (Same(section, Section)) end = n + 1; continue; }
          if (!Same(section, Section) || t == "") continue;
          end = n + 1;
          int i = t.IndexOf('=');
          if (i > 0 && Same(t.Substring(0, i).Trim(), Key)) { lines[n] = Key + "=" + Value; end = -2; break; }
        }
        if (end == -1) { lines.Add("[" + Section + "]"); lines.Add(Key + "=" + Value); }
        else if (end >= 0) lines.Insert(end, Key + "=" + Value);
        File.WriteAllLines(path, lines.ToArray(), enc);
      }
    }

    /// <summary>
    /// 读出全部键值，键为 "节\n键"（不区分大小写，同名取第一个）
    /// </summary>
    internal static Dictionary<string, string> Read(string file, Encoding enc)
    {
      Dictionary<string, string> dic = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
      lock (sync)
      {
        if (!File.Exists(file)) return dic;
        string section = "";
        foreach (string line in File.ReadAllLines(file, enc))
        {
          string t = line.Trim();
          int i = t.IndexOf('=');
          if (t.StartsWith("[") && t.EndsWith("]")) section = t.Substring(1, t.Length - 2).Trim();
          else if (i > 0 && !dic.ContainsKey(section + "\n" + t.Substring(0, i).Trim()))
            dic.Add(section + "\n" + t.Substring(0, i).Trim(), t.Substring(i + 1).Trim());
        }
      }
      return dic;
    }

    /// <summary>
    /// Windows 写法的路径（"\\"、大小写不符）换成本机存在的文件
    /// </summary>
    internal static string LocalPath(string file)
    {
      file = file.Replace('\\', Path.DirectorySeparatorChar);
      string dir = Path.GetDirectoryName(file);
      if (!File.Exists(file) && Directory.Exists(dir))
        foreach (string f in Directory.GetFiles(dir))
          if (Same(Path.GetFileName(f), Path.GetFileName(file))) return f;
      return file;
    }

    private static bool Same(string a, string b)
    {
      return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
    }

    // 未指定时用 UTF-8（不写 BOM）
    private static Encoding GetEncoding(string encoding)
    {
      if (string.IsNullOrEmpty(encoding) || Same(encoding, "utf-8")) return new UTF8Encoding(false);
      return Encoding.GetEncoding(encoding);
    }
  }
}
