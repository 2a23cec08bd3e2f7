using System;
using System.Windows.Forms;

namespace PDFConvert.WinForm
{
    public class ExtendedWebBrowser : WebBrowser
    {
        public event EventHandler BeforeNewWindow;
    }
}
