using System;

namespace PDFConvert
{
  /// <summary>
  /// 激活报告的参数和发送（厂商的统计服务在此不可达，不重建）
  /// </summary>
  public static class Version
  {
    /// <summary>
    /// 报告参数："Version" 为当前版本；服务地址、数据没有配置，返回 ""
    /// </summary>
    public static string GetParamName(string name)
    {
      return name == "Version" ? PDFConvert.WinForm.Program.httpVersionCurrent : "";
    }

    /// <summary>
    /// 发送激活结果：没有可达的服务，不发送，也不抛异常
    /// </summary>
    public static void Post(string url, string data, string progName, string version, string regCode, string windowName, string result)
    {
    }

    /// <summary>
    /// 注册成功后的标题，原样使用
    /// </summary>
    public static string appReg(string title)
    {
      return title;
    }
  }
}
