namespace PDFConvert.WinForm
{
    public delegate void ErrorMessageHandler(object sender, ErrorMessageArgs args);
}
