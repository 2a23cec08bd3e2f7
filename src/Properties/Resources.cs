// Stands in for the resource images the project's Resources.resx once embedded (not in the repository):
// placeholders drawn in code, in the sizes the forms draw them (60-px title bar, 40-px window buttons with a glyph);
// close_01 is the placeholder file images/childClose/close_01.png.
using System.Drawing;
using System.Windows.Forms;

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

        // 标题栏按钮：空白底上一个白色符号，好让人找得到
        private static Bitmap Button(int width, Color color, string glyph)
        {
            Bitmap bmp = Blank(width, 30, color);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font("Arial", 11))
                g.DrawString(glyph, font, Brushes.White, new RectangleF(0, 0, width, 30), new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });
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
        internal static Bitmap topRight => Blank(800, 60, titleBlue);
        // 标题栏按钮
        internal static Bitmap window_close => Button(35, Color.Transparent, "×");
        internal static Bitmap window_close_h => Button(35, hover, "×");
        internal static Bitmap widow_max => Button(40, Color.Transparent, "□");
        internal static Bitmap widow_max_h => Button(40, hover, "□");
        internal static Bitmap widow_Restore => Button(40, Color.Transparent, "❐");
        internal static Bitmap widow_Restore_h => Button(40, hover, "❐");
        internal static Bitmap widow_min => Button(40, Color.Transparent, "–");
        internal static Bitmap widow_min_h => Button(40, hover, "–");
        // 语言菜单
        internal static Bitmap icon_spot => Spot(Color.Gray);
        internal static Bitmap icon_spot_blue => Spot(titleBlue);
        // FrmPay, frmRegTips
        internal static Bitmap close_01 => new Bitmap(Application.StartupPath + "/images/childClose/close_01.png");
        internal static Bitmap content => Blank(32, 32, Color.Transparent);
    }
}
