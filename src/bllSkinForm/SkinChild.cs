using System;
using System.Drawing;
using System.Windows.Forms;

namespace PDFConvert.bllSkinForm
{
  /// <summary>
  /// 对话框皮肤：无边框，顶部 34 像素的彩色标题栏（白色标题画在上面），按住标题栏可拖动
  /// </summary>
  public class SkinChild : Form
  {
    private const int TitleHeight = 34;
    private Point dragStart;
    private bool dragging;

    public SkinChild()
    {
      FormBorderStyle = FormBorderStyle.None;
    }

    protected override void OnPaintBackground(PaintEventArgs e)
    {
      // The title bar is painted over the default background, so the base call must come first.
      base.OnPaintBackground(e);
      using (SolidBrush brush = new SolidBrush(Color.FromArgb(1, 122, 245)))
        e.Graphics.FillRectangle(brush, 0, 0, Width, TitleHeight);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      base.OnMouseDown(e);
      // Only a left press inside the top 34 pixels starts a drag.
      dragging = e.Button == MouseButtons.Left && e.Y < TitleHeight;
      dragStart = e.Location;
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      base.OnMouseMove(e);
      // e is client-relative. Moving by the offset from the press point keeps that point under the
      // cursor.
      if (dragging) Location = new Point(Location.X + e.X - dragStart.X, Location.Y + e.Y - dragStart.Y);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      base.OnMouseUp(e);
      dragging = false;
    }
  }
}
