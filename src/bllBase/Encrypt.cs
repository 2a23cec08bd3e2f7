using System;

namespace PDFConvert.bllBase
{
  public static class Encrypt
  {
    public static string appProgName = "";
  }
}
