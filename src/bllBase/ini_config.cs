using System;
using System.IO;
using System.Windows.Forms;

namespace PDFConvert.bllBase
{
  /// <summary>
  /// 程序目录下 config.ini / Set.ini 的读写
  /// </summary>
  public class ini_config
  {
    // 最近一次构造的文件，静态 read_ini 和 reg 读写它；默认 config.ini
    private static string curFile = "config.ini";
    private readonly string fileName;

    public ini_config(string file)
    {
      fileName = file;
      curFile = file;
    }

    internal static IniFile Current
    {
      get { return Open(curFile); }
    }

    private static IniFile Open(string file)
    {
      return new IniFile(Path.Combine(Application.StartupPath, file));
    }

    /// <summary>
    /// 读当前文件；没有的键（如 Set.ini 里没有的 [App]）再从 config.ini 读；不会返回 null
    /// </summary>
    public static string read_ini(string key, string section)
    {
      string value = Current.IniReadValue(section, key, "");
      if (value == "" && !string.Equals(curFile, "config.ini", StringComparison.OrdinalIgnoreCase))
        value = Open("config.ini").IniReadValue(section, key, "");
      return value;
    }

    public bool write_ini(string key, string value, string section)
    {
      Open(fileName).IniWriteValue(section, key, value, null);
      return true;
    }

    /// <summary>
    /// 两段键名，如 write_ini("vip", "status", "1", "REG") 写 [REG] vip_status=1
    /// </summary>
    public bool write_ini(string key, string subKey, string value, string section)
    {
      return write_ini(key + "_" + subKey, value, section);
    }
  }
}
