using System.Drawing;
using System.Windows.Forms;

namespace PDFConvert.WinForm.Ucontrol
{
    public class ucPicNavigationBar : UserControl
    {
        public string LabContext { get; set; }
        public Font menuFont { get; set; }
    }
}
