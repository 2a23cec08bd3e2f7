using System;
using System.Security.Cryptography;
using System.Text;

namespace PDFConvert.bllBase
{
  /// <summary>
  /// 注册：机器码、注册码的计算、保存和校验
  /// </summary>
  public class reg
  {
    /// <summary>
    /// Static, so it is cached for the process and shared by all instances, and WMI is queried only
    /// once.
    /// </summary>
    private static string machineCode;

    /// <summary>
    /// 本机机器码（由网卡 MAC 和 CPU 序列号算出，16 位）
    /// </summary>
    public string machine_code
    {
      get
      {
        // The MAC and CPU ID joined by '|' are hashed under the "MC" kind, and the first 16 hex
        // digits are kept.
        if (machineCode == null) machineCode = Hash("MC", pubMethod.macAddress() + "|" + pubMethod.cpuSeries(), 16);
        return machineCode;
      }
    }

    /// <summary>
    /// 由机器码算出对应的注册码（XXXXX-XXXXX-XXXXX-XXXXX）
    /// </summary>
    public string get_reg_code(string machineCode)
    {
      // Null becomes "". The formatting below needs 20 hex digits, which Hash supplies from its
      // 64.
      string code = Hash("REG", machineCode ?? "", 20);
      return code.Substring(0, 5) + "-" + code.Substring(5, 5) + "-" + code.Substring(10, 5) + "-" + code.Substring(15, 5);
    }

    /// <summary>
    /// 保存注册码到当前配置文件（调用方先 new ini_config("config.ini")）的 [REG] RegCode
    /// </summary>
    public bool write_reg_code(string code)
    {
      ini_config.Current.IniWriteValue("REG", "RegCode", code, null);
      return true;
    }

    /// <summary>
    /// 保存的注册码等于本机应有的注册码时才算已注册
    /// </summary>
    public bool Is_Reg()
    {
      // A missing saved code and a code made for another machine both compare unequal.
      return ini_config.read_ini("RegCode", "REG") == get_reg_code(machine_code);
    }

    /// <summary>
    /// The text is uppercased first, so input case never matters. The key includes kind, so machine
    /// and registration codes differ for the same text. length must be at most 64, the hex length
    /// of a SHA-256 digest.
    /// </summary>
    private static string Hash(string kind, string text, int length)
    {
      using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes("PDFConvert." + kind + ".7f3c91e2")))
      {
        byte[] h = hmac.ComputeHash(Encoding.UTF8.GetBytes(text.ToUpper()));
        StringBuilder sb = new StringBuilder();
        foreach (byte b in h) sb.Append(b.ToString("X2"));
        return sb.ToString(0, length);
      }
    }
  }
}
