using System;

namespace PDFConvert.WinForm
{
    public class ErrorMessageArgs : EventArgs
    {
        public string message;

        public ErrorMessageArgs(string message)
        {
            this.message = message;
        }
    }
}
