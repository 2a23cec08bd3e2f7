namespace PDFConvert.WinForm
{
    public class frmEmail : bllSkinForm.SkinChild
    {
    }
}
