// Stands in for the resource images the project's Resources.resx once embedded (not in the repository):
// blank placeholders drawn in code, in the sizes the forms draw them (60-px title bar, 40-px window buttons).
using System.Drawing;

namespace PDFConvert.WinForm.Properties
{
    internal static class Resources
    {
        private static readonly Color titleBlue = Color.FromArgb(43, 125, 225);
        private static readonly Color hover = Color.FromArgb(60, 255, 255, 255);

        private static Bitmap Blank(int width, int height, Color color)
        {
            Bitmap bmp = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bmp)) g.Clear(color);
            return bmp;
        }

        private static Bitmap Spot(Color color)
        {
            Bitmap bmp = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bmp)) g.FillEllipse(new SolidBrush(color), 5, 5, 6, 6);
            return bmp;
        }

        // 标题栏
        internal static Bitmap topLeft => Blank(204, 60, titleBlue);
        internal static Bitmap topRight => Blank(10, 60, titleBlue);
        // 标题栏按钮
        internal static Bitmap window_close => Blank(35, 30, Color.Transparent);
        internal static Bitmap window_close_h => Blank(35, 30, hover);
        internal static Bitmap widow_max => Blank(40, 30, Color.Transparent);
        internal static Bitmap widow_max_h => Blank(40, 30, hover);
        internal static Bitmap widow_Restore => Blank(40, 30, Color.Transparent);
        internal static Bitmap widow_Restore_h => Blank(40, 30, hover);
        internal static Bitmap widow_min => Blank(40, 30, Color.Transparent);
        internal static Bitmap widow_min_h => Blank(40, 30, hover);
        // 语言菜单
        internal static Bitmap icon_spot => Spot(Color.Gray);
        internal static Bitmap icon_spot_blue => Spot(titleBlue);
        // FrmPay, frmRegTips
        internal static Bitmap close_01 => Blank(20, 30, Color.Transparent);
        internal static Bitmap content => Blank(32, 32, Color.Transparent);
    }
}
