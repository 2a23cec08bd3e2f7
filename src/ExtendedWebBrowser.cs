using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PDFConvert.WinForm
{
    /// <summary>
    /// 在打开新窗口之前发出 BeforeNewWindow（参数为 WebBrowserExtendedNavigatingEventArgs），处理者可置 Cancel 取消。
    /// 用托管的 NewWindow / Navigating 事件，不挂 COM 事件接收器
    /// </summary>
    public class ExtendedWebBrowser : WebBrowser
    {
        public event EventHandler BeforeNewWindow;

        private bool OnBeforeNewWindow(string url, string frame)
        {
            WebBrowserExtendedNavigatingEventArgs args = new WebBrowserExtendedNavigatingEventArgs(url, frame);
            this.BeforeNewWindow?.Invoke(this, args);
            return args.Cancel;
        }

        protected override void OnNewWindow(CancelEventArgs e)
        {
            // 新窗口的地址就是鼠标所指链接，显示在状态文字里
            if (this.OnBeforeNewWindow(this.StatusText ?? string.Empty, "_blank"))
                e.Cancel = true;
            base.OnNewWindow(e);
        }

        protected override void OnNavigating(WebBrowserNavigatingEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.TargetFrameName) && e.Url != null && this.OnBeforeNewWindow(e.Url.ToString(), e.TargetFrameName))
                e.Cancel = true;
            base.OnNavigating(e);
        }
    }
}
