namespace PDFConvert.WinForm
{
    public class frmAutoUpdate : bllSkinForm.SkinChild
    {
        public bool cancelShow = true;
    }
}
