namespace PDFConvert.WinForm.Ucontrol
{
    public class ItemInfomation
    {
        public ItemInfomation(string fileFullPath)
        {
            this.FileFullPath = fileFullPath;
        }

        public string FileFullPath { get; set; }
        public string FileFullConvertPath { get; set; }
        public StatusType Status { get; set; }
        public int PersentValue { get; set; }
        public bool HasError { get; set; }
        public string pageRangeSave = "";
        public string ConvertFormat = "";
    }
}
