using System;

namespace PDFConvert.bllBase
{
  public static class Encrypt
  {
    // 激活报告里的程序名
    public static string appProgName = "PDFConvert";
  }
}
