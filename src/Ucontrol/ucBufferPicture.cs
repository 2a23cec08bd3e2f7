using System.Windows.Forms;

namespace PDFConvert.WinForm.Ucontrol
{
    public class ucBufferPicture : PictureBox
    {
    }
}
