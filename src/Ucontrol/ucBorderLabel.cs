using System.Drawing;
using System.Windows.Forms;

namespace PDFConvert.WinForm.Ucontrol
{
    public class ucBorderLabel : Label
    {
        public Color BorderColor { get; set; }
    }
}
