using System.Windows.Forms;

namespace PDFConvert.WinForm.Ucontrol
{
    public class ucTextBoxBorder : TextBox
    {
        public string BackGroundText { get; set; }
    }
}
