using System.Windows.Forms;

namespace PDFConvert.WinForm.Ucontrol
{
    public class ucTextBoxListView : TextBox
    {
        public string WaterText { get; set; }
    }
}
