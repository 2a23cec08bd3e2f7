using System.Drawing;
using System.Windows.Forms;

namespace PDFConvert.WinForm.Ucontrol
{
    public class ucProgressBarCircular2_ : UserControl
    {
        public int Value { get; set; }
        public Color ProgressColor { get; set; }
    }
}
