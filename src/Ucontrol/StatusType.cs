namespace PDFConvert.WinForm.Ucontrol
{
    public enum StatusType
    {
        Ready,
        Start,
        Pause,
        Done,
        Error
    }
}
