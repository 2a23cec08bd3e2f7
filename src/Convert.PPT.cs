using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Aspose.Pdf;
using Aspose.Pdf.Devices;
using Document = Aspose.Pdf.Document;

namespace PDFConvert.WinForm
{
    public partial class Convert
    {
        /// <summary>
        /// Copies the listed pages into one document and saves it as .pptx, a slide per page.
        /// </summary>
        protected void FileToPPT_Page(frmMainInfo mainInfo, int startBar, int endBar, Aspose.Pdf.Document pdfDoc, Aspose.Slides.LoadOptions loadOptions, string outPath, List<int> pageLst, ListViewItem lv = null)
        {
            Document doc = new Document();
            PDFConvert.WinForm.Ucontrol.ItemInfomation iteminfo = lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation;
            // Copying takes the first half of the bar, the save the second.
            int bar = (endBar - startBar) / 2;
            for (int i = 0; i < pageLst.Count; i++)
            {
                #region cd区
                if (mainInfo.isClose) break;
                while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                if (!mainInfo.diclst.ContainsKey(iteminfo.FileFullPath)) return;
                #endregion

                Page page = pdfDoc.Pages[pageLst[i]];
                doc.Pages.Add(page);
                page.FreeMemory();
                page.Dispose();
                UpdateProcess(mainInfo, lv, (i + 1) * bar / pageLst.Count + startBar);//进度条风驰电掣
            }
            doc.Save(outPath, new PptxSaveOptions());
            doc.FreeMemory();
            doc.Dispose();
            PDFConvert.bllConvert.Fconstant.memoryDispose(this);
            UpdateProcess(mainInfo, lv, endBar);
        }

        /// <summary>
        /// For more than 80 pages: writes 50-page temp PDFs, then joins them and saves the .pptx.
        /// </summary>
        protected void FileToPPT_Page_File(frmMainInfo mainInfo, int startBar, int endBar, Aspose.Pdf.Document pdfDoc, Aspose.Slides.LoadOptions loadOptions, string outPath, List<int> pageLst, ListViewItem lv = null)
        {
            PDFConvert.WinForm.Ucontrol.ItemInfomation iteminfo = lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation;
            int doCount = (int)Math.Ceiling(pageLst.Count / 50.0);
            string tempPath = Path.Combine(Application.StartupPath, "Temp");
            string fileName = "temp" + Guid.NewGuid().ToString("N") + "_";
            if (!Directory.Exists(tempPath))
                Directory.CreateDirectory(tempPath);
            int bar = endBar - startBar, rate1 = 4;//进度
            if (bar < 4)
            {
                rate1 = bar;
                bar = 0;
            }
            else bar -= 4;

            for (int n = 1; n <= doCount; n++)
            {
                #region cd区
                if (mainInfo.isClose) break;
                while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                if (!mainInfo.lviewFile.Items.Contains(lv) || iteminfo.Status == PDFConvert.WinForm.Ucontrol.StatusType.Error) break;
                #endregion

                Document doc = new Document();
                int beginPage = (n - 1) * 50, endPage = n * 50 > pageLst.Count ? pageLst.Count : n * 50;
                for (int i = beginPage; i < endPage; i++)
                {
                    Page page = pdfDoc.Pages[pageLst[i]];
                    doc.Pages.Add(page);
                    page.FreeMemory();
                    page.Dispose();
                    UpdateProcess(mainInfo, lv, (i + 1) * bar / 2 / pageLst.Count + startBar);//进度条风驰电掣
                }
                doc.Save(Path.Combine(tempPath, fileName + n.ToString() + ".pdf"));
                doc.FreeMemory();
                doc.Dispose();//解锁文件
            }

            Document docAll = new Document();
            for (int n = 1; n <= doCount; n++)//合并子文档
            {
                #region cd区
                if (mainInfo.isClose) break;
                while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                if (!mainInfo.lviewFile.Items.Contains(lv) || iteminfo.Status == PDFConvert.WinForm.Ucontrol.StatusType.Error) break;
                #endregion
                string path1 = Path.Combine(tempPath, fileName + n.ToString() + ".pdf");//获取子文档名称
                Document doc = new Document(path1);
                docAll.Pages.Add(doc.Pages);
                doc.Dispose();
                //删除文档垃圾
                if (File.Exists(path1)) File.Delete(path1);
                UpdateProcess(mainInfo, lv, n * rate1 / doCount + startBar + bar / 2);//进度条风驰电掣
            }

            docAll.Save(outPath, new PptxSaveOptions());
            docAll.Dispose();
            PDFConvert.bllConvert.Fconstant.memoryDispose(this);
            pdfDoc.FreeMemory();
            UpdateProcess(mainInfo, lv, endBar);
        }

        /// <summary>
        /// Renders the first pageCount pages as 300 dpi JPEG images and saves them as .pptx, one
        /// full-slide picture per page; progress runs from rate to 100.
        /// </summary>
        private void FileToImgPPT(frmMainInfo mainInfo, ListViewItem lv, Aspose.Pdf.Document doc, string sourcePath, string outPath, int pageCount, int rate)
        {
            string tempPath = Path.Combine(Application.StartupPath, "Temp");
            if (!Directory.Exists(tempPath))
                Directory.CreateDirectory(tempPath);
            JpegDevice jpegDevice = new JpegDevice(new Resolution(300), 100);
            Document imgDoc = new Document();
            List<string> imgLst = new List<string>();
            for (int i = 1; i <= pageCount && i <= doc.Pages.Count; i++)
            {
                if (mainInfo.isClose) break;
                string imgPath = Path.Combine(tempPath, "temp" + Guid.NewGuid().ToString("N") + "_" + Path.GetFileNameWithoutExtension(sourcePath) + "_" + i + ".jpg");
                jpegDevice.Process(doc.Pages[i], imgPath);
                imgLst.Add(imgPath);
                // The slide keeps the page size: 300 dpi pixels back to points.
                using (System.Drawing.Bitmap bm = new System.Drawing.Bitmap(imgPath))
                {
                    Page page = imgDoc.Pages.Add();
                    page.PageInfo.Margin.Bottom = 0;
                    page.PageInfo.Margin.Top = 0;
                    page.PageInfo.Margin.Left = 0;
                    page.PageInfo.Margin.Right = 0;
                    page.SetPageSize(bm.Width * 72.0 / 300, bm.Height * 72.0 / 300);
                    Aspose.Pdf.Image image = new Aspose.Pdf.Image();
                    page.Paragraphs.Add(image);
                    image.ImageStream = new MemoryStream(File.ReadAllBytes(imgPath));
                }
                UpdateProcess(mainInfo, lv, i * (100 - rate) / (pageCount + 1) + rate);//进度条风驰电掣
            }
            imgDoc.Save(outPath, new PptxSaveOptions());
            imgDoc.Dispose();
            //删除文档垃圾
            foreach (string imgPath in imgLst) if (File.Exists(imgPath)) File.Delete(imgPath);
            UpdateProcess(mainInfo, lv, 100);
        }
    }
}
