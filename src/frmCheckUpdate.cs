namespace PDFConvert.WinForm
{
    public class frmCheckUpdate : bllSkinForm.SkinChild
    {
    }
}
