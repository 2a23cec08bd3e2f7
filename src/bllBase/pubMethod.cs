using System;
using System.IO;
using System.Management;
using System.Text.RegularExpressions;

namespace PDFConvert.bllBase
{
  /// <summary>
  /// 公共方法
  /// </summary>
  public static class pubMethod
  {
    /// <summary>
    /// 从服务器返回的 JSON 文本中取 key 的值；type 为 "string" 时去掉引号
    /// </summary>
    public static string remoteInfoSplit(string response, string key, string type)
    {
      // Matches "key": followed by either a quoted string (backslash escapes allowed) or a bare
      // token that ends at a comma, brace or whitespace. E.g. {"version":"2.1"} gives group 1
      // "\"2.1\"" and group 2 "2.1".
      Match m = Regex.Match(response ?? "", "\"" + Regex.Escape(key) + "\"\\s*:\\s*(\"((?:\\\\.|[^\"\\\\])*)\"|[^,}\\s]*)");
      if (!m.Success) return "";
      // Only the first occurrence of the key is used. Escapes inside a string value come back as
      // written. A null response or a missing key gives "".
      return type == "string" && m.Groups[2].Success ? m.Groups[2].Value : m.Groups[1].Value;
    }

    /// <summary>
    /// 去掉只读、隐藏等属性
    /// </summary>
    public static void SetFileAttributes(string path)
    {
      File.SetAttributes(path, FileAttributes.Normal);
    }

    /// <summary>
    /// 网卡 MAC 地址（WMI），优先已启用的网卡
    /// </summary>
    public static string macAddress()
    {
      string mac = "";
      foreach (ManagementObject mo in new ManagementClass("Win32_NetworkAdapterConfiguration").GetInstances())
      {
        // Adapters without a MAC are skipped.
        if (mo["MACAddress"] == null) continue;
        // The first IP-enabled adapter wins. Otherwise the first adapter with any MAC is kept as
        // the fallback.
        if ((bool)mo["IPEnabled"]) return mo["MACAddress"].ToString();
        if (mac == "") mac = mo["MACAddress"].ToString();
      }
      return mac;
    }

    /// <summary>
    /// CPU 序列号（WMI Win32_Processor.ProcessorId）
    /// </summary>
    public static string cpuSeries()
    {
      foreach (ManagementObject mo in new ManagementClass("Win32_Processor").GetInstances())
        if (mo["ProcessorId"] != null) return mo["ProcessorId"].ToString();
      // Returns "" when no processor reports an ID.
      return "";
    }

    /// <summary>
    /// 短路径名；这里没有 8.3 短名，路径原样返回
    /// </summary>
    public static string GetShortName(string path)
    {
      return path;
    }

    /// <summary>
    /// 取前 length 个字节宽度的字符（中日韩文字算 2）
    /// </summary>
    public static string GetFirstString(string stringToSub, int length)
    {
      // Any char above 0xFF counts as width 2. E.g. "ab中文" with length 4 gives "ab中": the widths
      // reach 1, 2, 4, and the next char would make 6. stringToSub must not be null.
      int width = 0, i = 0;
      for (; i < stringToSub.Length; i++)
      {
        width += stringToSub[i] > 0xFF ? 2 : 1;
        if (width > length) break;
      }
      return stringToSub.Substring(0, i);
    }
  }
}
