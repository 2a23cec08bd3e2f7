/*
 * Converts one queued list item into the format held in targetFormat, using the Aspose PDF, Words,
 * Cells and Slides libraries, and reports progress to the frmMainInfo list row carried by the
 * ListViewItem. The constructor opens the source, loads it into one of four document fields chosen
 * by extension, and asks for a password when a PDF load fails. SaveConvert then dispatches to one
 * routine per format. Most routines that start from Word, PowerPoint or Excel first build an
 * Aspose.Pdf.Document through DocToPDF, PptToPDF or XlsToPDF, then render that document page by
 * page. Page selections come from the item's pageRangeSave, and a ';' in it makes several outputs,
 * each with its own share of a 5–100 progress band. The outPath field is shared and rewritten by
 * many routines, and any UpdateProcess call with 100 finalizes the row through UpdateLstState.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using Aspose.Pdf;
using Aspose.Words;
using Aspose.Cells;
using Aspose.Cells.Rendering;
using Aspose.Slides;
using Aspose.Slides.Export;
using Aspose.Pdf.Devices;

using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using Document = Aspose.Pdf.Document;

namespace PDFConvert.WinForm
{
    public partial class Convert : IDisposable
    {
        #region 定义变量
        /// <summary>
        /// Signature of the native export that GetAddress binds for EasyFileToWord. The three
        /// strings are marshalled as ANSI char pointers: input path, output path and the output
        /// extension. EasyFileToWord treats a return of 0 as success and any other value as
        /// failure.
        /// </summary>
        public delegate int DlTestMethod([MarshalAs(UnmanagedType.LPStr)]string pdfPath, [MarshalAs(UnmanagedType.LPStr)]string wordPath, [MarshalAs(UnmanagedType.LPStr)]string fileEXt);

        /// <summary>
        /// 进度条回调方法代理
        /// </summary>
        /// <param name="cur">状态，</param>
        /// <param name="i">进度条设置值</param>
        public delegate void save_progress(int cur, int i);
        /// <summary>
        /// 错误提示回调方法代理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public event ErrorMessageHandler ErrorMessageEvent;
        /// <summary>
        /// Static, so it is read from Program.iniLanguage once, when the type is first used. It is
        /// the language key passed to every GetINI.Language_Load message lookup in this class.
        /// strappTips reads Program.iniLanguage directly instead.
        /// </summary>
        static string strLan = Program.iniLanguage;

        #region 各类实例
        /// <summary>
        /// Only the field that matches the source extension is filled by the constructor. The
        /// others stay null, so each routine reads the field that fits its fileType.
        /// </summary>
        private Aspose.Pdf.Document pdf_doc;
        private Aspose.Words.Document word_doc;
        private Aspose.Cells.Workbook excel_doc;
        private Aspose.Slides.Presentation ppt_doc;
        /// <summary>
        /// Opened by the constructor for every format except PDFMerge. The PDF and Excel loads read
        /// from this stream; the Word and PowerPoint loads open the path themselves.
        /// </summary>
        private FileStream fileStream;
        #endregion

        /// <summary>
        /// Cleared only when the password dialog is cancelled. SaveConvert does nothing while it is
        /// false, and Can_work exposes it to callers.
        /// </summary>
        private bool file_can_work = true;
        /// <summary>
        /// Page count recorded by the constructor. FileToHTML and FileToWord_Page_Stream_File_Split
        /// declare a local with the same name, which hides this field inside those methods.
        /// </summary>
        private int pages;
        public string OtherMessage = string.Empty;
        /// <summary>
        /// Base output path without an extension. Routines append suffixes such as ".docx", "_IMG/"
        /// or a range string to it. The multi-range wrappers keep a copy in outPath_bak and restore
        /// it afterwards, because the same field feeds every later step.
        /// </summary>
        private string outPath;
        /// <summary>
        /// Localized MSG_11 text. It is passed as the third argument to the Fpagenum helpers.
        /// FileToHTML and PDFSplit also compare the range string against the same key to decide
        /// whether any range was given.
        /// </summary>
        private string strappTips = PDFConvert.bllBase.GetINI.Language_Load(Program.iniLanguage, "Convert.cs", "MSG_11");
        private string err_msg = string.Empty;
        private bool disposed = false;
        System.Resources.ResourceManager rm = new System.Resources.ResourceManager(typeof(frmMainInfo));
        /// <summary>
        /// Set together with file_can_work = false when the password prompt is cancelled in the
        /// constructor.
        /// </summary>
        public bool CloseDirect = false;
        /// <summary>
        /// Starts at 10. The first call to DocToPDF, PptToPDF or PDFSplit_File overwrites it once
        /// with the source's full page or slide count; SetCount latches it so later calls leave it
        /// alone.
        /// </summary>
        public int Count = 10;
        /// <summary>
        /// Page limit applied whenever reg().Is_Reg() returns false. The TXT routines use their own
        /// limit, intFnum = 5, instead.
        /// </summary>
        private int iTryPage = 3;
        private PDFConvert.bllConvert.Fconstant.FORMAT targetFormat;
        /// <summary>
        /// Latch for Count: once true, later conversions in the same instance keep the first
        /// recorded total.
        /// </summary>
        private bool SetCount = false;
        /// <summary>
        /// Module handle from LoadLib. It is static, so every instance shares the single handle
        /// that FreeLib releases.
        /// </summary>
        private static IntPtr instance;
        #endregion

        #region 构造函数
        /// <summary>
        /// 文件转换(参数包括文件路径,转换输出目录,转换目标文件格式)
        /// </summary>
        /// <param name="file_path">文件路径</param>
        /// <param name="file_outPath">转换输出目录</param>
        /// <param name="format">转换目标文件格式</param>
        public Convert(string file_path, string file_outPath, PDFConvert.bllConvert.Fconstant.FORMAT format, frmMainInfo mainInfo)
        {
            #region 可能抛出文件不能访问异常的代码块
            // Opening the file is the first step. If it fails, MSG_15 is shown with the file name
            // in place of $S, and the constructor returns with every document field null while
            // file_can_work is still true.
            try
            {
                // PDFMerge skips the stream because PDFMerge opens each listed file itself.
                if (format != PDFConvert.bllConvert.Fconstant.FORMAT.PDFMerge)
                    fileStream = new FileStream(file_path, FileMode.Open, FileAccess.Read);
                outPath = file_outPath;
                targetFormat = format;
            }
            catch
            {
                string strMBTitle = PDFConvert.bllBase.GetINI.Language_Load(strLan, "Convert.cs", "MSG_01");
                System.Windows.Forms.MessageBox.Show(PDFConvert.bllBase.GetINI.strReplace(PDFConvert.bllBase.GetINI.Language_Load(strLan, "Convert.cs", "MSG_15"), "$S", System.IO.Path.GetFileName(file_path)), strMBTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            #endregion

            #region 页数获取的代码块
            try
            {
                // The extension is lowercased, so ".PDF" and ".pdf" match the same case. Any other
                // extension, such as an image for IMG2PDF, loads nothing and leaves pages at 0.
                switch (System.IO.Path.GetExtension(file_path).ToLower())
                {
                    case ".pdf":
                    // ".caj" goes through the same Aspose.Pdf load as ".pdf".
                    case ".caj":
                        if (format != PDFConvert.bllConvert.Fconstant.FORMAT.PDFMerge)
                        {
                            // Loaded from the stream opened above. A PDF that needs a password
                            // throws here, and control moves to the catch below, which shows the
                            // password dialog.
                            pdf_doc = new Document(fileStream);
                            pages = pdf_doc.Pages.Count;
                        }
                        break;
                    case ".doc":
                    case ".docx":
                        // Word files are loaded from the path, not from fileStream, and PageCount
                        // comes from the Words layout.
                        word_doc = new Aspose.Words.Document(file_path);
                        pages = word_doc.PageCount;
                        break;
                    case ".ppt":
                    case ".pptx":
                        // A failure of the presentation load itself is swallowed here, so ppt_doc
                        // stays null.
                        try
                        {
                            // LoadFormat.Auto lets the library detect ppt or pptx. Default regular
                            // and Asian fonts are supplied for text whose own font is missing.
                            ppt_doc = new Presentation(file_path, new Aspose.Slides.LoadOptions(Aspose.Slides.LoadFormat.Auto) { DefaultRegularFont = "Microsoft YaHei UI", DefaultAsianFont = "Microsoft YaHei UI" });
                        }
                        catch { }

                        pages = ppt_doc.Slides.Count;
                        break;
                    case ".xls":
                    case ".xlsx":
                        // The workbook is read from the already open stream. Its "pages" are
                        // worksheets, so a three-sheet workbook records 3.
                        excel_doc = new Workbook(fileStream);
                        pages = excel_doc.Worksheets.Count;
                        break;
                }
            }
            catch
            {
                // For XPS2PDF, a load failure shows MSG_18. If the user presses OK, a web page is
                // opened with the shell, with iexplore.exe as a fallback. The constructor then
                // returns with file_can_work still true.
                if (format == PDFConvert.bllConvert.Fconstant.FORMAT.XPS2PDF)
                {
                    string strMBTitle = PDFConvert.bllBase.GetINI.Language_Load(strLan, "Convert.cs", "MSG_01");
                    if (System.Windows.Forms.MessageBox.Show(PDFConvert.bllBase.GetINI.Language_Load(strLan, "Convert.cs", "MSG_18"), strMBTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        try
                        {
                            System.Diagnostics.Process.Start("http://www.converter-home.example/home/");
                        }
                        catch
                        {
                            System.Diagnostics.Process.Start("iexplore.exe", "http://www.converter-home.example/home/");

                        }
                    }
                    return;
                }

                // For every other non-merge format, a failed load is treated as a
                // password-protected PDF and the password dialog is shown.
                if (format != PDFConvert.bllConvert.Fconstant.FORMAT.PDFMerge)
                {
                    frmPasswordDlg fPassword = new frmPasswordDlg(System.IO.Path.GetFileName(file_path));
                    DialogResult dr = fPassword.ShowDialog();
                    bool isLoop = true;
                    // Both the success and the failure branch clear isLoop, so this loop makes at
                    // most one password attempt per construction. The non-short-circuit & makes no
                    // difference on these two bools.
                    while (dr == DialogResult.OK & isLoop == true)
                    {
                        try
                        {
                            // A fresh stream is opened and stored in the field, then read with the
                            // password through the Document(stream, password) overload. On
                            // success, pages is refreshed from the decrypted document.
                            fileStream = new FileStream(file_path, FileMode.Open, FileAccess.Read);
                            pdf_doc = new Document(fileStream, fPassword.new_password);
                            pages = pdf_doc.Pages.Count;
                            isLoop = false;
                        }
                        catch
                        {
                            string strMBTitle = PDFConvert.bllBase.GetINI.Language_Load(strLan, "Convert.cs", "MSG_01");
                            System.Windows.Forms.MessageBox.Show(PDFConvert.bllBase.GetINI.Language_Load(strLan, "Convert.cs", "MSG_04"), strMBTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            isLoop = false;
                        }
                    }

                    // Comparing dr.ToString() with "Cancel" gives the same result as the enum test
                    // before it. Cancelling disables this instance through file_can_work, sets
                    // CloseDirect and shows MSG_05.
                    if (dr == DialogResult.Cancel || dr.ToString() == "Cancel")
                    {
                        err_msg = string.Empty;
                        file_can_work = false;
                        string strMBTitle = PDFConvert.bllBase.GetINI.Language_Load(strLan, "Convert.cs", "MSG_01");
                        System.Windows.Forms.MessageBox.Show(PDFConvert.bllBase.GetINI.Language_Load(strLan, "Convert.cs", "MSG_05"), strMBTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        CloseDirect = true;
                    }
                    // The stream is closed on every outcome of this branch, including after a
                    // successful password load.
                    fileStream.Close(); fileStream.Dispose();
                }
            }
            #endregion
        }
        #endregion

        #region 转换入口函数

        /// <summary>
        /// 列表第 3 列的页数按载入的文档更新：转换线程上改时放到界面线程，Mono 下别的线程改单元格会与重绘冲突
        /// </summary>
        private static void SetPageCount(ListViewItem lv, int count)
        {
            // Column index 2 holds the page count. Returning early when the text already matches
            // avoids a cross-thread Invoke for no change. When lv.ListView is null, the item is
            // not in a list yet, so the text is set directly.
            if (lv.SubItems[2].Text == count.ToString())
                return;
            if (lv.ListView != null && lv.ListView.InvokeRequired)
                lv.ListView.Invoke(new MethodInvoker(() => lv.SubItems[2].Text = count.ToString()));
            else
                lv.SubItems[2].Text = count.ToString();
        }

        /// <summary>
        /// 转换文件
        /// </summary>
        /// <param name="dlg">主窗口</param>
        /// <param name="fileType">文件类型</param>
        /// <param name="lv">主窗口传入对应元素</param>
        public void SaveConvert(Form dlg = null, string fileType = "", ListViewItem lv = null)
        {
            // A cancelled password prompt leaves file_can_work false, and the item is then skipped
            // without any progress update.
            if (file_can_work)
            {
                #region 转换错误处理的代码块
                // Exceptions that escape a routine are caught and dropped here. The routines set
                // HasError and report 100 themselves, so the row still ends.
                try
                {
                    // A targetFormat without a case, for example an unmatched enum value, falls
                    // through and does nothing.
                    switch (targetFormat)
                    {
                        case PDFConvert.bllConvert.Fconstant.FORMAT.Word:
                            #region 转换为Word
                            FileToWord(dlg, fileType, lv);
                            #endregion
                            break;
                        case PDFConvert.bllConvert.Fconstant.FORMAT.Excel:
                            #region 转换为Excel
                            FileToExcel(dlg, fileType, lv);
                            #endregion
                            break;
                        case PDFConvert.bllConvert.Fconstant.FORMAT.PPT:
                            #region 转换为PPT
                            FileToPPT(dlg, fileType, lv);
                            #endregion
                            break;
                        case PDFConvert.bllConvert.Fconstant.FORMAT.HTML:
                            #region 转换为HTML
                            FileToHTML(dlg, fileType, lv);
                            #endregion
                            break;
                        case PDFConvert.bllConvert.Fconstant.FORMAT.TXT:
                            #region 转换为TXT
                            FileToTXT(dlg, fileType, lv);
                            #endregion
                            break;
                        case PDFConvert.bllConvert.Fconstant.FORMAT.IMG:
                            #region 转换为图片
                            FileToIMG(dlg, fileType, lv);
                            #endregion
                            break;
                        case PDFConvert.bllConvert.Fconstant.FORMAT.IMG2PDF:
                            #region 图片转PDF
                            IMGToPDF(dlg, fileType, lv);
                            #endregion
                            break;
                        case PDFConvert.bllConvert.Fconstant.FORMAT.PDF:
                        // All three formats use FileToPDF. Saving happens inside the helper, and
                        // only for a matching targetFormat: XlsToPDF saves itself only for
                        // OFD2PDF, PptToPDF only for AI2PDF, and DocToPDF only for PDF.
                        case PDFConvert.bllConvert.Fconstant.FORMAT.OFD2PDF:
                        case PDFConvert.bllConvert.Fconstant.FORMAT.AI2PDF:
                            #region 转换为PDF
                            FileToPDF(dlg, fileType, lv);
                            #endregion
                            break;
                        case PDFConvert.bllConvert.Fconstant.FORMAT.PDFSplit:
                            #region PDF分割
                            PDFSplit(dlg, fileType, lv);
                            #endregion
                            break;
                        case PDFConvert.bllConvert.Fconstant.FORMAT.PDFMerge:
                            #region PDF合并
                            PDFMerge(dlg, fileType, lv);
                            #endregion
                            break;
                        case PDFConvert.bllConvert.Fconstant.FORMAT.PDFCompress:
                            #region PDF压缩
                            PDFCompress(dlg, fileType, lv);
                            #endregion
                            break;
                        case PDFConvert.bllConvert.Fconstant.FORMAT.PDFDeSecrit:
                            #region PDF解密
                            PDFDecode(dlg, fileType, lv);
                            #endregion
                            break;
                        case PDFConvert.bllConvert.Fconstant.FORMAT.ExtractImg:
                            #region 提取文本中的图片
                            FileExtractImg(dlg, fileType, lv);
                            #endregion
                            break;
                        case PDFConvert.bllConvert.Fconstant.FORMAT.tPDF:
                        case PDFConvert.bllConvert.Fconstant.FORMAT.tWORD:
                        case PDFConvert.bllConvert.Fconstant.FORMAT.tTXT:
                        case PDFConvert.bllConvert.Fconstant.FORMAT.tMOBI:
                        case PDFConvert.bllConvert.Fconstant.FORMAT.tEPUB:
                            #region D格式转换代码块
                            {
                                // Maps the e-book target to the extension handed to EbookConvert.
                                // The final ".pdf" fallback is never reached, because only these
                                // five formats enter this case.
                                string format = targetFormat == PDFConvert.bllConvert.Fconstant.FORMAT.tPDF ? ".pdf" :
                                    targetFormat == PDFConvert.bllConvert.Fconstant.FORMAT.tWORD ? ".docx" :
                                    targetFormat == PDFConvert.bllConvert.Fconstant.FORMAT.tTXT ? ".txt" :
                                    targetFormat == PDFConvert.bllConvert.Fconstant.FORMAT.tMOBI ? ".mobi" :
                                    targetFormat == PDFConvert.bllConvert.Fconstant.FORMAT.tEPUB ? ".epub" : ".pdf";
                                // UpdateProcess reads the form through mainInfo, so dlg must be a
                                // frmMainInfo on this path.
                                frmMainInfo mainInfo = dlg as frmMainInfo;
                                try
                                {
                                    // The source path is taken from the row's ItemInfomation
                                    // rather than from the loaded document fields. Progress jumps
                                    // to 50 before the call and to 100 after it, because EBOOK
                                    // reports no steps of its own.
                                    string srcPath = (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullPath;
                                    UpdateProcess(mainInfo, lv, 50);
                                    // The path EBOOK returns becomes the row's converted path.
                                    string outFile = new PDFConvert.bllConvert.EbookConvert().EBOOK(srcPath, format, outPath, lv);
                                    (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullConvertPath = outFile;
                                    UpdateProcess(mainInfo, lv, 100);
                                }
                                catch
                                {
                                    (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).HasError = true;
                                    UpdateProcess(mainInfo, lv, 100);
                                }
                            }
                            #endregion
                            break;
                        case PDFConvert.bllConvert.Fconstant.FORMAT.XPS2PDF:
                            // XPS2PDF shares the Word route. FileToWord picks its source document
                            // only for pdf, caj, ppt, pptx, xls or xlsx fileType values.
                            FileToWord(dlg, fileType, lv);//调用引擎处理
                            break;
                    }
                }
                catch (Exception ex) { string s = ex.ToString(); }
                #endregion
            }
        }
        #endregion

        #region 转换过程细节
        #region FileToWord(*.pdf,*.caj,*.ppt,*.pptx,*.xls,*.xlsx to *.doc,*.docx)
        /// <summary>
        /// File to Word
        /// </summary>
        /// <param name="dlg"></param>
        /// <param name="fileType"></param>
        private void FileToWord(Form dlg = null, string fileType = null, ListViewItem lv = null)
        {
            #region 确定进度条百分比例
            // outPath is kept in outPath_bak because the multi-range loop overwrites the field for
            // each range.
            string outPath_bak = outPath;
            string strPages = ((PDFConvert.WinForm.Ucontrol.ItemInfomation)lv.Tag).pageRangeSave;
            // strMergeNum normalizes the stored range string before the ';' test.
            if (strPages != null) strPages = PDFConvert.bllConvert.Fpagenum.strMergeNum(strPages, true);
            // The first 5 points of the bar are left out of the conversion band, which runs from 5
            // to 100.
            int startBar = 5, endBar = 100;
            // Without ';' the whole selection goes into one output. With ';' each part becomes its
            // own file and gets its own slice of the bar.
            if (!strPages.Contains(";"))
            {
                outPath = outPath_bak;
                FileToWord(outPath, startBar, endBar, strPages, dlg, fileType, lv);
            }
            else
            {
                string[] paths = strPages.Split(';');
                for (int i = 0; i < paths.Length; i++)
                {
                    paths[i] = PDFConvert.bllConvert.Fpagenum.strMergeNum(paths[i], true);
                    // Appending the range string makes each output name unique, for example base +
                    // "1-3" and base + "5-8".
                    outPath = outPath_bak + paths[i];
                    // Each range gets 95 / n points. With 3 ranges the share is 31: range 0 runs
                    // 5–36, range 1 runs 36–67 and range 2 runs 67–98.
                    startBar = 95 / paths.Length * i + 5;
                    // The clamp matters when 95 divides evenly. With 5 ranges the last one would
                    // end at 19*5+5 = 100, and 100 would finalize the row early through
                    // UpdateLstState, so it is held at 99.
                    endBar = 95 / paths.Length * (i + 1) + 5; if (endBar >= 100) endBar = 99;
                    FileToWord(outPath, startBar, endBar, paths[i], dlg, fileType, lv);
                }
            }
            frmMainInfo mainInfo = dlg as frmMainInfo;
            // The single 100 after every range runs UpdateLstState, which marks the row Done or
            // Error. outPath is restored for any later step.
            UpdateProcess(mainInfo, lv, 100); outPath = outPath_bak;
            #endregion
        }

        protected void FileToWord(string outPath, int startBar, int endBar, string strPages, Form dlg = null, string fileType = null, ListViewItem lv = null)
        {
            // The Word output is always named ".docx" first.
            if (!outPath.EndsWith(".docx")) outPath += ".docx";
            // This placeholder is replaced below for pdf, caj, ppt, pptx, xls and xlsx sources.
            // For any other fileType it stays empty, which leads to NonePageTips.
            Aspose.Pdf.Document doc = new Document();

            #region cd工作区
            frmMainInfo mainInfo = dlg as frmMainInfo;
            // When the .doc radio button is checked, the last character is dropped, so
            // "report.docx" becomes "report.doc". The recorded converted path uses that shortened
            // name.
            if (mainInfo.rbtnDoc.Checked) outPath = outPath.Remove(outPath.Length - 1, 1);
            (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullConvertPath = outPath;
            #endregion

            int rate = 0;
            try
            {
                #region 分类进度条区
                // The midpoint of the band. For 5–100 it is 5 + 95/2 = 52: a non-PDF source uses
                // 5–52 to become a PDF, and 52–100 to become Word.
                int endBarWord = startBar + (endBar - startBar) / 2;
                // PDF and CAJ sources are already loaded in pdf_doc, so they use the whole band
                // and rate stays 0.
                if (fileType == ".pdf" || fileType == ".caj")
                {
                    doc = pdf_doc;
                    SetPageCount(lv, doc.Pages.Count);
                    rate = 0;
                }
                else if (fileType == ".ppt" || fileType == ".pptx")
                {
                    SetPageCount(lv, ppt_doc.Slides.Count);
                    // PptToPDF applies strPages while converting and reports progress up to
                    // endBarWord. rate = 50 marks the source as converted.
                    doc = PptToPDF(dlg, lv, strPages, startBar, endBarWord);
                    rate = 50;
                }
                else if (fileType == ".xls" || fileType == ".xlsx")
                {
                    SetPageCount(lv, excel_doc.Worksheets.Count);
                    doc = XlsToPDF(dlg, lv, strPages, startBar, endBarWord);
                    rate = 50;
                }
                // After a conversion, the Word stage starts at the midpoint so the bar does not
                // move backwards.
                if (rate > 0)
                {
                    startBar = endBarWord;
                    UpdateProcess(mainInfo, lv, startBar);
                }
                #endregion

                // An empty document reports 100 and raises ErrorMessageEvent through NonePageTips.
                // If a helper returned null, reading Pages throws and the catch marks the row as
                // failed.
                int count = doc.Pages.Count;
                if (count == 0) NonePageTips(mainInfo, lv);
                else FileToWord(dlg, lv, doc, strPages, outPath, rate, count, startBar, endBar);
            }
            catch
            {
                (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).HasError = true;
                UpdateProcess(mainInfo, lv, 100);
            }
        }

        /// <summary>
        /// Runs a native PDF-to-Word converter from PDF2Word.dll in the application folder. It
        /// reports endBar on a 0 return, or HasError plus 100 on any other return. If the export is
        /// not found, nothing is reported and FreeLib is not called.
        /// </summary>
        protected void EasyFileToWord(Form dlg, ListViewItem lv, string filePath, string outPath, string strPages, int startRate, int startBar, int endBar)
        {

            frmMainInfo mainInfo = dlg as frmMainInfo;
            try
            {
                // LoadLib stores the handle in the static instance field, and GetAddress reads it
                // on the next line, so these two calls must stay in this order.
                LoadLib(System.IO.Path.Combine(Application.StartupPath, "PDF2Word.dll"));
                DlTestMethod pdfToWord = (DlTestMethod)GetAddress("PDFToWord", typeof(DlTestMethod));
                if (pdfToWord != null)
                {
                    if (pdfToWord(filePath, outPath, System.IO.Path.GetExtension(outPath)) == 0)
                        UpdateProcess(mainInfo, lv, endBar);
                    else
                    {
                        (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).HasError = true;
                        UpdateProcess(mainInfo, lv, 100);
                    }
                    FreeLib();
                }


            }
            catch
            {
                (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).HasError = true;
                UpdateProcess(mainInfo, lv, 100);
            }
        }

        protected void FileToWord(Form dlg, ListViewItem lv, Aspose.Pdf.Document pdfDoc, string strPages, string outPath, int startRate, int count, int startBar, int endBar)
        {
            try
            {
                #region 转换配置区
                // Flow recognition mode is used, with bullet recognition off, a return added at
                // each line end, and adjacent images with the same background kept separate.
                DocSaveOptions docXOptions = new DocSaveOptions
                {
                    Format = DocSaveOptions.DocFormat.DocX,
                    RecognizeBullets = false,
                    AddReturnToLineEnd = true,
                    TryMergeAdjacentSameBackgroundImages = false,
                    Mode = DocSaveOptions.RecognitionMode.Flow
                };
                // Images embedded in the Word output are rendered at 300 dpi in both directions.
                docXOptions.ImageResolutionX = 300; docXOptions.ImageResolutionY = 300;
                #endregion

                #region 页码解析
                // A null or empty list means no explicit selection, and each branch below replaces
                // it with a full page run.
                List<int> pageLst = PDFConvert.bllConvert.Fpagenum.GetPage(strPages, pdfDoc.Pages.Count, strappTips);//获得并整理页码数据
                // && binds tighter than ||, so this reads (no selection and Is_Reg) or startRate >
                // 0. A converted source (startRate 50) always takes every page of pdfDoc, because
                // the conversion step already applied the range.
                if ((pageLst == null || pageLst.Count < 1) && new PDFConvert.bllBase.reg().Is_Reg() || startRate > 0)
                {
                    pageLst = new List<int>();//"3-10"
                    for (int i = 1; i <= pdfDoc.Pages.Count; i++) pageLst.Add(i);

                    // Strategy by size: up to 80 pages are merged in memory, 81–200 go through
                    // 50-page temporary .docx files, and more than 200 go through split PDFs
                    // first.
                    if (pdfDoc.Pages.Count <= 80) FileToWord_Page_Stream(dlg, startBar, endBar, pdfDoc, docXOptions, outPath, pageLst, lv);
                    else if (pdfDoc.Pages.Count <= 200) FileToWord_Page_Stream_File(dlg, startBar, endBar, pdfDoc, docXOptions, outPath, pageLst, lv);
                    else FileToWord_Page_Stream_File_Split(dlg, startBar, endBar, pdfDoc, docXOptions, outPath, pageLst, lv);
                    return;
                }
                else
                {
                    int pageCount = count;
                    // When Is_Reg is false, pageCount is capped at iTryPage, so a 10-page file
                    // yields pages 1–3. A page list that was already chosen is passed on
                    // unchanged.
                    if (!new PDFConvert.bllBase.reg().Is_Reg() && count >= iTryPage) pageCount = iTryPage;
                    if (pageLst == null || pageLst.Count < 1)
                    {
                        pageLst = new List<int>(); ;
                        for (int i = 1; i <= pageCount; i++) pageLst.Add(i);
                    }
                }
                // The capped or selected list always takes the in-memory path.
                FileToWord_Page_Stream(dlg, startBar, endBar, pdfDoc, docXOptions, outPath, pageLst, lv);
                #endregion
            }
            catch (Exception ex) { string s = ex.ToString(); (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).HasError = true; }
        }

        protected void FileToWord_Page_Stream(Form dlg, int startBar, int endBar, Aspose.Pdf.Document pdfDoc, Aspose.Pdf.DocSaveOptions docXOptions, string outPath, List<int> pageLst, ListViewItem lv = null)
        {
            try
            {
                #region 重用已开文档资源
                frmMainInfo mainInfo = dlg as frmMainInfo;
                // tempDoc holds one page at a time and docAll gathers the Word result.
                // errorTemplet is an empty Word document saved in place of a page that fails, so
                // later pages still follow in order.
                Document tempDoc = new Document();
                Aspose.Words.Document docAll = new Aspose.Words.Document();
                Aspose.Words.Document errorTemplet = new Aspose.Words.Document();
                // Removes the default child nodes of a new Words document, so the first appended
                // page is not preceded by an empty section.
                foreach (Aspose.Words.Node node in docAll.ChildNodes)
                    node.Remove();
                #endregion
                for (int i = 0; i < pageLst.Count; i++)
                {
                    #region cd区
                    // Each step checks three things. A closing form stops the loop. Pause spins on
                    // Application.DoEvents until the status changes or the row is removed. A row
                    // no longer in lviewFile ends the conversion.
                    if (mainInfo.isClose) break;
                    while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                    if (!mainInfo.lviewFile.Items.Contains(lv)) break;
                    #endregion
                    int curPage = pageLst[i];
                    // Clearing tempDoc before adding the next page keeps exactly one page in each
                    // save.
                    tempDoc.Pages.Delete();
                    tempDoc.Pages.Add(pdfDoc.Pages[curPage]);
                    // Starts with an 8 MB buffer for the single-page .docx.
                    System.IO.MemoryStream stream = new System.IO.MemoryStream(1024 * 1024 * 8);
                    try
                    {
                        tempDoc.Save(stream, docXOptions);
                    }
                    catch
                    {
                        errorTemplet.Save(stream, Aspose.Words.SaveFormat.Docx);
                    }
                    Aspose.Words.Document doc = new Aspose.Words.Document(stream);
                    // KeepSourceFormatting keeps each page's own styles instead of mapping them
                    // onto docAll's styles.
                    docAll.AppendDocument(doc, Aspose.Words.ImportFormatMode.KeepSourceFormatting);
                    tempDoc.FreeMemory();
                    stream.Close();
                    stream.Dispose();
                    // With startBar 5, endBar 100 and 10 pages, step i = 9 gives 9*94/10 + 5 = 89.
                    // endBar itself is reported only after the final save.
                    UpdateProcess(mainInfo, lv, i * (endBar - startBar - 1) / pageLst.Count + startBar);//进度条风驰电掣
                    PDFConvert.bllConvert.Fconstant.memoryDispose(this);
                }
                // The .doc radio button forces the legacy Doc format. Otherwise the format follows
                // the path's extension.
                if (mainInfo.rbtnDoc.Checked) docAll.Save(outPath, Aspose.Words.SaveFormat.Doc);
                else docAll.Save(outPath);
                UpdateProcess(mainInfo, lv, endBar);
                PDFConvert.bllConvert.Fconstant.memoryDispose(this);
            }
            catch (Exception ex) { string s = ex.ToString(); (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).HasError = true; }
        }


        protected void FileToWord_Page_Stream_File(Form dlg, int startBar, int endBar, Aspose.Pdf.Document pdfDoc, Aspose.Pdf.DocSaveOptions docXOptions, string outPath, List<int> pageLst, ListViewItem lv = null)
        {
            #region 重用已开文档资源
            frmMainInfo mainInfo = dlg as frmMainInfo;
            Aspose.Words.Document errorTemplet = new Aspose.Words.Document();
            // 50-page chunks: 120 selected pages give Ceiling(2.4) = 3 chunks of 50, 50 and 20.
            int doCount = (int)Math.Ceiling(pageLst.Count / 50.0);
            string tempPath = Path.Combine(Application.StartupPath, "Temp");
            // The GUID in "N" form makes the chunk file names unique to this run inside the shared
            // Temp folder.
            string fileName = "temp" + Guid.NewGuid().ToString("N") + "_";
            if (!Directory.Exists(tempPath))
                Directory.CreateDirectory(tempPath);
            // Four points are held back for the merge pass. With a 5–100 band, bar = 91 goes to
            // conversion. If the band is narrower than 4, everything goes to the merge.
            int bar = endBar - startBar, rate1 = 4;//进度
            if (bar < 4)
            {
                rate1 = bar;
                bar = 0;
            }
            else bar -= 4;
            #endregion
            for (int n = 1; n <= doCount; n++)
            {
                #region cd区
                if (mainInfo.isClose) break;
                while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                if (!mainInfo.lviewFile.Items.Contains(lv)) break;
                #endregion
                // A new Words document per chunk, with its default nodes removed as in the
                // in-memory path.
                Aspose.Words.Document docAll = new Aspose.Words.Document();
                foreach (Aspose.Words.Node node in docAll.ChildNodes)
                    node.Remove();

                Aspose.Pdf.Document tempDoc = new Document();
                // Chunk n is written to Temp\temp{guid}_{n}.docx. The merge loop below reads it
                // back by the same name.
                FileStream fs = new FileStream(Path.Combine(tempPath, fileName + n.ToString() + ".docx"), FileMode.OpenOrCreate, FileAccess.ReadWrite);
                // Chunk 3 of 120 pages covers list indices 100–119.
                int beginPage = (n - 1) * 50, endPage = n * 50 > pageLst.Count ? pageLst.Count : n * 50;
                for (int i = beginPage; i < endPage; i++)
                {
                    #region cd区
                    if (mainInfo.isClose == true) break;
                    while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                    if (!mainInfo.lviewFile.Items.Contains(lv)) break;
                    #endregion
                    int curPage = pageLst[i];
                    tempDoc.Pages.Delete();
                    var page = pdfDoc.Pages[curPage];
                    tempDoc.Pages.Add(page);
                    System.IO.MemoryStream stream = new System.IO.MemoryStream(1024 * 1024 * 8);
                    try
                    {
                        tempDoc.Save(stream, docXOptions);
                    }
                    catch
                    {
                        errorTemplet.Save(stream, Aspose.Words.SaveFormat.Docx);
                    }
                    Aspose.Words.Document doc = new Aspose.Words.Document(stream);
                    docAll.AppendDocument(doc, Aspose.Words.ImportFormatMode.KeepSourceFormatting);
                    tempDoc.FreeMemory();
                    stream.Flush();
                    stream.Close();
                    stream.Dispose();
                    // i is the index in the whole list, so progress keeps rising across chunks.
                    // For 120 pages and bar 91, the last page gives 119*91/120 + 5 = 95.
                    UpdateProcess(mainInfo, lv, i * bar / pageLst.Count + startBar);//进度条风驰电掣
                    // Releases the source page's cached resources after it has been converted.
                    page.FreeMemory();
                    PDFConvert.bllConvert.Fconstant.memoryDispose(this);

                }
                // The finished chunk is flushed to its temp file before the next chunk starts, so
                // at most 50 pages are held in Word form at once.
                docAll.Save(fs, Aspose.Words.SaveFormat.Docx);
                fs.Flush();
                fs.Close();
                fs.Dispose();
                tempDoc.Dispose();
            }
            // Second pass: the chunk files are appended in chunk order and each one is deleted
            // once it has been read.
            Aspose.Words.Document docBig = new Aspose.Words.Document();
            foreach (Aspose.Words.Node node in docBig.ChildNodes)
                node.Remove();
            for (int n = 1; n <= doCount; n++)
            {
                #region cd区
                if (mainInfo.isClose == true) break;
                while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                if (!mainInfo.lviewFile.Items.Contains(lv)) break;
                #endregion
                string path = System.IO.Path.Combine(tempPath, fileName + n.ToString() + ".docx");
                System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                Aspose.Words.Document doc = new Aspose.Words.Document(fs);
                docBig.AppendDocument(doc, Aspose.Words.ImportFormatMode.KeepSourceFormatting);
                fs.Close();
                fs.Dispose();
                if (System.IO.File.Exists(path)) File.Delete(path);
                // Merge progress sits above the conversion share and below endBar. With rate1 = 4,
                // bar = 91, doCount = 3 and startBar = 5, n = 3 gives 3*4/3 + 91 + 5 - 1 = 99.
                UpdateProcess(mainInfo, lv, n * rate1 / doCount + bar + startBar - 1);//进度条风驰电掣
            }
            // Same .doc or extension choice as the in-memory path.
            if (mainInfo.rbtnDoc.Checked) docBig.Save(outPath, Aspose.Words.SaveFormat.Doc);
            else docBig.Save(outPath);
            UpdateProcess(mainInfo, lv, endBar);
            PDFConvert.bllConvert.Fconstant.memoryDispose(this);
        }

        /// <summary>
        /// PDF to Word for more than 200 pages, in 50-page chunks.
        /// </summary>
        /// <param name="dlg"></param>
        /// <param name="startBar"></param>
        /// <param name="endBar"></param>
        /// <param name="pdfDoc"></param>
        /// <param name="docXOptions"></param>
        /// <param name="outPath"></param>
        /// <param name="pageLst"></param>
        /// <param name="lv"></param>
        protected void FileToWord_Page_Stream_File_Split(Form dlg, int startBar, int endBar, Aspose.Pdf.Document pdfDoc, Aspose.Pdf.DocSaveOptions docXOptions, string outPath, List<int> pageLst, ListViewItem lv = null)
        {
            #region 重用已开文档资源
            // wordDoc is only a blank template, saved in place of a page that fails to convert.
            frmMainInfo mainInfo = dlg as frmMainInfo;
            Aspose.Words.Document wordDoc = new Aspose.Words.Document();
            const int maxPageNo = 50;
            // Counts the selected pages, not the pages in the source PDF.
            int pages = pageLst.Count;//获取总页数
            int doCount = (int)Math.Ceiling(pages / (maxPageNo * 1.0));//配置换份数
            string curPath = System.IO.Path.Combine(Application.StartupPath, "Temp");//搭建一次性工作环境
            // This value is a file-name prefix, not a folder. It yields names such as
            // Temp\temp{guid}_pdf_2.pdf for split PDFs and Temp\temp{guid}_2.docx for converted
            // chunks.
            string tempPath = System.IO.Path.Combine(curPath, "temp" + Guid.NewGuid().ToString("N") + "_");
            if (!Directory.Exists(curPath))
                Directory.CreateDirectory(curPath);
            int subTotalPage = 0;//文本页数
            // The band is split three ways: rate1 = 5 for splitting, rate2 = 4 for merging, and
            // the rest for conversion. A 95-point band gives bar = 86. A 7-point band gives rate1
            // = 2, rate2 = 5 and bar = 0. A 3-point band gives rate1 = 0 and rate2 = 3.
            int bar = endBar - startBar, rate1 = 5, rate2 = 4;//初始化进度条资源
            if (bar < 9)
            {
                if (bar < 5)
                {
                    rate1 = 0;
                    rate2 = bar;
                }
                else
                {
                    rate1 = bar - 5;
                    rate2 = 5;
                }
                bar = 0;
            }
            else
                bar -= 9;
            #endregion
            // Phase one writes each 50-page slice of the selection to its own temporary PDF.
            for (int n = 1; n <= doCount; n++)//分段执行文档转换任务
            {
                #region cd区
                if (mainInfo.isClose == true) break;
                while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                if (!mainInfo.lviewFile.Items.Contains(lv)) break;
                #endregion
                int beginPage = (n - 1) * maxPageNo;//初始化每分区间
                int endPage = n * maxPageNo > pages ? pages : n * maxPageNo;
                Aspose.Pdf.Document tempDoc = new Document();
                for (int i = beginPage; i < endPage; i++)
                {
                    #region cd区
                    if (mainInfo.isClose == true) break;
                    while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                    if (!mainInfo.lviewFile.Items.Contains(lv)) break;
                    #endregion
                    // pageLst holds 1-based page numbers, which is what the Pages collection
                    // expects.
                    Page page = pdfDoc.Pages[pageLst[i]];
                    tempDoc.Pages.Add(page);
                    page.FreeMemory();
                    page.Dispose();
                }
                tempDoc.Save(tempPath + "pdf_" + n + ".pdf");//保存子文档
                tempDoc.FreeMemory();//释放内存
                tempDoc.Dispose();//解锁文件
                // With 5 chunks and rate1 = 5, each saved chunk moves the bar by 1 point.
                if (rate1 > 0) UpdateProcess(mainInfo, lv, n * rate1 / doCount + startBar);//进度条风驰电掣
            }
            // Phase two converts each temporary PDF page by page. The one docsAll document is
            // reused and cleared at the start of each chunk.
            Aspose.Words.Document docsAll = new Aspose.Words.Document();
            for (int n = 1; n <= doCount; n++)//子段文档转换
            {
                #region cd区
                if (mainInfo.isClose == true) break;
                while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                if (!mainInfo.lviewFile.Items.Contains(lv)) break;
                #endregion
                foreach (Aspose.Words.Node node in docsAll.ChildNodes) node.Remove();
                int beginPage = (n - 1) * maxPageNo;//初始化每分区间
                int endPage = n * maxPageNo > pages ? pages : n * maxPageNo;
                #region 二次分段
                Aspose.Pdf.Document pdfTemp = new Aspose.Pdf.Document(tempPath + "pdf_" + n + ".pdf");//导入子pdf文档
                int subMaxPage = pdfTemp.Pages.Count;//获取子pdf文档页数
                System.IO.FileStream outFile = new System.IO.FileStream(tempPath + n.ToString() + ".docx", System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);//创建子docx文档
                #region 子文档进度条相关
                // baseProcess counts the pages in earlier chunks. After two 50-page chunks,
                // subTotalPage is 100 and baseProcess is 50.
                subTotalPage += subMaxPage; int baseProcess = subTotalPage - subMaxPage;
                #endregion
                #region 由于 Saveas 线程安全问题 开辟一个独立的内容空间同一个转换
                Aspose.Pdf.Document temp2Doc = new Document();
                for (int i = 1; i <= subMaxPage; i++)
                {
                    #region cd区
                    if (mainInfo.isClose == true) break;
                    while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                    if (!mainInfo.lviewFile.Items.Contains(lv)) break;
                    #endregion
                    // temp2Doc is emptied so each save holds a single page.
                    temp2Doc.Pages.Delete();
                    Page page = pdfTemp.Pages[i];
                    temp2Doc.Pages.Add(page);
                    System.IO.MemoryStream stream = new System.IO.MemoryStream(1024 * 1024 * 8);
                    try
                    {
                        temp2Doc.Save(stream, docXOptions);
                        temp2Doc.FreeMemory();
                    }
                    catch
                    {
                        wordDoc.Save(stream, Aspose.Words.SaveFormat.Docx);
                    }
                    Aspose.Words.Document wordTemp = new Aspose.Words.Document(stream);
                    docsAll.AppendDocument(wordTemp, Aspose.Words.ImportFormatMode.KeepSourceFormatting);
                    stream.Close();
                    stream.Dispose();
                    // Chunk 2, page 1 of a 250-page selection with bar 86 and startBar 5 gives
                    // 51*86/250 + 5 + 5 = 27.
                    if (bar > 0) UpdateProcess(mainInfo, lv, (i + baseProcess) * bar / pages + startBar + rate1);//进度条风驰电掣
                    page.FreeMemory();
                    PDFConvert.bllConvert.Fconstant.memoryDispose(this);
                }
                #endregion
                // Each converted chunk is saved to Temp\temp{guid}_{n}.docx before its source PDF
                // is released.
                docsAll.Save(outFile, Aspose.Words.SaveFormat.Docx);//副文档保存
                outFile.Flush();
                outFile.Close();
                outFile.Dispose();
                pdfTemp.FreeMemory();
                pdfTemp.Dispose();
                //释放内存
                temp2Doc.FreeMemory();
                temp2Doc.Dispose();
                #endregion
            }
            // Phase three appends the chunk .docx files in order and deletes both temporary files
            // of each chunk.
            Aspose.Words.Document docAll = new Aspose.Words.Document();
            foreach (Aspose.Words.Node node in docAll.ChildNodes) node.Remove();
            for (int n = 1; n <= doCount; n++)//合并子文档
            {
                #region cd区
                if (mainInfo.isClose == true) break;
                while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                if (!mainInfo.lviewFile.Items.Contains(lv)) break;
                #endregion
                string path1 = tempPath + n.ToString() + ".docx";//获取子文档名称
                string path2 = tempPath + "pdf_" + n + ".pdf";
                System.IO.FileStream fs = new System.IO.FileStream(path1, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                Aspose.Words.Document doc = new Aspose.Words.Document(fs);
                docAll.AppendDocument(doc, Aspose.Words.ImportFormatMode.KeepSourceFormatting);
                fs.Close();
                fs.Dispose();
                //删除文档垃圾
                if (System.IO.File.Exists(path1)) File.Delete(path1);
                if (System.IO.File.Exists(path2)) File.Delete(path2);
                // At the last chunk, n*rate2/doCount equals rate2, so the value is startBar + 5 +
                // 86 + 4 = 100 for a 5–100 band.
                UpdateProcess(mainInfo, lv, n * rate2 / doCount + startBar + rate1 + bar);//进度条风驰电掣
            }
            if (mainInfo.rbtnDoc.Checked) docAll.Save(outPath, Aspose.Words.SaveFormat.Doc);
            else docAll.Save(outPath);
            // Reports 100 rather than endBar, which runs UpdateLstState for the row.
            UpdateProcess(mainInfo, lv, 100);
            PDFConvert.bllConvert.Fconstant.memoryDispose(this);
        }
        #endregion
        /// <summary>
        /// 弹出页码超限提示
        /// </summary>
        /// <param name="Vindex">具体位于的条目中</param>
        /// <param name="Pcount">超出的页码</param>
        private void PagePrompt(int Vindex, int Pcount)
        {
            // Shows MSG_10 with Pcount in place of $S, followed by a blank line and the file name.
            string fileName = Path.GetFileName((new frmMainInfo().lviewFile.Items[Vindex].Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullPath);
            string strMBTitle = PDFConvert.bllBase.GetINI.Language_Load(strLan, "Convert.cs", "MSG_01");
            MessageBox.Show(PDFConvert.bllBase.GetINI.strReplace(PDFConvert.bllBase.GetINI.Language_Load(strLan, "Convert.cs", "MSG_10"), "$S", Pcount.ToString()) + "\r\n\r\n" + fileName, strMBTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
        }
        /// <summary>
        /// FileToExcel
        /// </summary>
        /// <param name="dlg"></param>
        /// <param name="fileType"></param>
        private void FileToExcel(Form dlg = null, string fileType = null, ListViewItem lv = null)
        {
            #region 确定进度条百分比例
            // Same range and band scheme as the Word wrapper: one output per ';'-separated range,
            // each named base + range.
            string outPath_bak = outPath;
            string strPages = ((PDFConvert.WinForm.Ucontrol.ItemInfomation)lv.Tag).pageRangeSave;
            if (strPages != null) strPages = PDFConvert.bllConvert.Fpagenum.strMergeNum(strPages, true);
            int startBar = 5, endBar = 100;
            if (!strPages.Contains(";"))
            {
                outPath = outPath_bak;
                FileToExcel(outPath, startBar, endBar, strPages, dlg, fileType, lv);
            }
            else
            {
                string[] paths = strPages.Split(';');
                for (int i = 0; i < paths.Length; i++)
                {
                    paths[i] = PDFConvert.bllConvert.Fpagenum.strMergeNum(paths[i], true);
                    outPath = outPath_bak + paths[i];
                    startBar = 95 / paths.Length * i + 5;
                    // The endBar clamp keeps an even split, such as 5 ranges, from reporting 100
                    // before the last range is done.
                    endBar = 95 / paths.Length * (i + 1) + 5; if (endBar >= 100) endBar = 99;
                    FileToExcel(outPath, startBar, endBar, paths[i], dlg, fileType, lv);
                }
            }
            frmMainInfo mainInfo = dlg as frmMainInfo;
            // The final 100 finalizes the row. outPath is restored afterwards.
            UpdateProcess(mainInfo, lv, 100);
            outPath = outPath_bak;
            #endregion
        }

        private void FileToExcel(string outPath, int startBar, int endBar, string strPages, Form dlg = null, string fileType = null, ListViewItem lv = null)
        {
            frmMainInfo mainInfo = dlg as frmMainInfo;
            try
            {
                // The Excel output is always named ".xls".
                if (!outPath.EndsWith(".xls")) outPath += ".xls";
                (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullConvertPath = outPath;
                #region 文件状态获取PDF实例

                Aspose.Pdf.Document doc = null;
                int rate = 0;
                // Midpoint of the band. A converted source uses the first half to become a PDF.
                int endBarExcel = startBar + (endBar - startBar) / 2;
                // Only ".pdf" is taken directly here; ".caj" is not matched on this path.
                if (fileType == ".pdf")
                {
                    SetPageCount(lv, pdf_doc.Pages.Count);
                    doc = pdf_doc;
                    rate = 0;
                }
                else if (fileType == ".ppt" || fileType == ".pptx")
                {
                    SetPageCount(lv, ppt_doc.Slides.Count);
                    doc = PptToPDF(dlg, lv, strPages, startBar, endBarExcel);
                    rate = 50;
                }
                else if (fileType == ".doc" || fileType == ".docx")
                {
                    SetPageCount(lv, word_doc.PageCount);
                    doc = DocToPDF(dlg, lv, strPages, startBar, endBarExcel);
                    rate = 50;
                }
                if (rate > 0)
                {
                    startBar = endBarExcel;
                    UpdateProcess(mainInfo, lv, startBar);
                }
                #endregion

                #region 处理Excel转换的代码块

                // The count is capped at iTryPage when Is_Reg is false.
                int count = doc.Pages.Count;
                if (!new PDFConvert.bllBase.reg().Is_Reg() && doc.Pages.Count >= iTryPage) count = iTryPage;
                // UniformWorksheets is on, and MinimizeTheNumberOfWorksheets is off, so pages are
                // not combined into fewer sheets.
                Aspose.Pdf.ExcelSaveOptions xlsOptions = new Aspose.Pdf.ExcelSaveOptions { UniformWorksheets = true, MinimizeTheNumberOfWorksheets = false };
                List<int> pageLst = PDFConvert.bllConvert.Fpagenum.GetPage(strPages, doc.Pages.Count, strappTips);
                // Determine pages
                if ((pageLst == null || pageLst.Count < 1) && new PDFConvert.bllBase.reg().Is_Reg() || rate > 0)
                {
                    if (doc.Pages.Count > 10)
                    {
                        pageLst = new List<int>();
                        for (int i = 1; i <= doc.Pages.Count; i++) pageLst.Add(i);
                        if (pageLst.Count > 50) FileToExcel_Page_File(mainInfo, startBar, endBar, doc, xlsOptions, outPath, pageLst, lv);
                        else FileToExcel_Page(mainInfo, startBar, endBar, doc, xlsOptions, outPath, pageLst, lv);
                        return;
                    }
                    else
                    {
                        // Ten pages or fewer are saved in a single call, and 100 is reported
                        // directly.
                        doc.Save(outPath, xlsOptions);
                        UpdateProcess(mainInfo, lv, 100);
                        return;
                    }
                }
                else
                {
                    // Otherwise an explicit selection is kept as it is. With no selection, pages
                    // 1..count are used, where count is already capped.
                    if (pageLst == null || pageLst.Count < 1)
                    {
                        pageLst = new List<int>(); ;
                        for (int i = 1; i <= count; i++) pageLst.Add(i);
                    }
                }
                FileToExcel_Page(mainInfo, startBar, endBar, doc, xlsOptions, outPath, pageLst, lv);
                #endregion
            }
            catch
            {
                (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).HasError = true;
                UpdateProcess(mainInfo, lv, 100);
            }
        }

        protected void FileToExcel_Page(frmMainInfo mainInfo, int startBar, int endBar, Aspose.Pdf.Document pdfDoc, Aspose.Pdf.ExcelSaveOptions xlsOptions, string outPath, List<int> pageLst, ListViewItem lv = null)
        {
            // A new workbook has a default sheet. Clearing it makes sheet index i match list
            // position i.
            Workbook wkb = new Workbook();
            wkb.Worksheets.Clear();

            PDFConvert.WinForm.Ucontrol.ItemInfomation iteminfo = lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation;
            for (int i = 0; i < pageLst.Count; i++)
            {

                #region cd区
                if (mainInfo.isClose) break;
                while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                // This loop ends when the source path leaves mainInfo.diclst, not when the row
                // leaves the list. The return skips the final save, so no file is written.
                if (!mainInfo.diclst.ContainsKey(iteminfo.FileFullPath)) return;
                #endregion

                // Each page is saved alone to Excel in memory, reopened as a workbook, and its
                // first sheet is copied into a new sheet named after the page number.
                Document doc = new Document();
                System.IO.MemoryStream stream = new System.IO.MemoryStream();
                Page page = pdfDoc.Pages[pageLst[i]];
                doc.Pages.Add(page);
                try
                {
                    doc.Save(stream, xlsOptions);

                    Workbook book = new Workbook(stream);

                    wkb.Worksheets.Add(pageLst[i].ToString());

                    // Index i is correct because each step adds exactly one sheet, either here or
                    // in the catch.
                    wkb.Worksheets[i].Copy(book.Worksheets[0]);
                    book.Dispose();
                }
                catch
                {
                    // Keeps the sheet count aligned after a failure. If two pages succeeded and
                    // the third fails before its Add, Count is 2 < 3, so sheet "3" is added empty.
                    // If Add succeeded and Copy failed, nothing more is added.
                    if (wkb.Worksheets.Count < i + 1) wkb.Worksheets.Add((i + 1).ToString());
                }
                page.FreeMemory();
                page.Dispose();
                doc.FreeMemory();
                doc.Dispose();
                stream.Close(); stream.Dispose();
                // (i+1) is used, so the last page reaches endBar exactly. For 4 pages on 52–100,
                // page 1 gives 1*48/4 + 52 = 64.
                UpdateProcess(mainInfo, lv, (i + 1) * (endBar - startBar) / pageLst.Count + startBar);//进度条风驰电掣


            }
            wkb.Save(outPath);
            PDFConvert.bllConvert.Fconstant.memoryDispose(this);
            UpdateProcess(mainInfo, lv, endBar);
        }

        protected void FileToExcel_Page_File(frmMainInfo mainInfo, int startBar, int endBar, Aspose.Pdf.Document pdfDoc, Aspose.Pdf.ExcelSaveOptions xlsOptions, string outPath, List<int> pageLst, ListViewItem lv = null)
        {
            PDFConvert.WinForm.Ucontrol.ItemInfomation iteminfo = lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation;
            // Same 50-page chunking as the Word file path. Each chunk becomes
            // Temp\temp{guid}_{n}.xls, and all chunks are merged at the end.
            int doCount = (int)Math.Ceiling(pageLst.Count / 50.0);
            string tempPath = Path.Combine(Application.StartupPath, "Temp");
            string fileName = "temp" + Guid.NewGuid().ToString("N") + "_";
            if (!Directory.Exists(tempPath))
                Directory.CreateDirectory(tempPath);
            // Four points are held back for the merge, or the whole band when it is narrower than
            // 4.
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
                // Besides the usual checks, this loop also stops once the row's status is Error.
                if (!mainInfo.lviewFile.Items.Contains(lv) || iteminfo.Status == PDFConvert.WinForm.Ucontrol.StatusType.Error) break;
                #endregion

                Workbook wkb = new Workbook();
                wkb.Worksheets.Clear();
                System.IO.FileStream outFile = new System.IO.FileStream(Path.Combine(tempPath, fileName + n.ToString() + ".xls"), System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);


                // Chunk n covers list indices (n-1)*50 up to the smaller of n*50 and the list
                // length.
                int beginPage = (n - 1) * 50, endPage = n * 50 > pageLst.Count ? pageLst.Count : n * 50;

                for (int i = beginPage; i < endPage; i++)
                {
                    #region cd区
                    if (mainInfo.isClose) break;
                    while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                    if (!mainInfo.lviewFile.Items.Contains(lv) || iteminfo.Status == PDFConvert.WinForm.Ucontrol.StatusType.Error) break;
                    #endregion

                    Document doc = new Document();
                    System.IO.MemoryStream stream = new System.IO.MemoryStream();
                    Page page = pdfDoc.Pages[pageLst[i]];
                    try
                    {
                        doc.Pages.Add(page);
                        doc.Save(stream, xlsOptions);

                        Workbook book = new Workbook(stream);

                        wkb.Worksheets.Add(pageLst[i].ToString());

                        // Converts the list index to the sheet index within the chunk: i = 57 in
                        // chunk 2 is sheet 7.
                        wkb.Worksheets[i - (n - 1) * 50].Copy(book.Worksheets[0]);
                        book.Dispose();
                    }
                    catch
                    {
                        // After a failure, a sheet named after the page number is added only if
                        // this step did not already add one, so sheet positions stay aligned.
                        if (wkb.Worksheets.Count < i - beginPage + 1) wkb.Worksheets.Add(pageLst[i].ToString());
                    }
                    page.FreeMemory();
                    page.Dispose();
                    doc.FreeMemory();
                    doc.Dispose();
                    stream.Close(); stream.Dispose();
                    // Progress uses the list-wide index (i+1) over the whole list, so the bar
                    // keeps rising across chunks.
                    UpdateProcess(mainInfo, lv, (i + 1) * bar / pageLst.Count + startBar);//进度条风驰电掣

                }
                wkb.Save(outFile, Aspose.Cells.SaveFormat.Auto);
                outFile.Close();
                outFile.Dispose();
            }

            Workbook wkbAll = new Workbook();
            wkbAll.Worksheets.Clear();
            for (int n = 1; n <= doCount; n++)//子段文档转换
            {
                #region cd区
                if (mainInfo.isClose) break;
                while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                if (!mainInfo.lviewFile.Items.Contains(lv) || iteminfo.Status == PDFConvert.WinForm.Ucontrol.StatusType.Error) break;
                #endregion
                string path1 = System.IO.Path.Combine(tempPath, fileName + n.ToString() + ".xls");//获取子文档名称
                System.IO.FileStream fs = new System.IO.FileStream(path1, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                Workbook wkb = new Workbook(fs);
                // Copies every chunk sheet into wkbAll under its own name, which is the page
                // number it was created with.
                for (int s = 0; s < wkb.Worksheets.Count; s++)
                {
                    string sName = wkb.Worksheets[s].Name;
                    wkbAll.Worksheets.Add(sName);
                    wkbAll.Worksheets[sName].Copy(wkb.Worksheets[s]);
                }
                fs.Close();
                fs.Dispose();
                wkb.Dispose();
                //删除文档垃圾
                if (System.IO.File.Exists(path1)) File.Delete(path1);

                // At the last chunk this reaches startBar + bar + rate1, which equals endBar.
                UpdateProcess(mainInfo, lv, n * rate1 / doCount + startBar + bar);//进度条风驰电掣
            }

            wkbAll.Save(outPath);
            wkbAll.Dispose();
            PDFConvert.bllConvert.Fconstant.memoryDispose(this);
            pdfDoc.FreeMemory();
            UpdateProcess(mainInfo, lv, endBar);
        }

        /// <summary>
        /// FileToPPT
        /// </summary>
        /// <param name="dlg"></param>
        /// <param name="fileType"></param>
        private void FileToPPT(Form dlg = null, string fileType = null, ListViewItem lv = null)
        {
            #region 确定进度条百分比例
            // Same range and band scheme as the Word and Excel wrappers.
            string outPath_bak = outPath;
            string strPages = ((PDFConvert.WinForm.Ucontrol.ItemInfomation)lv.Tag).pageRangeSave;
            if (strPages != null) strPages = PDFConvert.bllConvert.Fpagenum.strMergeNum(strPages, true);
            int startBar = 5, endBar = 100;
            if (!strPages.Contains(";"))
            {
                outPath = outPath_bak;
                FileToPPT(outPath, startBar, endBar, strPages, dlg, fileType, lv);
            }
            else
            {
                string[] paths = strPages.Split(';');
                for (int i = 0; i < paths.Length; i++)
                {
                    paths[i] = PDFConvert.bllConvert.Fpagenum.strMergeNum(paths[i], true);
                    outPath = outPath_bak + paths[i];
                    startBar = 95 / paths.Length * i + 5;
                    // The clamp keeps a range's end below 100 so UpdateLstState runs only once,
                    // after the loop.
                    endBar = 95 / paths.Length * (i + 1) + 5; if (endBar >= 100) endBar = 99;
                    FileToPPT(outPath, startBar, endBar, paths[i], dlg, fileType, lv);
                }
            }
            frmMainInfo mainInfo = dlg as frmMainInfo;
            UpdateProcess(mainInfo, lv, 100); outPath = outPath_bak;
            #endregion
        }

        private void FileToPPT(string outPath, int startBar, int endBar, string strPages, Form dlg = null, string fileType = null, ListViewItem lv = null)
        {
            frmMainInfo mainInfo = dlg as frmMainInfo;
            try
            {
                // PowerPoint output is always named ".pptx".
                if (!outPath.EndsWith(".pptx")) outPath += ".pptx";
                (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullConvertPath = outPath;
                Aspose.Pdf.Document doc = null;

                #region 根据文件类型处理各种高级转换任务
                int rate = 0;
                // Midpoint; XlsToPDF or DocToPDF fill the first half for non-PDF sources.
                int endBarPPT = startBar + (endBar - startBar) / 2;
                // Only ".pdf" is taken directly here; ".caj" is not matched on this path.
                if (fileType == ".pdf")
                {
                    SetPageCount(lv, pdf_doc.Pages.Count);
                    doc = pdf_doc;
                    rate = 0;
                }
                else if (fileType == ".xls" || fileType == ".xlsx")
                {
                    SetPageCount(lv, excel_doc.Worksheets.Count);
                    doc = XlsToPDF(dlg, lv, strPages, startBar, endBarPPT);
                    rate = 50;
                }
                else if (fileType == ".doc" || fileType == ".docx")
                {
                    SetPageCount(lv, word_doc.PageCount);
                    doc = DocToPDF(dlg, lv, strPages, startBar, endBarPPT);
                    rate = 50;
                }
                if (rate > 0)
                {
                    startBar = endBarPPT;
                    UpdateProcess(mainInfo, lv, startBar);
                }
                #endregion


                #region 转换代码块
                JpegDevice jpegconvert = new JpegDevice(new Aspose.Pdf.Devices.Resolution(300), 100);
                // The original source path, passed to FileToImgPPT if the direct save fails.
                String sourcePath = ((PDFConvert.WinForm.Ucontrol.ItemInfomation)lv.Tag).FileFullPath;
                int count = doc.Pages.Count;
                if (count == 0) NonePageTips(mainInfo, lv);
                else
                {
                    #region 可能抛出页面超出异常的代码块
                    int pageCount = count;
                    // pageCount is capped at iTryPage when Is_Reg is false. GetPage below checks
                    // the range against this capped count, not against doc.Pages.Count.
                    if (!new PDFConvert.bllBase.reg().Is_Reg() && pageCount >= iTryPage) pageCount = iTryPage;
                    List<int> pageLst = new List<int>();
                    pageLst = PDFConvert.bllConvert.Fpagenum.GetPage(strPages, pageCount, strappTips);
                    // Load options passed on to the per-page helpers: PPT format, loading document
                    // properties only.
                    Aspose.Slides.LoadOptions loadOptions = new Aspose.Slides.LoadOptions
                    {
                        LoadFormat = Aspose.Slides.LoadFormat.Ppt,
                        OnlyLoadDocumentProperties = true
                    };
                    // Same precedence as the other paths. More than 10 pages go through the
                    // per-page helpers (through files above 80). Ten or fewer are saved in one
                    // call.
                    if ((pageLst == null || pageLst.Count < 1) && new PDFConvert.bllBase.reg().Is_Reg() || rate > 0)
                    {
                        // PPT ppt 模板问题
                        bool saveAsImages = false;
                        if (doc.Pages.Count > 10)
                        {
                            // A selection made on a converted source is kept. Only a missing one
                            // is replaced by every page.
                            if (pageLst == null || pageLst.Count < 1)
                            {
                                pageLst = new List<int>();
                                for (int i = 1; i <= doc.Pages.Count; i++) pageLst.Add(i);
                            }
                            if (pageLst.Count > 80) FileToPPT_Page_File(mainInfo, startBar, endBar, doc, loadOptions, outPath, pageLst, lv);
                            else FileToPPT_Page(mainInfo, startBar, endBar, doc, loadOptions, outPath, pageLst, lv);
                        }
                        else
                        {
                            try
                            {
                                saveAsImages = false;
                                PptxSaveOptions exportOptions = new PptxSaveOptions();
                                doc.Save(outPath, exportOptions);
                                UpdateProcess(mainInfo, lv, 100);
                            }
                            catch
                            {
                                // A failed direct save sets saveAsImages, and FileToImgPPT is used
                                // instead.
                                saveAsImages = true;
                            }
                        }
                        if (saveAsImages) FileToImgPPT(mainInfo, lv, doc, sourcePath, outPath, pageCount, rate);// PPT 模板 引起错误
                    }
                    else
                    {
                        // No selection falls back to 1..pageCount, which is capped when Is_Reg is
                        // false.
                        if (pageLst == null || pageLst.Count < 1)
                        {
                            pageLst = new List<int>(); ;
                            for (int i = 1; i <= pageCount; i++) pageLst.Add(i);
                        }
                        FileToPPT_Page(mainInfo, startBar, endBar, doc, loadOptions, outPath, pageLst, lv);
                    }

                    // endBar is reported after every branch, including the ten-page branch that
                    // already reported 100.
                    UpdateProcess(mainInfo, lv, endBar);
                    #endregion
                }
                #endregion
            }
            catch
            {
                (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).HasError = true;
                UpdateProcess(mainInfo, lv, 100);
            }
        }

        /// <summary>
        /// FileToHTML(*.pdf,*.doc,*.docx,*.ppt,*.pptx,*.xls,*.xlsx to *.html)
        /// </summary>
        /// <param name="dlg"></param>
        /// <param name="fileType"></param>
        private void FileToHTML(Form dlg = null, string fileType = null, ListViewItem lv = null)
        {
            #region 确定进度条百分比例
            // Same range and band scheme; each range's HTML is named base + range + ".html" by the
            // document overload.
            string outPath_bak = outPath;
            string strPages = ((PDFConvert.WinForm.Ucontrol.ItemInfomation)lv.Tag).pageRangeSave;
            if (strPages != null) strPages = PDFConvert.bllConvert.Fpagenum.strMergeNum(strPages, true);
            int startBar = 5, endBar = 100;
            if (!strPages.Contains(";"))
            {
                outPath = outPath_bak;
                FileToHTML(outPath, startBar, endBar, strPages, dlg, fileType, lv);
            }
            else
            {
                string[] paths = strPages.Split(';');
                for (int i = 0; i < paths.Length; i++)
                {
                    paths[i] = PDFConvert.bllConvert.Fpagenum.strMergeNum(paths[i], true);
                    outPath = outPath_bak + paths[i];
                    startBar = 95 / paths.Length * i + 5;
                    // The endBar clamp keeps even splits below 100 until the wrapper's own final
                    // 100.
                    endBar = 95 / paths.Length * (i + 1) + 5; if (endBar >= 100) endBar = 99;
                    FileToHTML(outPath, startBar, endBar, paths[i], dlg, fileType, lv);
                }
            }
            frmMainInfo mainInfo = dlg as frmMainInfo;
            UpdateProcess(mainInfo, lv, 100); outPath = outPath_bak;
            #endregion
        }

        /// <summary>
        /// FileToHTML(*.pdf,*.doc,*.docx,*.ppt,*.pptx,*.xls,*.xlsx to *.html)
        /// </summary>
        /// <param name="outPath"></param>
        /// <param name="dlg"></param>
        /// <param name="fileType"></param>
        private void FileToHTML(string outPath, int startBar, int endBar, string strPages, Form dlg = null, string fileType = null, ListViewItem lv = null)
        {
            frmMainInfo mainInfo = dlg as frmMainInfo;
            #region 可能抛出页面超出异常的代码块
            {
                #region cd区
                // The close, pause and removal checks run once, before any work. The conversion
                // itself is not interrupted page by page.
                if (!mainInfo.isClose)
                {
                    while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                    if (mainInfo.lviewFile.Items.Contains(lv))
                    {
                        #endregion

                        #region 处理HTML转换的代码块
                        int rate = 0;
                        try
                        {


                            int endBarHTML = startBar + (endBar - startBar) / 2;
                            // PDF pages are copied into a fresh document, so the page deletions
                            // below leave pdf_doc untouched.
                            Aspose.Pdf.Document doc = new Document();
                            if (fileType == ".pdf")
                            {
                                SetPageCount(lv, pdf_doc.Pages.Count);
                                for (int i = 1; i <= pdf_doc.Pages.Count; i++) doc.Pages.Add(pdf_doc.Pages[i]);
                                rate = 0;
                            }
                            else if (fileType == ".doc" || fileType == ".docx")
                            {
                                SetPageCount(lv, word_doc.PageCount);
                                doc = DocToPDF(dlg, lv, strPages, startBar, endBarHTML);
                                rate = 50;
                            }
                            else if (fileType == ".ppt" || fileType == ".pptx")
                            {
                                SetPageCount(lv, ppt_doc.Slides.Count);
                                doc = PptToPDF(dlg, lv, strPages, startBar, endBarHTML);
                                rate = 50;
                            }
                            else if (fileType == ".xls" || fileType == ".xlsx")
                            {
                                SetPageCount(lv, excel_doc.Worksheets.Count);
                                doc = XlsToPDF(dlg, lv, strPages, startBar, endBarHTML);
                                rate = 50;
                            }
                            if (rate > 0)
                            {
                                startBar = endBarHTML;
                                UpdateProcess(mainInfo, lv, startBar);
                            }

                            #region 判断当前过滤后的pages
                            // The count is read back from the row's column 2, which SetPageCount
                            // filled. int.Parse throws if that text is not a number, and the catch
                            // then fails the row.
                            int pages = int.Parse(lv.SubItems[2].Text);
                            if (!new PDFConvert.bllBase.reg().Is_Reg() && pages >= iTryPage) pages = iTryPage;
                            // A range that contains the localized MSG_11 text is treated the same
                            // as no range.
                            string mb = PDFConvert.bllBase.GetINI.Language_Load(strLan, "Convert.cs", "MSG_11");
                            // Filtering applies only to a PDF source (rate 0), because converted
                            // sources already applied strPages. The list built from
                            // numberDeduction's output names the pages to delete, and the
                            // remaining pages go to HTML.
                            if (strPages != string.Empty && !strPages.Contains(mb) && rate == 0)
                            {
                                string filterPage = PDFConvert.bllConvert.Fpagenum.numberDeduction(strPages, strappTips, doc.Pages.Count);
                                List<int> pageLst = PDFConvert.bllConvert.Fpagenum.GetPage(PDFConvert.bllConvert.Fpagenum.strMergeNum(filterPage, true), doc.Pages.Count, strappTips);
                                if (pageLst != null && pageLst.Count > 0) doc.Pages.Delete(pageLst.ToArray());
                                FileToHTML(doc, startBar, endBar, dlg, fileType, lv);
                                doc.FreeMemory();
                                PDFConvert.bllConvert.Fconstant.memoryDispose(this);
                            }
                            else
                            {
                                if (rate == 0)
                                {
                                    // With no explicit range, the filter is checked against the
                                    // capped count. Deletion is skipped when filterPage is empty
                                    // or "all".
                                    string filterPage = PDFConvert.bllConvert.Fpagenum.numberDeduction(strPages, strappTips, pages);
                                    List<int> pageLsts = new List<int>();
                                    if (filterPage.Length > 0) pageLsts = PDFConvert.bllConvert.Fpagenum.GetPage(PDFConvert.bllConvert.Fpagenum.strMergeNum(filterPage, true), pages, strappTips);
                                    if (pageLsts == null || pageLsts.Count < 1)
                                    {
                                        pageLsts = new List<int>();
                                        for (int i = 1; i <= pages; i++) pageLsts.Add(i);
                                    }
                                    int[] pageLst = pageLsts.ToArray();
                                    if (!filterPage.Equals("all", StringComparison.OrdinalIgnoreCase) && !filterPage.Equals("")) doc.Pages.Delete(pageLst);
                                }

                                FileToHTML(doc, startBar, endBar, dlg, fileType, lv);
                                doc.FreeMemory();
                                PDFConvert.bllConvert.Fconstant.memoryDispose(this);
                            }
                            #endregion
                        }
                        catch
                        {
                            (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).HasError = true;
                            UpdateProcess(mainInfo, lv, 100);
                        }
                        #endregion
                    }
                }
            }
            #endregion
        }

        private void FileToHTML(Aspose.Pdf.Document pdfDochtml, int startBar, int endBar, Form dlg = null, string fileType = null, ListViewItem lv = null)
        {
            (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullConvertPath = outPath + ".html";
            // Uses the outPath field, which the wrapper set for the current range.
            string outfilePath = outPath + ".html";//转换输出目录
            frmMainInfo mainInfo = dlg as frmMainInfo;
            try
            {
                // The save runs on a worker thread; this thread polls the output folder to
                // estimate progress. A failed save marks the row instead of ending the program.
                ThreadPar threadPar = new ThreadPar { outfilePath = outfilePath, pdfDochtml = pdfDochtml };
                // ThreadPar carries the path and document into the worker. A failure there only
                // sets HasError; this thread still polls to completion.
                ThreadStart threadStart = new ThreadStart(delegate { try { threadPar.pdf_to_html_callback(); } catch { (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).HasError = true; } });
                Thread thread = new Thread(threadStart);
                thread.Start();
                // process counts polls that find files in outPath + "_files", which the code
                // treats as the save's resource folder. It is used as a rough pages-done estimate.
                int process = 1; 
                int prePermillage;
                int pages = pdfDochtml.Pages.Count; //转换文件总页数
                // With zero pages, the row is finalized and MSG_12 is raised with the file name,
                // although the save thread has already started.
                if (pages == 0)
                {
                    UpdateProcess(mainInfo, lv, 100);
                    string pdfFileName = Path.GetFileName((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullPath);
                    ErrorMessageArgs e = new ErrorMessageArgs(PDFConvert.bllBase.GetINI.strReplace(PDFConvert.bllBase.GetINI.Language_Load(strLan, "Convert.cs", "MSG_12"), "$S", pdfFileName));
                    if (ErrorMessageEvent != null) ErrorMessageEvent(this, e);
                }
                else
                {
                    UpdateProcess(mainInfo, lv, startBar);
                    // While the folder does not exist, a time-based estimate advances
                    // startTimeRate by one page per sleep.
                    int startTimeRate = 1; int endTimeRate = 0;
                    int endAllTime = endBar;
                    // Five points are held back for the final wait for the save.
                    if (endBar > 5) endAllTime = endBar - 5;

                    while (!(mainInfo.isClose || (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Done))
                    {

                        prePermillage = process;
                        if (Directory.Exists(outPath + "_files"))
                        {
                            // The first test is true whenever the folder holds any file, so
                            // process rises by one on each such poll. The img_ name uses two-digit
                            // padding, so 3 becomes "img_03.*".
                            if (Directory.GetFiles(outPath + "_files").Length != 0 || Directory.GetFiles(outPath + "_files", "img_" + process.ToString().PadLeft(2, '0') + ".*").Length != 0) process++;
                        }
                        else
                        {
                            // For 20 pages on 5–95, the second tick gives 2*89/20 + 5 = 13. The
                            // sleep is 1 s under 50 pages, 2 s under 100, 3 s under 200, and 5 s
                            // otherwise.
                            if (startTimeRate < pages) { startTimeRate++; UpdateProcess(mainInfo, lv, startTimeRate * (endAllTime - startBar - 1) / pages + startBar); }
                            if (pages < 50) System.Threading.Thread.Sleep(1000);
                            else if (pages < 100) System.Threading.Thread.Sleep(2000);
                            else if (pages < 200) System.Threading.Thread.Sleep(3000);
                            else System.Threading.Thread.Sleep(5000);
                        }
                        // Leaves polling once the estimate reaches the page count (an earlier
                        // run's files can carry it past at once).
                        if (process >= pages) { break; }
                        if (!(prePermillage == process))
                        {
                            // Reported only when process changed, followed by a 30 ms pause.
                            UpdateProcess(mainInfo, lv, process * (endAllTime - startBar - 1) / pages + startBar);
                            System.Threading.Thread.Sleep(30);
                        }
                    }

                    // Waits until the item is done, the app closes, or the save thread ends (an
                    // earlier run's style.css does not mark the end of this save).
                    while (!(mainInfo.isClose || (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Done || !thread.IsAlive)) System.Threading.Thread.Sleep(30);
                    // endBar is reported once the second wait ends.
                    UpdateProcess(mainInfo, lv, endBar);
                }
            }
            catch
            {
                (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).HasError = true;
                UpdateProcess(mainInfo, lv, 100);
            }
        }

        /// <summary>
        /// IMGToPDF
        /// </summary>
        /// <param name="dlg"></param>
        /// <param name="fileType"></param>
        private void IMGToPDF(Form dlg = null, string fileType = null, ListViewItem lv = null)
        {
            frmMainInfo mainInfo = dlg as frmMainInfo;
            // Images become a single ".pdf" output.
            if (!outPath.EndsWith(".pdf")) outPath += ".pdf";
            string flag = mainInfo.rbtnMergeY.Checked ? "1" : "0";
            try
            {
                // Images are merged into one PDF only when the merge option is on and more than
                // one item is listed; otherwise this image becomes its own PDF.
                if (flag == "1" && mainInfo.lviewFile.Items.Count > 1) PdfAllImg(mainInfo, lv, outPath);
                else PdfOneImg(mainInfo, lv, outPath);
                PDFConvert.bllConvert.Fconstant.memoryDispose(this);
            }
            catch
            {
                (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).HasError = true;
                UpdateProcess(mainInfo, lv, 100);
            }
        }

        public void PdfAllImg(frmMainInfo mainInfo, ListViewItem lv, string fileSavePath)
        {
            // The merged file goes in the same folder, named "img" + MSG_13 text + "pdf_" + a
            // random number from 1000 to 9998 (Next's upper bound is exclusive).
            string str = Path.GetDirectoryName(fileSavePath);
            Random r = new Random(); string sMB = PDFConvert.bllBase.GetINI.Language_Load(strLan, "Convert.cs", "MSG_13");
            fileSavePath = str + "\\img" + sMB + "pdf_" + r.Next(1000, 9999).ToString() + ".pdf";

            // Here pageCount is the number of listed files, one page per image, capped at iTryPage
            // when Is_Reg is false.
            int pageCount = mainInfo.lviewFile.Items.Count;
            if (!new PDFConvert.bllBase.reg().Is_Reg() && pageCount >= iTryPage) pageCount = iTryPage;

            Aspose.Pdf.Document newPdfDoc = new Aspose.Pdf.Document();
            // Walks the first pageCount rows. The close, pause and removal checks look only at the
            // invoking row lv.
            for (int i = 0; i < pageCount; i++)
            {
                #region cd区
                if (mainInfo.isClose) break;
                while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                if (!mainInfo.lviewFile.Items.Contains(lv)) break;
                #endregion
                // A row still in Ready is moved to Start as it is processed.
                if (((PDFConvert.WinForm.Ucontrol.ItemInfomation)mainInfo.lviewFile.Items[i].Tag).Status == PDFConvert.WinForm.Ucontrol.StatusType.Ready)
                    ((PDFConvert.WinForm.Ucontrol.ItemInfomation)mainInfo.lviewFile.Items[i].Tag).Status = PDFConvert.WinForm.Ucontrol.StatusType.Start;
                Page page = newPdfDoc.Pages.Add();

                // The whole file is read into bs. imageStream wraps the same bytes and must stay
                // readable until newPdfDoc.Save, because the page's image reads from it then.
                FileStream fileSteam = new FileStream(((PDFConvert.WinForm.Ucontrol.ItemInfomation)mainInfo.lviewFile.Items[i].Tag).FileFullPath, FileMode.Open, FileAccess.Read);
                byte[] bs = new byte[fileSteam.Length];
                fileSteam.Read(bs, 0, (int)fileSteam.Length);
                MemoryStream imageStream = new System.IO.MemoryStream(bs);
                // Decoded from the bytes read above (the file stream is at its end); only its size is used.
                Bitmap bm = new Bitmap(new MemoryStream(bs));
                fileSteam.Close(); fileSteam.Dispose();
                page.PageInfo.Margin.Bottom = 0;
                page.PageInfo.Margin.Top = 0;
                page.PageInfo.Margin.Left = 0;
                page.PageInfo.Margin.Right = 0;
                // Zero margins, plus a page and crop box equal to the bitmap's pixel size, make
                // the image fill the page. An 800×600 image gives an 800×600-point page.
                page.SetPageSize(bm.Width, bm.Height);
                page.CropBox = new Aspose.Pdf.Rectangle(0, 0, bm.Width, bm.Height);
                bm.Dispose();


                Aspose.Pdf.Image image1 = new Aspose.Pdf.Image();
                page.Paragraphs.Add(image1);
                image1.ImageStream = imageStream;

                ((PDFConvert.WinForm.Ucontrol.ItemInfomation)mainInfo.lviewFile.Items[i].Tag).Status = PDFConvert.WinForm.Ucontrol.StatusType.Done;
                ((PDFConvert.WinForm.Ucontrol.ItemInfomation)mainInfo.lviewFile.Items[i].Tag).FileFullConvertPath = fileSavePath;
                // Each merged row gets 100, which runs UpdateLstState for that row.
                UpdateProcess(mainInfo, mainInfo.lviewFile.Items[i], 100);   //  进度条风驰电掣
            }
            // The merged PDF is saved first. The watermark pass below reopens it from disk and
            // saves over it.
            newPdfDoc.Save(fileSavePath);
            newPdfDoc.FreeMemory();
            newPdfDoc.Dispose();
            #region 对新生成的PDF文档添加水印 没有水印信息，也会白白地调用一次
            Aspose.Pdf.TextStamp textStamp;
            // Mode 1 with non-empty text gives a text stamp. Mode 2 with a non-empty image value
            // gives an image stamp. Otherwise both stay null.
            if (PDFConvert.bllConvert.Fconstant.g_WaterSettings.int_mode == 1 && PDFConvert.bllConvert.Fconstant.g_WaterSettings.textStamp.Length > 0)
                //文本水印
                textStamp = new Aspose.Pdf.TextStamp(PDFConvert.bllConvert.Fconstant.g_WaterSettings.textStamp);
            else textStamp = null;
            Aspose.Pdf.ImageStamp imageStamp;
            if (PDFConvert.bllConvert.Fconstant.g_WaterSettings.int_mode == 2 && PDFConvert.bllConvert.Fconstant.g_WaterSettings.imageStamp.Length > 0)
                //图像水印
                imageStamp = new Aspose.Pdf.ImageStamp(PDFConvert.bllConvert.Fconstant.g_WaterSettings.imageStamp);
            else imageStamp = null;
            PDFConvert.bllConvert.Fwatermark.PdfWaterMark(new Aspose.Pdf.Document(fileSavePath), textStamp, imageStamp).Save(fileSavePath);
            #endregion
        }

        public void PdfOneImg(frmMainInfo mainInfo, ListViewItem lv, string fileSavePath)
        {
            // Single-image version of PdfAllImg, using the same zero-margin, image-sized page.
            Aspose.Pdf.Document doc = new Document();
            Page page = doc.Pages.Add();

            FileStream fileSteam = new FileStream(((PDFConvert.WinForm.Ucontrol.ItemInfomation)lv.Tag).FileFullPath, FileMode.Open, FileAccess.Read);
            byte[] bs = new byte[fileSteam.Length];
            fileSteam.Read(bs, 0, (int)fileSteam.Length);
            // Here the using block keeps the image stream open through doc.Save, then disposes it.
            using (MemoryStream imageStream = new MemoryStream(bs))
            {
                Bitmap bm = new Bitmap(new MemoryStream(bs));
                fileSteam.Close(); fileSteam.Dispose();
                page.PageInfo.Margin.Bottom = 0;
                page.PageInfo.Margin.Top = 0;
                page.PageInfo.Margin.Left = 0;
                page.PageInfo.Margin.Right = 0;
                page.SetPageSize(bm.Width, bm.Height);
                page.CropBox = new Aspose.Pdf.Rectangle(0, 0, bm.Width, bm.Height);
                bm.Dispose();


                Aspose.Pdf.Image image1 = new Aspose.Pdf.Image();
                page.Paragraphs.Add(image1);
                image1.ImageStream = imageStream;

                doc.Save(fileSavePath);
                doc.FreeMemory();
                doc.Dispose();
            }

            (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullConvertPath = fileSavePath;
            PDFConvert.bllConvert.Fconstant.memoryDispose(this);
            // The final 100 finalizes the row.
            UpdateProcess(mainInfo, lv, 100);
        }

        /// <summary>
        /// FileToTXT
        /// </summary>
        /// <param name="dlg"></param>
        /// <param name="fileType"></param>
        private void FileToTXT(Form dlg = null, string fileType = null, ListViewItem lv = null)
        {
            #region 确定进度条百分比例
            // Same range and band scheme; each range is written as base + range + ".txt".
            string outPath_bak = outPath;
            string strPages = ((PDFConvert.WinForm.Ucontrol.ItemInfomation)lv.Tag).pageRangeSave;
            if (strPages != null) strPages = PDFConvert.bllConvert.Fpagenum.strMergeNum(strPages, true);
            int startBar = 5, endBar = 100;
            if (!strPages.Contains(";"))
            {
                outPath = outPath_bak;
                FileToTXT(outPath, startBar, endBar, strPages, dlg, fileType, lv);
            }
            else
            {
                string[] paths = strPages.Split(';');
                for (int i = 0; i < paths.Length; i++)
                {
                    paths[i] = PDFConvert.bllConvert.Fpagenum.strMergeNum(paths[i], true);
                    outPath = outPath_bak + paths[i];
                    startBar = 95 / paths.Length * i + 5;
                    // The clamp keeps even splits from finalizing the row before the last range.
                    endBar = 95 / paths.Length * (i + 1) + 5; if (endBar >= 100) endBar = 99;
                    FileToTXT(outPath, startBar, endBar, paths[i], dlg, fileType, lv);
                }
            }
            frmMainInfo mainInfo = dlg as frmMainInfo;
            UpdateProcess(mainInfo, lv, 100);
            outPath = outPath_bak;
            // After the restore, the field is left with a ".txt" suffix.
            if (!outPath.EndsWith(".txt")) outPath += ".txt";
            #endregion
        }

        private void FileToTXT(string outPath, int startBar, int endBar, string strPages, Form dlg = null, string fileType = null, ListViewItem lv = null)
        {
            // Text output is always named ".txt".
            if (!outPath.EndsWith(".txt")) outPath += ".txt";
            (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullConvertPath = outPath;
            frmMainInfo mainInfo = dlg as frmMainInfo;
            bool boolReg = new PDFConvert.bllBase.reg().Is_Reg();
            // The TXT routines use 5 as their page limit when Is_Reg is false, not iTryPage.
            int intFnum = 5;
            if (fileType == ".pdf")
            {
                SetPageCount(lv, pdf_doc.Pages.Count);
                // PDF text is read straight from pdf_doc. The other types use their own loaded
                // document fields.
                PDFToTXT(startBar, endBar, strPages, mainInfo, lv, pdf_doc, boolReg, intFnum, outPath);

            }
            else if (fileType == ".ppt" || fileType == ".pptx")
            {
                SetPageCount(lv, ppt_doc.Slides.Count);
                PPTToTXT(startBar, endBar, strPages, mainInfo, lv, ppt_doc, boolReg, intFnum, outPath);
            }
            else if (fileType == ".xls" || fileType == ".xlsx")
            {
                SetPageCount(lv, excel_doc.Worksheets.Count);
                EXCELToTxt(startBar, endBar, strPages, mainInfo, lv, excel_doc, boolReg, intFnum, outPath);

            }
            else if (fileType == ".doc" || fileType == ".docx")
            {
                SetPageCount(lv, word_doc.PageCount);
                WordToTXT(startBar, endBar, strPages, mainInfo, lv, word_doc, boolReg, intFnum, outPath);

            }
        }

        public void PDFToTXT(int startBar, int endBar, string strPages, frmMainInfo mainInfo, ListViewItem lv, Aspose.Pdf.Document PdfFile, bool boolReg, int intFnum, string fileSavePath)
        {
            try
            {
                int pageCount = PdfFile.Pages.Count;
                if (pageCount == 0) NonePageTips(mainInfo, lv);
                else
                {
                    // The limit applies only when Is_Reg is false and the document has at least
                    // intFnum pages.
                    if (!boolReg && pageCount >= intFnum) pageCount = intFnum;
                    List<int> pageLst = PDFConvert.bllConvert.Fpagenum.GetPage(strPages, pageCount, strappTips);
                    // With no selection and Is_Reg: documents over 10 pages are written page by
                    // page, and shorter ones in one TextAbsorber pass over every page.
                    if ((pageLst == null || pageLst.Count < 1) && boolReg)
                    {
                        if (PdfFile.Pages.Count > 10)
                        {
                            pageLst = new List<int>();
                            for (int i = 1; i <= PdfFile.Pages.Count; i++) pageLst.Add(i);

                            WriteTXT(startBar, endBar, mainInfo, lv, PdfFile, fileSavePath, pageLst, pageCount);
                            // Disposes the document that was passed in, which is the pdf_doc
                            // field.
                            PdfFile.FreeMemory(); PdfFile.Dispose();
                        }
                        else
                        {
                            Aspose.Pdf.Text.TextAbsorber textAbsorber = new Aspose.Pdf.Text.TextAbsorber();
                            PdfFile.Pages.Accept(textAbsorber);
                            string s = textAbsorber.Text;
                            // One WriteLine with the whole absorbed text.
                            System.IO.StreamWriter sw = new StreamWriter(fileSavePath);
                            sw.WriteLine(s); sw.Close(); sw.Dispose();
                            PdfFile.FreeMemory();
                        }
                        UpdateProcess(mainInfo, lv, endBar);
                    }
                    else
                    {
                        // Otherwise an explicit selection is used, or 1..pageCount with the cap
                        // applied.
                        if (pageLst == null || pageLst.Count < 1)
                        {
                            pageLst = new List<int>(); ;
                            for (int i = 1; i <= pageCount; i++) pageLst.Add(i);
                        }
                        WriteTXT(startBar, endBar, mainInfo, lv, PdfFile, fileSavePath, pageLst, pageCount);
                        PdfFile.FreeMemory();
                    }
                    PDFConvert.bllConvert.Fconstant.memoryDispose(this);
                    UpdateProcess(mainInfo, lv, endBar);
                }
            }
            catch
            {

                (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).HasError = true;
                UpdateProcess(mainInfo, lv, 100);
            }

        }
        public void WriteTXT(int startBar, int endBar, frmMainInfo mainInfo, ListViewItem lv, Aspose.Pdf.Document PdfFile, string fileSavePath, List<int> pageLst, int PageTotal)
        {
            // Writes one line per listed page. A page whose extraction throws is skipped, with no
            // line written.
            System.IO.TextWriter mySwRet = new System.IO.StreamWriter(fileSavePath);
            int i = 0, j = 1;
            #region cd区
            while (i < pageLst.Count)
            {
                if (mainInfo.isClose) break;
                while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                if (!mainInfo.lviewFile.Items.Contains(lv)) break;
                #endregion
                try
                {

                    Aspose.Pdf.Text.TextAbsorber absorber = new Aspose.Pdf.Text.TextAbsorber();
                    PdfFile.Pages[pageLst[i]].Accept(absorber);
                    mySwRet.WriteLine(absorber.Text);
                }
                catch { }
                // Divides by PageTotal, not the list length. Pages 2 and 5 of 10 on 5–100 end at
                // 2*95/10 + 5 = 24, and the caller then reports endBar.
                UpdateProcess(mainInfo, lv, j * (endBar - startBar) / PageTotal + startBar);//进度条风驰电掣
                i++; j++;
            }
            mySwRet.Close(); mySwRet.Dispose();
        }
        public void PPTToTXT(int startBar, int endBar, string strPages, frmMainInfo mainInfo, ListViewItem lv, Aspose.Slides.Presentation PptFile, bool boolReg, int intFnum, string fileSavePath)
        {
            try
            {
                int pageCount = PptFile.Slides.Count;
                if (pageCount == 0) NonePageTips(mainInfo, lv);
                else
                {
                    // The range is checked against the full slide count before the cap, so the cap
                    // only shapes the default list.
                    List<int> pageLst = PDFConvert.bllConvert.Fpagenum.GetPage(strPages, pageCount, strappTips);
                    Aspose.Pdf.Text.TextAbsorber textAbsorber = new Aspose.Pdf.Text.TextAbsorber();
                    if (!boolReg && pageCount >= intFnum) pageCount = intFnum;
                    System.IO.Stream pdfStream = new System.IO.MemoryStream();
                    // The whole presentation is saved as PDF in memory, and the text is then taken
                    // from that PDF's pages.
                    PptFile.Save(pdfStream, Aspose.Slides.Export.SaveFormat.Pdf);
                    // Saving the presentation is treated as half the band.
                    UpdateProcess(mainInfo, lv, (endBar - startBar) / 2 + startBar);
                    Aspose.Pdf.Document pdfdoc = new Aspose.Pdf.Document(pdfStream);
                    pdfStream.Flush();

                    if (pageLst == null || pageLst.Count < 1)
                    {
                        pageLst = new List<int>();
                        for (int i = 1; i <= pageCount; i++) pageLst.Add(i);
                    }
                    // The second half of the band covers text extraction.
                    WriteTXT((endBar - startBar) / 2 + startBar, endBar, mainInfo, lv, pdfdoc, fileSavePath, pageLst, pageCount);
                    pdfStream.Close(); pdfStream.Dispose();
                    UpdateProcess(mainInfo, lv, endBar);
                }
            }
            catch
            {

                (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).HasError = true;
                UpdateProcess(mainInfo, lv, 100);
            }
        }
        public void EXCELToTxt(int startBar, int endBar, string strPages, frmMainInfo mainInfo, ListViewItem lv, Aspose.Cells.Workbook CellsFile, bool boolReg, int intFnum, string fileSavePath)
        {
            try
            {
                byte[] bytes = new byte[0];
                // Text output uses a tab as the column separator.
                Aspose.Cells.TxtSaveOptions opt = new Aspose.Cells.TxtSaveOptions();
                opt.Separator = '\t';
                int pageCount = CellsFile.Worksheets.Count;
                if (pageCount == 0) NonePageTips(mainInfo, lv);
                else
                {
                    List<int> pageLst = PDFConvert.bllConvert.Fpagenum.GetPage(strPages, pageCount, strappTips);
                    Aspose.Pdf.Text.TextAbsorber textAbsorber = new Aspose.Pdf.Text.TextAbsorber();
                    if (!boolReg && pageCount >= intFnum) pageCount = intFnum;
                    if (pageLst == null || pageLst.Count < 1)
                    {
                        pageLst = new List<int>(); ;
                        for (int i = 1; i <= pageCount; i++) pageLst.Add(i);
                    }
                    for (int i = 0; i < pageLst.Count; i++)
                    {
                        #region cd区
                        if (mainInfo.isClose) break;
                        while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                        if (!mainInfo.lviewFile.Items.Contains(lv)) break;
                        #endregion
                        System.IO.MemoryStream stream = new System.IO.MemoryStream();
                        // The text save follows the active sheet, so each selected sheet (1-based
                        // in pageLst) is made active before the save.
                        CellsFile.Worksheets.ActiveSheetIndex = pageLst[i] - 1;
                        CellsFile.Save(stream, opt);
                        stream.Position = 0;
                        byte[] b = stream.ToArray();
                        stream.Close();
                        stream.Dispose();
                        // Each sheet's text is appended to the bytes gathered so far. The file is
                        // written once, after the loop.
                        byte[] addsec = new byte[bytes.Length + b.Length];
                        System.Array.Copy(bytes, 0, addsec, 0, bytes.Length);
                        System.Array.Copy(b, 0, addsec, bytes.Length, b.Length);
                        bytes = addsec;
                        // Reported after each sheet; endBar follows the final write.
                        UpdateProcess(mainInfo, lv, i * (endBar - startBar) / pageLst.Count + startBar);//进度条风驰电掣
                    }
                    System.IO.File.WriteAllBytes(fileSavePath, bytes);
                    UpdateProcess(mainInfo, lv, endBar);
                }
            }
            catch
            {

                (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).HasError = true;
                UpdateProcess(mainInfo, lv, 100);
            }
        }
        public void WordToTXT(int startBar, int endBar, string strPages, frmMainInfo mainInfo, ListViewItem lv, Aspose.Words.Document WordFile, bool boolReg, int intFnum, string fileSavePath)
        {
            try
            {
                int pageCount = WordFile.PageCount;
                // Capped to intFnum when Is_Reg is false and the document has at least intFnum
                // pages.
                if (!boolReg && intFnum <= pageCount) pageCount = intFnum;
                List<int> pageLst = PDFConvert.bllConvert.Fpagenum.GetPage(strPages, pageCount, strappTips);

                // With no selection and Is_Reg, the document is saved directly, and the ".txt"
                // extension selects plain text output.
                if ((pageLst == null || pageLst.Count < 1) && boolReg)
                {
                    WordFile.Save(fileSavePath);
                    UpdateProcess(mainInfo, lv, endBar);
                }
                else if ((pageLst == null || pageLst.Count < 1) && WordFile.PageCount <= intFnum)
                {
                    if (WordFile.PageCount > 10)
                    {
                        Aspose.Pdf.Document pdfDoc = DocToPDF(mainInfo, lv, strPages, startBar, (endBar - startBar) / 2 + startBar);
                        pageLst = new List<int>(); ;
                        for (int i = 1; i <= WordFile.PageCount; i++) pageLst.Add(i);
                        WriteTXT((endBar - startBar) / 2 + startBar, endBar, mainInfo, lv, pdfDoc, fileSavePath, pageLst, pageCount);
                    }
                    else WordFile.Save(fileSavePath);
                    UpdateProcess(mainInfo, lv, endBar);
                }
                else
                {
                    // Otherwise DocToPDF deletes the unselected or over-limit pages, and every
                    // page left in the PDF is written as text. Progress is measured against
                    // pageCount.
                    Aspose.Pdf.Document pdfDoc = DocToPDF(mainInfo, lv, strPages, startBar, (endBar - startBar) / 2 + startBar);
                    pageLst = new List<int>(); ;
                    for (int i = 1; i <= pdfDoc.Pages.Count; i++) pageLst.Add(i);
                    WriteTXT((endBar - startBar) / 2 + startBar, endBar, mainInfo, lv, pdfDoc, fileSavePath, pageLst, pageCount);
                    UpdateProcess(mainInfo, lv, endBar);
                }
            }
            catch
            {

                (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).HasError = true;
                UpdateProcess(mainInfo, lv, 100);
            }

        }
        /// <summary>
        /// 当文档无可转换内容时进行的提示控制操作
        /// </summary>
        /// <param name="mainInfo">窗口主体</param>
        /// <param name="lv">播报控件</param>
        protected void NonePageTips(frmMainInfo mainInfo, ListViewItem lv)
        {
            // 100 is reported first, so the row is finalized before MSG_12 is raised with the file
            // name in place of $S. The event is raised only when there is a subscriber.
            UpdateProcess(mainInfo, lv, 100);
            string pdfFileName = Path.GetFileName((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullPath);
            ErrorMessageArgs e = new ErrorMessageArgs(PDFConvert.bllBase.GetINI.strReplace(PDFConvert.bllBase.GetINI.Language_Load(strLan, "Convert.cs", "MSG_12"), "$S", pdfFileName));
            if (ErrorMessageEvent != null) ErrorMessageEvent(this, e);
        }
        /// <summary>
        /// FileToIMG
        /// </summary>
        /// <param name="dlg"></param>
        /// <param name="fileType"></param>
        private void FileToIMG(Form dlg = null, string fileType = null, ListViewItem lv = null)
        {
            #region 确定进度条百分比例
            // Same range and band scheme; each range gets its own image folder.
            string outPath_bak = outPath;
            string strPages = ((PDFConvert.WinForm.Ucontrol.ItemInfomation)lv.Tag).pageRangeSave;
            if (strPages != null) strPages = PDFConvert.bllConvert.Fpagenum.strMergeNum(strPages, true);
            int startBar = 5, endBar = 100;
            if (!strPages.Contains(";"))
            {
                outPath = outPath_bak;
                FileToIMG(outPath, startBar, endBar, strPages, dlg, fileType, lv);
            }
            else
            {
                string[] paths = strPages.Split(';');
                for (int i = 0; i < paths.Length; i++)
                {
                    paths[i] = PDFConvert.bllConvert.Fpagenum.strMergeNum(paths[i], true);
                    outPath = outPath_bak + paths[i];
                    startBar = 95 / paths.Length * i + 5;
                    // The clamp keeps even splits below 100 until the wrapper's own final 100.
                    endBar = 95 / paths.Length * (i + 1) + 5; if (endBar >= 100) endBar = 99;
                    FileToIMG(outPath, startBar, endBar, paths[i], dlg, fileType, lv);
                }
            }
            frmMainInfo mainInfo = dlg as frmMainInfo;
            UpdateProcess(mainInfo, lv, 100);
            outPath = outPath_bak;
            #endregion
        }

        private void FileToIMG(string outPath, int startBar, int endBar, string strPages, Form dlg = null, string fileType = null, ListViewItem lv = null)
        {
            // Images go into a folder named base + "_IMG/". The file names inside it carry the
            // source name and page number.
            outPath += "_IMG/";
            (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullConvertPath = outPath;
            //chk is/create directory
            if (!Directory.Exists(outPath))
                Directory.CreateDirectory(outPath);

            frmMainInfo mainInfo = dlg as frmMainInfo;
            // Midpoint; Word and PowerPoint sources are converted to PDF in the first half.
            int endBarImg = (endBar - startBar) / 2 + startBar;
            if (fileType == ".pdf")
            {
                // PDF sources are rendered across the whole band.
                PDFToImg(mainInfo, lv, pdf_doc, new PDFConvert.bllBase.reg().Is_Reg(), iTryPage, outPath, strPages, startBar, endBar);

            }
            else if (fileType == ".doc" || fileType == ".docx")
            {
                Aspose.Pdf.Document tmpPDF = DocToPDF(dlg, lv, strPages, startBar, endBarImg);

                UpdateProcess(mainInfo, lv, endBarImg);
                // Renders every page of the converted PDF over the second half; the range was
                // already applied in the conversion.
                PDFCIMG(mainInfo, lv, tmpPDF, outPath, strPages, tmpPDF.Pages.Count, endBarImg, endBar);
            }
            else if (fileType == ".ppt" || fileType == ".pptx")
            {
                Aspose.Pdf.Document pdf = PptToPDF(dlg, lv, strPages, startBar, endBarImg);
                UpdateProcess(mainInfo, lv, endBarImg);
                PDFCIMG(mainInfo, lv, pdf, outPath, strPages, pdf.Pages.Count, endBarImg, endBar);

            }
            else if (fileType == ".xls" || fileType == ".xlsx")
            {
                // Excel sheets are rendered directly, without converting to PDF first.
                ExcelToImg(mainInfo, lv, excel_doc, new PDFConvert.bllBase.reg().Is_Reg(), iTryPage, outPath, strPages, startBar, endBar);
            }
        }

        public void PDFToImg(frmMainInfo mainInfo, ListViewItem lv, Aspose.Pdf.Document PdfFile, bool boolReg, int intFnum, string fileSavePath, string strPages, int startBar, int endBar)//p2x
        {
            try
            {
                int pageCount = PdfFile.Pages.Count;
                if (pageCount == 0) NonePageTips(mainInfo, lv);
                else
                {

                    int total = pageCount;
                    // total is capped at intFnum when Is_Reg is false and the file has at least
                    // intFnum pages.
                    if (!boolReg && pageCount >= intFnum) total = intFnum;
                    PDFCIMG(mainInfo, lv, PdfFile, fileSavePath, strPages, total, startBar, endBar);
                    UpdateProcess(mainInfo, lv, endBar);
                    PdfFile.FreeMemory();//释放资源
                }
            }
            catch
            {

                (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).HasError = true;
                UpdateProcess(mainInfo, lv, 100);
            }

        }

        public void PDFCIMG(frmMainInfo mainInfo, ListViewItem lv, Aspose.Pdf.Document PdfFile, string fileSavePath, string strPages, int total, int startBar = 5, int endBar = 100)//P2x
        {
            try
            {
                // Image names start with the source name without its extension.
                string srcName = Path.GetFileNameWithoutExtension((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullPath);
                if (startBar > 0) UpdateProcess(mainInfo, lv, startBar);  //进度条风驰电掣

                // Rendering is at 300 dpi, and JPEG uses quality 100.
                Aspose.Pdf.Devices.Resolution resolution = new Aspose.Pdf.Devices.Resolution(300);
                BmpDevice BmpDevice = new BmpDevice(resolution);
                EmfDevice EmfDevice = new EmfDevice(resolution);
                GifDevice GifDevice = new GifDevice(resolution);
                JpegDevice JpegDevice = new JpegDevice(resolution, 100);
                PngDevice PngDevice = new PngDevice(resolution);
                TiffDevice TiffDevice = new TiffDevice();
                // A missing selection means pages 1..total.
                List<int> pageLst = PDFConvert.bllConvert.Fpagenum.GetPage(strPages, total, strappTips);
                if (pageLst == null || pageLst.Count < 1)
                {
                    pageLst = new List<int>();
                    for (int i = 1; i <= total; i++) pageLst.Add(i);
                }
                for (int i = 0; i < pageLst.Count; i++)
                {
                    #region cd区
                    if (mainInfo.isClose) break;
                    while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                    if (!mainInfo.lviewFile.Items.Contains(lv)) break;
                    #endregion
                    int curP = pageLst[i];
                    // Page 3 of "report" in folder "X_IMG/" gives "X_IMG/report_3" plus the
                    // format's extension.
                    string basePath = fileSavePath + srcName + "_" + curP.ToString();
                    string savePath = "";
                    switch (PDFConvert.bllConvert.Fconstant.pictureFormat)
                    {
                        case PDFConvert.bllConvert.Fconstant.picFormat.Bmp:
                            savePath = basePath + ".bmp";
                            BmpDevice.Process(PdfFile.Pages[curP], savePath);
                            break;
                        case PDFConvert.bllConvert.Fconstant.picFormat.Emf:
                            savePath = basePath + ".emf";
                            EmfDevice.Process(PdfFile.Pages[curP], savePath);
                            break;
                        case PDFConvert.bllConvert.Fconstant.picFormat.Gif:
                            savePath = basePath + ".gif";
                            GifDevice.Process(PdfFile.Pages[curP], savePath);
                            break;
                        case PDFConvert.bllConvert.Fconstant.picFormat.Jpeg:
                            savePath = basePath + ".jpg";
                            JpegDevice.Process(PdfFile.Pages[curP], savePath);
                            break;
                        case PDFConvert.bllConvert.Fconstant.picFormat.Png:
                            savePath = basePath + ".png";
                            PngDevice.Process(PdfFile.Pages[curP], savePath);
                            break;
                        case PDFConvert.bllConvert.Fconstant.picFormat.Tiff:
                            savePath = basePath + ".tif";
                            // TIFF output is rendered to a .bmp first and re-encoded with
                            // System.Drawing. The .bmp is written beside the .tif.
                            BmpDevice.Process(PdfFile.Pages[curP], basePath + ".bmp");
                            System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(basePath + ".bmp");
                            bmp.Save(savePath, System.Drawing.Imaging.ImageFormat.Tiff);
                            bmp.Dispose();
                            break;
                        case PDFConvert.bllConvert.Fconstant.picFormat.Wmf:
                            savePath = basePath + ".wmf";
                            // WMF output uses the same .bmp intermediate, re-encoded as WMF.
                            BmpDevice.Process(PdfFile.Pages[curP], basePath + ".bmp");
                            System.Drawing.Bitmap bmp2 = new System.Drawing.Bitmap(basePath + ".bmp");
                            bmp2.Save(savePath, System.Drawing.Imaging.ImageFormat.Wmf);
                            bmp2.Dispose();
                            break;
                    }
                    // The row's converted path ends up as the last image written.
                    if (!string.IsNullOrEmpty(savePath)) (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullConvertPath = savePath;
                    PDFConvert.bllConvert.Fconstant.memoryDispose(this);
                    // Uses the page number curP, not the loop index. For pages 2 and 5 of 10 on
                    // 52–100, page 5 gives 5*48/10 + 52 = 76.
                    UpdateProcess(mainInfo, lv, curP * (endBar - startBar) / total + startBar);//进度条风驰电掣
                }
            }
            catch
            {

                (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).HasError = true;
                UpdateProcess(mainInfo, lv, 100);
            }
        }

        public void ExcelToImg(frmMainInfo mainInfo, ListViewItem lv, Aspose.Cells.Workbook cellsFile, bool boolReg, int intFnum, string fileSavePath, string strPages, int startBar, int endBar)//x2p
        {
            try
            {
                int pageCount = cellsFile.Worksheets.Count;
                if (pageCount == 0) NonePageTips(mainInfo, lv);
                else
                {
                    int total = pageCount;
                    // Capped at intFnum when Is_Reg is false.
                    if (!boolReg && pageCount >= intFnum) total = intFnum;
                    // Sheet numbers come from the item's pageRangeSave.
                    List<int> pageLst = PDFConvert.bllConvert.Fpagenum.GetPage((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).pageRangeSave, total, strappTips);
                    if (pageLst == null || pageLst.Count < 1)
                    {
                        pageLst = new List<int>();
                        for (int i = 1; i <= total; i++) pageLst.Add(i);
                    }
                    string srcName = Path.GetFileNameWithoutExtension((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullPath);
                    Aspose.Pdf.Devices.Resolution resolution = new Aspose.Pdf.Devices.Resolution(300);
                    // JPEG and PNG rendering use 300 dpi and JPEG quality 100.
                    BmpDevice BmpDevice = new BmpDevice();
                    EmfDevice EmfDevice = new EmfDevice();
                    GifDevice GifDevice = new GifDevice();
                    JpegDevice JpegDevice = new JpegDevice(resolution, 100);
                    PngDevice PngDevice = new PngDevice(resolution);
                    TiffDevice TiffDevice = new TiffDevice();
                    for (int i = 0; i < pageLst.Count; i++)
                    {
                        #region cd区
                        if (mainInfo.isClose) break;
                        while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                        if (!mainInfo.lviewFile.Items.Contains(lv)) break;
                        #endregion
                        int curP = pageLst[i];
                        string basePath = fileSavePath + srcName + "_" + curP.ToString();
                        string savePath = "";
                        // Sheet numbers are 1-based, so sheet 1 is Worksheets[0].
                        Aspose.Cells.Worksheet sheet = cellsFile.Worksheets[curP - 1];
                        var imgOptions = new Aspose.Cells.Rendering.ImageOrPrintOptions();
                        // Only the output format and extension differ between cases.
                        switch (PDFConvert.bllConvert.Fconstant.pictureFormat)
                        {
                            case PDFConvert.bllConvert.Fconstant.picFormat.Bmp:
                                savePath = basePath + ".bmp";
                                imgOptions.ImageFormat = System.Drawing.Imaging.ImageFormat.Bmp;
                                break;
                            case PDFConvert.bllConvert.Fconstant.picFormat.Emf:
                                savePath = basePath + ".emf";
                                imgOptions.ImageFormat = System.Drawing.Imaging.ImageFormat.Emf;
                                break;
                            case PDFConvert.bllConvert.Fconstant.picFormat.Gif:
                                savePath = basePath + ".gif";
                                imgOptions.ImageFormat = System.Drawing.Imaging.ImageFormat.Gif;
                                break;
                            case PDFConvert.bllConvert.Fconstant.picFormat.Jpeg:
                                savePath = basePath + ".jpg";
                                imgOptions.ImageFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
                                break;
                            case PDFConvert.bllConvert.Fconstant.picFormat.Png:
                                savePath = basePath + ".png";
                                imgOptions.ImageFormat = System.Drawing.Imaging.ImageFormat.Png;
                                break;
                            case PDFConvert.bllConvert.Fconstant.picFormat.Tiff:
                                savePath = basePath + ".tif";
                                imgOptions.ImageFormat = System.Drawing.Imaging.ImageFormat.Tiff;
                                break;
                            case PDFConvert.bllConvert.Fconstant.picFormat.Wmf:
                                savePath = basePath + ".wmf";
                                imgOptions.ImageFormat = System.Drawing.Imaging.ImageFormat.Wmf;
                                break;
                        }
                        // Only the first rendered page of each sheet (ToImage(0)) is saved.
                        var sr = new Aspose.Cells.Rendering.SheetRender(sheet, imgOptions);
                        sr.ToImage(0).Save(savePath);
                        if (!string.IsNullOrEmpty(savePath)) (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullConvertPath = savePath;
                        PDFConvert.bllConvert.Fconstant.memoryDispose(this);
                        // Progress uses the sheet number over total, as in PDFCIMG.
                        UpdateProcess(mainInfo, lv, curP * (endBar - startBar) / total + startBar);//进度条风驰电掣
                    }
                    UpdateProcess(mainInfo, lv, endBar);

                }
            }
            catch
            {

                (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).HasError = true;
                UpdateProcess(mainInfo, lv, 100);
            }
        }

        /// <summary>
        /// Any to File
        /// </summary>
        /// <param name="dlg"></param>
        /// <param name="fileType"></param>
        private void FileToPDF(Form dlg = null, string fileType = null, ListViewItem lv = null)
        {
            // Dispatches Word, PowerPoint and Excel sources to their ...ToPDF helper. Each helper
            // writes the file itself when targetFormat is the one it saves for.
            frmMainInfo mainInfo = dlg as frmMainInfo;
            try
            {
                #region 确定进度条百分比例
                string outPath_bak = outPath;
                string strPages = ((PDFConvert.WinForm.Ucontrol.ItemInfomation)lv.Tag).pageRangeSave;
                if (strPages != null) strPages = PDFConvert.bllConvert.Fpagenum.strMergeNum(strPages, true);
                int startBar = 5, endBar = 100;
                // Without ';' one output named outPath + ".pdf" is made across 5–100.
                if (!strPages.Contains(";"))
                {
                    outPath = outPath_bak;
                    if (!outPath.EndsWith(".pdf")) outPath += ".pdf";
                    // The returned documents are not used here; the output comes from each
                    // helper's own save.
                    if (fileType == ".ppt" || fileType == ".pptx") PptToPDF(dlg, lv, strPages, startBar, endBar);
                    else if (fileType == ".xls" || fileType == ".xlsx") XlsToPDF(dlg, lv, strPages, startBar, endBar);
                    else if (fileType == ".doc" || fileType == ".docx") DocToPDF(dlg, lv, strPages, startBar, endBar);
                    (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullConvertPath = outPath;
                }
                else
                {
                    string[] paths = strPages.Split(';');
                    for (int i = 0; i < paths.Length; i++)
                    {
                        paths[i] = PDFConvert.bllConvert.Fpagenum.strMergeNum(paths[i], true);
                        // Each range gets its own ".pdf" name and band slice. The row keeps the
                        // last range's path.
                        outPath = outPath_bak + paths[i];
                        startBar = 95 / paths.Length * i + 5;
                        endBar = 95 / paths.Length * (i + 1) + 5; if (endBar >= 100) endBar = 99;
                        if (!outPath.EndsWith(".pdf")) outPath += ".pdf";
                        if (fileType == ".ppt" || fileType == ".pptx") PptToPDF(dlg, lv, paths[i], startBar, endBar);
                        else if (fileType == ".xls" || fileType == ".xlsx") XlsToPDF(dlg, lv, paths[i], startBar, endBar);
                        else if (fileType == ".doc" || fileType == ".docx") DocToPDF(dlg, lv, paths[i], startBar, endBar);
                    }
                    (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullConvertPath = outPath;
                }
                // Final 100 finalizes the row.
                UpdateProcess(mainInfo, lv, 100);
                #endregion

            }
            catch
            {
                (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).HasError = true;
                UpdateProcess(mainInfo, lv, 100);
            }
            // Runs whether the conversion succeeded or failed.
            PDFConvert.bllConvert.Fconstant.memoryDispose(this);
        }

        /// <summary>
        /// FileExtractImg
        /// </summary>
        /// <param name="dlg"></param>
        /// <param name="fileType"></param>
        private void FileExtractImg(Form dlg = null, string fileType = null, ListViewItem lv = null)
        {
            frmMainInfo mainInfo = dlg as frmMainInfo;
            {
                try
                {
                    // Extracted images go into a folder named base + "_IMG/".
                    outPath += "_IMG/";
                    (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullConvertPath = outPath;
                    //chk is / create directory
                    if (!Directory.Exists(outPath))
                        Directory.CreateDirectory(outPath);

                    // Only PDF sources have images extracted.
                    if (fileType == ".pdf")
                        PDFGetImg(mainInfo, lv, pdf_doc, new PDFConvert.bllBase.reg().Is_Reg(), iTryPage, outPath);
                }
                catch
                {

                    (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).HasError = true;
                    UpdateProcess(mainInfo, lv, 100);
                }
                PDFConvert.bllConvert.Fconstant.memoryDispose(this);
            }
        }

        public void PDFGetImg(frmMainInfo mainInfo, ListViewItem lv, Aspose.Pdf.Document pdfFile, bool boolReg, int intFnum, string fileSavePath)
        {
            try
            {
                int total = pdfFile.Pages.Count;

                // total is capped at intFnum when Is_Reg is false.
                if (!boolReg && pdfFile.Pages.Count >= intFnum) total = intFnum;
                List<int> pageLst = PDFConvert.bllConvert.Fpagenum.GetPage((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).pageRangeSave, total, strappTips);
                if (pageLst == null || pageLst.Count < 1)
                {
                    pageLst = new List<int>();
                    for (int i = 1; i <= total; i++) pageLst.Add(i);
                }
                ErrorMessageArgs e = null;
                bool imageSaved = false;
                for (int i = 0; i < pageLst.Count; i++)
                {
                    #region cd区
                    if (mainInfo.isClose) break;
                    while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                    if (!mainInfo.lviewFile.Items.Contains(lv)) break;
                    #endregion

                    int curp = pageLst[i];
                    // Only images listed in the page's own resources are extracted.
                    if (pdfFile.Pages[curp].Resources.Images != null && pdfFile.Pages[curp].Resources.Images.Count > 0)
                    {
                        Aspose.Pdf.XImageCollection imgCol = pdfFile.Pages[curp].Resources.Images;
                        // The collection is 1-based, so j runs from 1 to Count.
                        for (int j = 1; j <= imgCol.Count; j++)
                        {
                            #region cd区
                            if (mainInfo.isClose) break;
                            while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                            if (!mainInfo.lviewFile.Items.Contains(lv)) break;
                            #endregion
                            try
                            {
                                Aspose.Pdf.XImage xImage = imgCol[j];
                                System.IO.MemoryStream stream = new System.IO.MemoryStream();
                                // Each image is re-encoded to JPEG in memory and loaded by
                                // System.Drawing, then saved in the chosen picture format.
                                xImage.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
                                System.Drawing.Image img = System.Drawing.Image.FromStream(stream);
                                string fileName = Path.GetFileName((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullPath);
                                int index = fileName.LastIndexOf(".");
                                fileName = fileName.Substring(0, index);
                                // Names follow file_page_index: image 2 on page 4 of "a.pdf" gives
                                // "a_4_2".
                                string savePath = fileSavePath + fileName + "_" + curp + "_" + j.ToString();
                                switch (PDFConvert.bllConvert.Fconstant.pictureFormat)
                                {
                                    case PDFConvert.bllConvert.Fconstant.picFormat.Bmp:
                                        img.Save(savePath + ".bmp", System.Drawing.Imaging.ImageFormat.Bmp);
                                        (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullConvertPath = savePath + ".bmp";
                                        break;
                                    case PDFConvert.bllConvert.Fconstant.picFormat.Emf:
                                        img.Save(savePath + ".emf", System.Drawing.Imaging.ImageFormat.Emf);
                                        (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullConvertPath = savePath + ".emf";
                                        break;
                                    case PDFConvert.bllConvert.Fconstant.picFormat.Gif:
                                        img.Save(savePath + ".gif", System.Drawing.Imaging.ImageFormat.Gif);
                                        (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullConvertPath = savePath + ".gif";
                                        break;
                                    case PDFConvert.bllConvert.Fconstant.picFormat.Jpeg:
                                        img.Save(savePath + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                                        (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullConvertPath = savePath + ".jpg";
                                        break;
                                    case PDFConvert.bllConvert.Fconstant.picFormat.Png:
                                        img.Save(savePath + ".png", System.Drawing.Imaging.ImageFormat.Png);
                                        (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullConvertPath = savePath + ".png";
                                        break;
                                    case PDFConvert.bllConvert.Fconstant.picFormat.Tiff:
                                        img.Save(savePath + ".tif", System.Drawing.Imaging.ImageFormat.Tiff);
                                        (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullConvertPath = savePath + ".tif";
                                        break;
                                    case PDFConvert.bllConvert.Fconstant.picFormat.Wmf:
                                        img.Save(savePath + ".wmf", System.Drawing.Imaging.ImageFormat.Wmf);
                                        (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullConvertPath = savePath + ".wmf";
                                        break;
                                }
                                // Marks that at least one image was written; a failed image only
                                // skips itself.
                                imageSaved = true;
                            }
                            catch { }

                        }
                    }
                    else
                    {
                        // For a page with no images, MSG_07 arguments are prepared, and kept only
                        // when the event has a subscriber.
                        string fileName = Path.GetFileName((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullPath);
                        e = null;
                        string strMBTitle = PDFConvert.bllBase.GetINI.Language_Load(strLan, "Convert.cs", "MSG_01");
                        ErrorMessageArgs e2 = new ErrorMessageArgs(PDFConvert.bllBase.GetINI.strReplace(PDFConvert.bllBase.GetINI.Language_Load(strLan, "Convert.cs", "MSG_07"), "$S", fileName));
                        if (ErrorMessageEvent != null) e = e2;
                    }
                    // A fixed 5–99 band: the last page gives (n)*94/n + 5 = 99, leaving 100 for
                    // the end.
                    UpdateProcess(mainInfo, lv, (i + 1) * 94 / pageLst.Count + 5);//进度条风驰电掣
                    PDFConvert.bllConvert.Fconstant.memoryDispose(this);
                }
                // Only when some page lacked images and nothing at all was saved: the message is
                // raised, and the row is removed from diclst and from the list. The three buttons
                // are disabled when the list becomes empty.
                if (e != null && !imageSaved)
                {
                    ErrorMessageEvent(this, e);
                    e = null;
                    mainInfo.diclst.Remove((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullPath);
                    mainInfo.lviewFile.RemoveFile(lv.Index);
                    if (mainInfo.lviewFile.Items.Count < 1) mainInfo.SetThreeButtonValidate(false);
                }
                // 100 is reported in every outcome, including after the removal above.
                UpdateProcess(mainInfo, lv, 100);
            }
            catch
            {

                (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).HasError = true;
                UpdateProcess(mainInfo, lv, 100);
            }
        }

        /// <summary>
        /// Excel to pdf
        /// </summary>
        /// <param name="dlg"></param>
        /// <param name="fileType"></param>
        private Document XlsToPDF(Form dlg = null, ListViewItem lv = null, string strPages = null, int StartRate = 5, int EndRate = 100)
        {
            frmMainInfo mainInfo = dlg as frmMainInfo;
            try
            {
                // No workbook loaded means there is nothing to convert; callers get null.
                if (excel_doc == null)
                {
                    return null;
                }
                int total = excel_doc.Worksheets.Count;
                // The list shows the full sheet count, even when total is capped below it.
                SetPageCount(lv, total);
                if (!new PDFConvert.bllBase.reg().Is_Reg() && excel_doc.Worksheets.Count >= iTryPage) total = iTryPage;
                // Only OFD2PDF saves from here, so only that format sets the ".pdf" output path
                // now.
                if (targetFormat == PDFConvert.bllConvert.Fconstant.FORMAT.OFD2PDF)
                {
                    if (!outPath.EndsWith(".pdf")) outPath += ".pdf";
                    (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullConvertPath = outPath;
                }
                List<int> pageLst = new List<int>();
                // Determine pages
                if (strPages != null && strPages.Length > 0)
                    pageLst = PDFConvert.bllConvert.Fpagenum.GetPage(strPages, total, strappTips);
                else
                    pageLst = PDFConvert.bllConvert.Fpagenum.GetPage((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).pageRangeSave, total, strappTips);
                if (pageLst == null || pageLst.Count < 1)
                {
                    pageLst = new List<int>();
                    for (int i = 1; i <= total; i++) pageLst.Add(i);
                }

                Document pdfDoc = new Aspose.Pdf.Document();
                Aspose.Cells.PdfSaveOptions xlsOptions = new Aspose.Cells.PdfSaveOptions(Aspose.Cells.SaveFormat.Pdf);
                // One PDF page per visible sheet, with all of its columns on that page.
                xlsOptions.OnePagePerSheet = true;
                xlsOptions.OptimizationType = Aspose.Cells.Rendering.PdfOptimizationType.Standard;
                xlsOptions.AllColumnsInOnePagePerSheet = true;
                //convert
                for (int i = 0; i < total; i++) excel_doc.Worksheets[i].IsVisible = true;
                if (pageLst[0] > 1)
                {
                    for (int i = 0; i < pageLst[0] - 1; i++)
                        excel_doc.Worksheets[i].IsVisible = false;
                }
                // Hides every sheet after the first selected one, including sheets past a capped
                // total.
                for (int i = pageLst[0]; i < excel_doc.Worksheets.Count; i++)
                    excel_doc.Worksheets[i].IsVisible = false;
                for (int i = 0; i < pageLst.Count; i++)
                {
                    #region cd区
                    if (mainInfo.isClose) break;
                    while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                    if (!mainInfo.lviewFile.Items.Contains(lv)) break;
                    #endregion
                    System.IO.MemoryStream stream = new System.IO.MemoryStream();
                    excel_doc.Save(stream, xlsOptions);
                    // Appends the pages of this single-sheet PDF to the result.
                    pdfDoc.Pages.Add(new Document(stream).Pages);
                    stream.Flush();

                    // Switches visibility to the next selected sheet. Selection [2,4] saves sheet
                    // index 1, then shows index 3 and hides index 1.
                    if (i < pageLst.Count - 1)
                    {
                        excel_doc.Worksheets[pageLst[i + 1] - 1].IsVisible = true;
                        excel_doc.Worksheets[pageLst[i] - 1].IsVisible = false;
                    }
                    // (i+1) over the list length, so the last sheet reaches EndRate.
                    int intTarget = (i + 1) * (EndRate - StartRate) / pageLst.Count + StartRate;
                    UpdateProcess(mainInfo, lv, intTarget);  //进度条风驰电掣
                }
                #region 对新生成的PDF文档添加水印
                // For OFD2PDF the result is stamped and saved to outPath here. The row is
                // finalized only when this call owns the whole band (EndRate 100).
                if (targetFormat == PDFConvert.bllConvert.Fconstant.FORMAT.OFD2PDF)
                {
                    Aspose.Pdf.TextStamp textStamp;
                    if (PDFConvert.bllConvert.Fconstant.g_WaterSettings.int_mode == 1 && PDFConvert.bllConvert.Fconstant.g_WaterSettings.textStamp.Length > 0)
                        //文本水印
                        textStamp = new Aspose.Pdf.TextStamp(PDFConvert.bllConvert.Fconstant.g_WaterSettings.textStamp);
                    else textStamp = null;
                    Aspose.Pdf.ImageStamp imageStamp;
                    if (PDFConvert.bllConvert.Fconstant.g_WaterSettings.int_mode == 2 && PDFConvert.bllConvert.Fconstant.g_WaterSettings.imageStamp.Length > 0)
                        //图像水印
                        imageStamp = new Aspose.Pdf.ImageStamp(PDFConvert.bllConvert.Fconstant.g_WaterSettings.imageStamp);
                    else imageStamp = null;
                    // PdfWaterMark receives the document and both stamps; its result is saved to
                    // outPath.
                    PDFConvert.bllConvert.Fwatermark.PdfWaterMark(pdfDoc, textStamp, imageStamp).Save(outPath);
                    pdfDoc.FreeMemory(); pdfDoc.Dispose();
                    if (EndRate == 100) UpdateLstState(lv, mainInfo);
                }
                #endregion
                // Sources converted for another format are handed back to the caller, with the bar
                // at EndRate.
                UpdateProcess(mainInfo, lv, EndRate);
                PDFConvert.bllConvert.Fconstant.memoryDispose(this);
                return pdfDoc;
            }
            catch
            {

                (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).HasError = true;
                UpdateProcess(mainInfo, lv, 100);
                return null;
            }
        }

        /// <summary>
        /// Word to pdf
        /// </summary>
        /// <param name="dlg"></param>
        /// <param name="fileType"></param>
        private Document DocToPDF(Form dlg = null, ListViewItem lv = null, string strPages = null, int StartRate = 5, int EndRate = 100)
        {
            // No Word document loaded means callers get null.
            if (word_doc == null)
            {
                return null;
            }
            frmMainInfo mainInfo = dlg as frmMainInfo;
            string pdfFileName = ((PDFConvert.WinForm.Ucontrol.ItemInfomation)lv.Tag).FileFullPath;
            Document pdfDoc = new Aspose.Pdf.Document();
            int total = word_doc.PageCount;

            SetPageCount(lv, total);
            // Records the Word page count in Count the first time any conversion runs.
            if (!SetCount) { SetCount = true; Count = total; }
            // A Word document with no pages gives the tip and an empty PDF.
            if (total == 0)
            {
                NonePageTips(mainInfo, lv);
                return pdfDoc;
            }
            // PDF 1.5 output with document structure exported, every font embedded, note
            // hyperlinks created, JPEG image compression at quality 100, and no text compression.
            Aspose.Words.Saving.PdfSaveOptions options = new Aspose.Words.Saving.PdfSaveOptions();
            options.JpegQuality = 100;
            options.Compliance = Aspose.Words.Saving.PdfCompliance.Pdf15;
            options.CreateNoteHyperlinks = true;
            options.ExportDocumentStructure = true;
            options.FontEmbeddingMode = Aspose.Words.Saving.PdfFontEmbeddingMode.EmbedAll;
            options.ImageCompression = Aspose.Words.Saving.PdfImageCompression.Jpeg;
            options.SaveFormat = Aspose.Words.SaveFormat.Pdf;
            options.TextCompression = Aspose.Words.Saving.PdfTextCompression.None;
            #region 过滤页码
            string filterPage = string.Empty;
            // An explicit strPages takes priority over the item's stored range. numberDeduction's
            // result names the pages to delete.
            if (strPages != null && strPages.Length > 0)
                filterPage = PDFConvert.bllConvert.Fpagenum.numberDeduction(strPages, strappTips, total);
            else
                filterPage = PDFConvert.bllConvert.Fpagenum.numberDeduction((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).pageRangeSave, strappTips, total);
            List<int> pageLst;
            // With no filter, when Is_Reg is false and the document has more than iTryPage pages,
            // the pages after the limit are deleted. Eight pages keep 1–3 and delete 4–8.
            if (string.IsNullOrEmpty(filterPage) && !new PDFConvert.bllBase.reg().Is_Reg() && total > iTryPage)
            {
                pageLst = new List<int>();
                for (int i = iTryPage + 1; i <= total; i++) pageLst.Add(i);
            }
            else pageLst = PDFConvert.bllConvert.Fpagenum.GetPage(filterPage, total, strappTips);
            #endregion
            // The whole document is rendered to PDF in memory and reopened before the unwanted
            // pages are removed.
            System.IO.MemoryStream stream = new MemoryStream();
            word_doc.Save(stream, options);
            pdfDoc = new Aspose.Pdf.Document(stream);
            stream.Flush();
            if (pageLst != null && pageLst.Count > 0) pdfDoc.Pages.Delete(pageLst.ToArray());
            #region 对新生成的PDF文档添加水印
            // Only FORMAT.PDF saves here and returns null. Every other format gets the trimmed PDF
            // back, with no progress reported, so callers report their own midpoint.
            if (targetFormat == PDFConvert.bllConvert.Fconstant.FORMAT.PDF)
            {
                // Saved before stamping; the watermark pass reopens the saved file.
                pdfDoc.Save(outPath);
                pdfDoc.FreeMemory();
                pdfDoc.Dispose();
                stream.Close();
                stream.Dispose();
                PDFConvert.bllConvert.Fconstant.memoryDispose(this);
                Aspose.Pdf.TextStamp textStamp;
                if (PDFConvert.bllConvert.Fconstant.g_WaterSettings.int_mode == 1 && PDFConvert.bllConvert.Fconstant.g_WaterSettings.textStamp.Length > 0)
                    //文本水印
                    textStamp = new Aspose.Pdf.TextStamp(PDFConvert.bllConvert.Fconstant.g_WaterSettings.textStamp);
                else textStamp = null;
                Aspose.Pdf.ImageStamp imageStamp;
                if (PDFConvert.bllConvert.Fconstant.g_WaterSettings.int_mode == 2 && PDFConvert.bllConvert.Fconstant.g_WaterSettings.imageStamp.Length > 0)
                    //图像水印
                    imageStamp = new Aspose.Pdf.ImageStamp(PDFConvert.bllConvert.Fconstant.g_WaterSettings.imageStamp);
                else imageStamp = null;
                // The watermark pass runs when either stamp is set.
                if (textStamp != null || imageStamp != null)
                {
                    PDFConvert.bllConvert.Fwatermark.PdfWaterMark(new Document(outPath), textStamp, imageStamp).Save(outPath);
                }
                // The only progress this method reports.
                UpdateProcess(mainInfo, lv, EndRate);
                return null;
            }
            #endregion
            else
            {
                PDFConvert.bllConvert.Fconstant.memoryDispose(this);
                return pdfDoc;
            }
        }

        /// <summary>
        /// Ppt to pdf
        /// </summary>
        /// <param name="dlg"></param>
        /// <param name="fileType"></param>
        private Document PptToPDF(Form dlg = null, ListViewItem lv = null, string strPages = null, int StartRate = 5, int EndRate = 100)
        {
            if (ppt_doc == null)
            {
                return null;
            }
            // AI2PDF saves from here, so only that format records outPath as the converted path.
            if (targetFormat == PDFConvert.bllConvert.Fconstant.FORMAT.AI2PDF)
                (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullConvertPath = outPath;
            frmMainInfo mainInfo = dlg as frmMainInfo;
            try
            {
                Document pdfDoc = new Aspose.Pdf.Document();
                int total = ppt_doc.Slides.Count;
                SetPageCount(lv, total);
                if (total == 0)
                {
                    NonePageTips(mainInfo, lv);
                    return pdfDoc;
                }
                // Capped at iTryPage when Is_Reg is false; the empty-presentation check comes
                // before the cap.
                if (!new PDFConvert.bllBase.reg().Is_Reg() && ppt_doc.Slides.Count >= iTryPage) total = iTryPage;
                List<int> pageLst = new List<int>();
                if (strPages != null && strPages.Length > 0)
                    pageLst = PDFConvert.bllConvert.Fpagenum.GetPage(strPages, total, strappTips);
                else
                    pageLst = PDFConvert.bllConvert.Fpagenum.GetPage((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).pageRangeSave, total, strappTips);
                if (pageLst == null || pageLst.Count < 1)
                {
                    pageLst = new List<int>();
                    for (int i = 1; i <= total; i++) pageLst.Add(i);
                }
                // Records the full slide count the first time any conversion runs.
                if (!SetCount) { SetCount = true; Count = ppt_doc.Slides.Count; }
                for (int i = 0; i < pageLst.Count; i++)
                {
                    #region cd区
                    if (mainInfo.isClose) break;
                    while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                    if (!mainInfo.lviewFile.Items.Contains(lv)) break;
                    #endregion
                    try
                    {
                        System.IO.MemoryStream stream = new System.IO.MemoryStream();
                        // pageLst holds 1-based slide numbers, passed as the slide positions to
                        // save.
                        int[] slideposition = new int[1] { pageLst[i] };
                        #region 方法1：占用内存最大，转换速率最快
                        // Each selected slide is saved alone to PDF in memory and its pages are
                        // appended.
                        ppt_doc.Save(stream, slideposition, Aspose.Slides.Export.SaveFormat.Pdf);
                        pdfDoc.Pages.Add(new Aspose.Pdf.Document(stream).Pages);
                        #endregion
                    }
                    catch { pdfDoc.Pages.Add(new Aspose.Pdf.Document().Pages.Add()); }
                    // Divides by total, not the selection size. Two selected slides of 10 on 5–100
                    // stop at 2*95/10 + 5 = 24, and EndRate is reported afterwards.
                    UpdateProcess(mainInfo, lv, (i + 1) * (EndRate - StartRate) / total + StartRate);//进度条风驰电掣
                }
                #region 对新生成的PDF文档添加水印
                // For AI2PDF the presentation is disposed, the PDF is saved and then stamped, and
                // null is returned.
                if (targetFormat == PDFConvert.bllConvert.Fconstant.FORMAT.AI2PDF)
                {
                    ppt_doc.Dispose();
                    pdfDoc.Save(outPath);
                    Aspose.Pdf.TextStamp textStamp;
                    if (PDFConvert.bllConvert.Fconstant.g_WaterSettings.int_mode == 1 && PDFConvert.bllConvert.Fconstant.g_WaterSettings.textStamp.Length > 0)
                        //文本水印
                        textStamp = new Aspose.Pdf.TextStamp(PDFConvert.bllConvert.Fconstant.g_WaterSettings.textStamp);
                    else textStamp = null;
                    Aspose.Pdf.ImageStamp imageStamp;
                    if (PDFConvert.bllConvert.Fconstant.g_WaterSettings.int_mode == 2 && PDFConvert.bllConvert.Fconstant.g_WaterSettings.imageStamp.Length > 0)
                        //图像水印
                        imageStamp = new Aspose.Pdf.ImageStamp(PDFConvert.bllConvert.Fconstant.g_WaterSettings.imageStamp);
                    else imageStamp = null;
                    PDFConvert.bllConvert.Fwatermark.PdfWaterMark(pdfDoc, textStamp, imageStamp).Save(outPath);
                    UpdateProcess(mainInfo, lv, EndRate);
                    return null;
                }
                #endregion
                UpdateProcess(mainInfo, lv, EndRate);
                PDFConvert.bllConvert.Fconstant.memoryDispose(this);
                return pdfDoc;
            }
            catch
            {

                (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).HasError = true;
                UpdateProcess(mainInfo, lv, 100);
                return null;
            }

        }

        /// <summary>
        /// PDFMerge
        /// </summary>
        /// <param name="dlg"></param>
        /// <param name="fileType"></param>
        private void PDFMerge(Form dlg = null, string fileType = null, ListViewItem lv = null)
        {
            bool isPdf = false;
            frmMainInfo mainInfo = dlg as frmMainInfo;
            try
            {
                // The merged file goes into the output folder.
                string outDir = Path.GetDirectoryName(outPath);
                string sMB = PDFConvert.bllBase.GetINI.Language_Load(strLan, "Convert.cs", "MSG_14");
                // Named "PDF" + MSG_14 text + "_" + up to three source names. Files a, b, c and d
                // give "PDF{MSG_14}_a_b_c.pdf".
                outPath = outDir + "\\PDF" + sMB;
                (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullConvertPath = outDir + "\\" + Path.GetFileNameWithoutExtension(mainInfo.lviewFile.Items[mainInfo.lviewFile.Items.Count - 1].SubItems[1].Text) + ".pdf";
                // Here pageCount counts listed files. It is capped at iTryPage when Is_Reg is
                // false, so at most three files are merged then.
                int pageCount = mainInfo.lviewFile.Items.Count;
                int nameCount = pageCount > 3 ? 3 : pageCount;
                for (int i = 0; i < nameCount; i++)
                {
                    #region cd区
                    string filePath = ((PDFConvert.WinForm.Ucontrol.ItemInfomation)mainInfo.lviewFile.Items[i].Tag).FileFullPath;
                    outPath += "_" + Path.GetFileNameWithoutExtension(filePath);
                    #endregion
                }
                outPath += ".pdf";
                (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullConvertPath = outPath;
                if (!new PDFConvert.bllBase.reg().Is_Reg() && pageCount >= iTryPage) pageCount = iTryPage;
                Aspose.Pdf.Document newPdfDoc = new Aspose.Pdf.Document();
                for (int i = 0; i < pageCount; i++)
                {
                    #region cd区
                    if (mainInfo.isClose) break;
                    while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                    if (!mainInfo.lviewFile.Items.Contains(lv)) break;
                    #endregion
                    // The check uses the invoking row's fileType for every file in the list.
                    if (fileType == ".pdf")
                    {
                        isPdf = true;
                        #region 获取PDF转换涉及的实例
                        Aspose.Pdf.Document oldPdfDoc = null;
                        string currentPath = ((PDFConvert.WinForm.Ucontrol.ItemInfomation)mainInfo.lviewFile.Items[i].Tag).FileFullPath;
                        try
                        {
                            #region 可能抛出密码的代码块
                            // Loaded directly first. A failure is treated as a password prompt.
                            oldPdfDoc = new Aspose.Pdf.Document(currentPath);
                            #endregion
                        }
                        catch
                        {
                            frmPasswordDlg fPassword = new frmPasswordDlg(Path.GetFileName(currentPath));
                            DialogResult dr = fPassword.ShowDialog();
                            bool isLoop = true;
                            // Unlike the constructor, a wrong password shows MSG_04 and asks
                            // again, until a load succeeds or the dialog is cancelled.
                            while (dr == DialogResult.OK & isLoop == true)
                            {
                                try
                                {
                                    // The stream is closed also when a wrong password makes the load throw.
                                    using (System.IO.FileStream fileStream = new FileStream(currentPath, FileMode.Open, FileAccess.Read))
                                        oldPdfDoc = new Aspose.Pdf.Document(fileStream, fPassword.new_password);
                                    isLoop = false;
                                }
                                catch
                                {
                                    string strMBTitle = PDFConvert.bllBase.GetINI.Language_Load(strLan, "Convert.cs", "MSG_01");
                                    System.Windows.Forms.MessageBox.Show(PDFConvert.bllBase.GetINI.Language_Load(strLan, "Convert.cs", "MSG_04"), strMBTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dr = fPassword.ShowDialog();
                                }
                            }

                            // Cancelling shows MSG_05; the file is then left out of the merge
                            // below.
                            if (dr == DialogResult.Cancel || dr.ToString() == "Cancel")
                            {
                                err_msg = string.Empty;
                                string strMBTitle = PDFConvert.bllBase.GetINI.Language_Load(strLan, "Convert.cs", "MSG_01");
                                MessageBox.Show(PDFConvert.bllBase.GetINI.Language_Load(strLan, "Convert.cs", "MSG_05"), strMBTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        // A file left unopened (its password prompt cancelled) is left out of the merge, and its row shows Error.
                        if (oldPdfDoc == null) { ((PDFConvert.WinForm.Ucontrol.ItemInfomation)mainInfo.lviewFile.Items[i].Tag).HasError = true; UpdateProcess(mainInfo, mainInfo.lviewFile.Items[i], 100); continue; }
                        int opageCount = oldPdfDoc.Pages.Count;
                        // Each file is capped at iTryPage pages when Is_Reg is false.
                        if (!new PDFConvert.bllBase.reg().Is_Reg() && opageCount >= iTryPage) opageCount = iTryPage;
                        string strPages = PDFConvert.bllConvert.Fpagenum.strRemoveTrim(((PDFConvert.WinForm.Ucontrol.ItemInfomation)mainInfo.lviewFile.Items[i].Tag).pageRangeSave, false);
                        // This file's own stored range, normalized by strRemoveTrim, picks its
                        // pages.
                        List<int> pageLst = PDFConvert.bllConvert.Fpagenum.GetPage(strPages, opageCount, strappTips);
                        err_msg = string.Empty;
                        #endregion

                        // Pages are added in document order, whatever the selection order: "5,2"
                        // still adds page 2 before page 5. Selected pages past opageCount are
                        // never reached.
                        for (int j = 1; j <= opageCount; j++)
                        {
                            #region cd区
                            if (mainInfo.isClose) break;
                            while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                            if (!mainInfo.lviewFile.Items.Contains(lv)) break;
                            #endregion
                            try
                            {
                                if (pageLst == null || pageLst.Count < 1) newPdfDoc.Pages.Add(oldPdfDoc.Pages[j]);
                                else
                                {
                                    for (int k = 0; k < pageLst.Count; k++)
                                    {
                                        if (j == pageLst[k])
                                        {
                                            newPdfDoc.Pages.Add(oldPdfDoc.Pages[j]);
                                            break;
                                        }
                                    }
                                }
                                if (!isPdf) break;
                            }
                            catch { }
                        }
                        ((PDFConvert.WinForm.Ucontrol.ItemInfomation)mainInfo.lviewFile.Items[i].Tag).Status = PDFConvert.WinForm.Ucontrol.StatusType.Done;
                        ((PDFConvert.WinForm.Ucontrol.ItemInfomation)mainInfo.lviewFile.Items[i].Tag).FileFullConvertPath = outPath;
                        // Each merged file's row is finalized as Done with 100.
                        UpdateProcess(mainInfo, mainInfo.lviewFile.Items[i], 100);//进度条风驰电掣
                        PDFConvert.bllConvert.Fconstant.memoryDispose(this);
                    }
                }
                // The merged document is saved once, after every file has been read.
                newPdfDoc.Save(outPath);
                newPdfDoc.FreeMemory(); newPdfDoc.Dispose();
            }
            catch
            {
                (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).HasError = true;
                UpdateProcess(mainInfo, lv, 100);
            }
        }

        /// <summary>
        /// PDFSplit
        /// </summary>
        /// <param name="dlg"></param>
        /// <param name="fileType"></param>
        private void PDFSplit(Form dlg = null, string fileType = null, ListViewItem lv = null)
        {
            frmMainInfo mainInfo = dlg as frmMainInfo;
            try
            {
                string outPath_bak = outPath;
                // Normalized range string; its ';' parts each become a separate split file.
                string strPages = PDFConvert.bllConvert.Fpagenum.strMergeNum((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).pageRangeSave, true);
                string strTarget = string.Empty;
                int pageCount = pdf_doc.Pages.Count;
                SetPageCount(lv, pageCount);
                // The split-mode loops run over at most iTryPage pages when Is_Reg is false.
                if (!new PDFConvert.bllBase.reg().Is_Reg() && pageCount >= iTryPage) pageCount = iTryPage;
                string sMB = PDFConvert.bllBase.GetINI.Language_Load(strLan, "Convert.cs", "MSG_11");
                // An explicit range that does not contain the localized MSG_11 text is split by
                // ';'. Otherwise the configured split mode decides.
                if (strPages != string.Empty && !strPages.Contains(sMB))
                {
                    string[] newPaths = strPages.Split(';');
                    for (int k = 0; k < newPaths.Length; k++)
                    {
                        #region cd区
                        if (mainInfo.isClose) break;
                        while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                        if (!mainInfo.lviewFile.Items.Contains(lv)) break;
                        #endregion
                        strTarget = newPaths[k];
                        outPath = outPath_bak + strTarget;
                        // Part k+1 of newPaths.Length drives the progress of each part file.
                        PDFSplit_File(strTarget, k + 1, newPaths.Length, dlg, fileType, lv);
                    }
                    UpdateProcess(mainInfo, lv, 100);
                }
                else
                {
                    switch (PDFConvert.bllConvert.Fconstant.g_splitsettings.split_page_mode)
                    {
                        case PDFConvert.bllConvert.Fconstant.tsplitpagemode.splitpagemode1:
                            // Mode 1 steps one page at a time, with analyzeInterval giving each
                            // target.
                            int IntInter = 1;
                            for (int i = 1; i <= pageCount; i += IntInter)
                            {
                                #region cd区
                                if (mainInfo.isClose) break;
                                while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                                if (!mainInfo.lviewFile.Items.Contains(lv)) break;
                                #endregion
                                strTarget = PDFConvert.bllConvert.Fpagenum.analyzeInterval(i, pageCount, IntInter);
                                outPath = outPath_bak + strTarget;
                                PDFSplit_File(strTarget, i, pageCount, dlg, fileType, lv);
                            }
                            break;
                        case PDFConvert.bllConvert.Fconstant.tsplitpagemode.splitpagemode2:
                            for (int i = 1; i <= pageCount; i++)
                            {
                                #region cd区
                                if (mainInfo.isClose) break;
                                while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                                if (!mainInfo.lviewFile.Items.Contains(lv)) break;
                                #endregion
                                // Mode 2 makes a file only for pages where analyzeOddEven(i, true)
                                // returns text.
                                strTarget = PDFConvert.bllConvert.Fpagenum.analyzeOddEven(i, true);
                                if (strTarget != string.Empty)
                                {
                                    outPath = outPath_bak + strTarget;
                                    PDFSplit_File(strTarget, i, pageCount, dlg, fileType, lv);
                                }
                            }
                            break;
                        case PDFConvert.bllConvert.Fconstant.tsplitpagemode.splitpagemode3:
                            for (int i = 1; i <= pageCount; i++)
                            {
                                #region cd区
                                if (mainInfo.isClose) break;
                                while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                                if (!mainInfo.lviewFile.Items.Contains(lv)) break;
                                #endregion
                                // Mode 3 on a one-page document only finalizes the row.
                                if (pageCount == 1)
                                {
                                    UpdateLstState(lv, mainInfo);
                                    break;
                                }
                                strTarget = PDFConvert.bllConvert.Fpagenum.analyzeOddEven(i, false);
                                if (strTarget != string.Empty)
                                {
                                    outPath = outPath_bak + strTarget;
                                    PDFSplit_File(strTarget, i, pageCount, dlg, fileType, lv);
                                }
                            }
                            break;
                        case PDFConvert.bllConvert.Fconstant.tsplitpagemode.splitpagemode4:
                            // Mode 4 splits strPages on ';', so each part becomes a file.
                            string[] paths = strPages.Split(';');
                            for (int i = 0; i < paths.Length; i++)
                            {
                                #region cd区
                                if (mainInfo.isClose) break;
                                while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                                if (!mainInfo.lviewFile.Items.Contains(lv)) break;
                                #endregion
                                paths[i] = PDFConvert.bllConvert.Fpagenum.strMergeNum(paths[i], true);
                                strTarget = paths[i];
                                outPath = outPath_bak + strTarget;
                                PDFSplit_File(strTarget, i + 1, paths.Length, dlg, fileType, lv);
                            }
                            break;
                        case PDFConvert.bllConvert.Fconstant.tsplitpagemode.splitpagemode5:
                            // Mode 5 steps by the configured interval. An empty target from
                            // analyzeInterval finalizes the row and stops.
                            int interval = PDFConvert.bllConvert.Fconstant.g_splitsettings.split_page_interval;
                            for (int i = 1; i <= pageCount; i += interval)
                            {
                                #region cd区
                                if (mainInfo.isClose) break;
                                while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                                if (!mainInfo.lviewFile.Items.Contains(lv)) break;
                                #endregion
                                strTarget = PDFConvert.bllConvert.Fpagenum.analyzeInterval(i, pageCount, interval);
                                if (string.IsNullOrEmpty(strTarget))
                                {
                                    UpdateLstState(lv, mainInfo); break;
                                }
                                outPath = outPath_bak + strTarget;
                                PDFSplit_File(strTarget, i, pageCount, dlg, fileType, lv);
                            }
                            break;
                    }
                    UpdateProcess(mainInfo, lv, 100);
                }
                // The field is restored so later steps do not inherit a part's suffix.
                outPath = outPath_bak;
                // Column 3 shows the range used, or the MSG_11 text when there was none.
                lv.SubItems[3].Text = strPages == string.Empty ? sMB : strPages;
            }
            catch
            {
                (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).HasError = true;
                UpdateProcess(mainInfo, lv, 100);
            }
        }

        private void PDFSplit_File(string PageNum, int splitNo, int splitCount, Form dlg = null, string fileType = null, ListViewItem lv = null)
        {
            bool isTrue = false;
            frmMainInfo mainInfo = dlg as frmMainInfo;
            // The caller set outPath to base + target, so "C:\out\book" with "1-3" becomes
            // "C:\out\book1-3_split.pdf".
            outPath += "_split.pdf";
            (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullConvertPath = outPath;
            int rate = 0;
            int pageCount = pdf_doc.Pages.Count;
            int tempMax = pageCount;
            // tempMax is capped at iTryPage when Is_Reg is false; any page above it stops the
            // part.
            if (!new PDFConvert.bllBase.reg().Is_Reg() && pdf_doc.Pages.Count >= iTryPage) tempMax = iTryPage;
            List<int> pageLst = PDFConvert.bllConvert.Fpagenum.GetPage(PageNum, tempMax, strappTips);
            // A missing list means every page of the source.
            if (pageLst == null || pageLst.Count < 1)
            {
                pageLst = new List<int>();
                for (int i = 1; i <= pageCount; i++) pageLst.Add(i);
            }
            if (!SetCount) { SetCount = true; Count = pageCount; }
            Document newPdfDoc = new Aspose.Pdf.Document();
            int j = 0, ct = 1;
            while (j < pageLst.Count)
            {
                isTrue = true;//添加易用性判断
                #region cd区
                if (mainInfo.isClose) break;
                while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                if (!mainInfo.lviewFile.Items.Contains(lv)) break;
                #endregion
                // A selected page over tempMax shows MSG_10 with tempMax, and the part is not
                // saved.
                if (pageLst[j] > tempMax)
                {
                    string fileName = Path.GetFileName((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullPath);
                    string strMBTitle = PDFConvert.bllBase.GetINI.Language_Load(strLan, "Convert.cs", "MSG_01");
                    MessageBox.Show(PDFConvert.bllBase.GetINI.strReplace(PDFConvert.bllBase.GetINI.Language_Load(strLan, "Convert.cs", "MSG_10"), "$S", tempMax.ToString()) + "\r\n\r\n" + fileName, strMBTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    isTrue = false;
                    break;
                }
                newPdfDoc.Pages.Add(pdf_doc.Pages[pageLst[j]]);
                j++; ct++;
            }
            // isTrue is set only after a page passes the checks, so nothing is saved when the loop
            // is left first.
            if (isTrue) newPdfDoc.Save(outPath);
            newPdfDoc.FreeMemory(); newPdfDoc.Dispose();
            // rate stays 0, so the 5–99 formula applies: part 3 of 10 gives 3*94/10 + 5 = 33.
            if (rate == 50) UpdateProcess(mainInfo, lv, splitNo * 49 / splitCount + 50);//进度条风驰电掣
            else UpdateProcess(mainInfo, lv, splitNo * 94 / splitCount + 5);//进度条风驰电掣
        }

        /// <summary>
        /// PDFDecode
        /// </summary>
        /// <param name="dlg"></param>
        /// <param name="fileType"></param>
        private void PDFDecode(Form dlg = null, string fileType = null, ListViewItem lv = null)
        {
            frmMainInfo mainInfo = dlg as frmMainInfo;
            try
            {
                string sMB = PDFConvert.bllBase.GetINI.Language_Load(strLan, "Convert.cs", "MSG_09");
                // Output is named base + "_PDF" + MSG_09 text + ".pdf".
                outPath = outPath + "_PDF" + sMB + ".pdf";
                (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullConvertPath = outPath;
                Aspose.Pdf.Document doc = null;
                int rate = 0;

                // Only a PDF source sets doc; any other fileType makes doc.Pages throw into the
                // catch.
                if (fileType == ".pdf")
                {
                    doc = pdf_doc;
                    rate = 0;
                }
                int pageCount = doc.Pages.Count;
                SetPageCount(lv, pageCount);
                int tempMax = pageCount;
                if (!new PDFConvert.bllBase.reg().Is_Reg() && doc.Pages.Count >= iTryPage) tempMax = iTryPage;
                List<int> pageLst = PDFConvert.bllConvert.Fpagenum.GetPage((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).pageRangeSave, tempMax, strappTips);
                // A missing selection means pages 1..tempMax.
                if (pageLst == null || pageLst.Count < 1)
                {
                    pageLst = new List<int>();
                    for (int k = 1; k <= tempMax; k++) pageLst.Add(k);
                }
                // Decrypt removes the encryption from the loaded document before its pages are
                // copied.
                doc.Decrypt();
                Document newPdfDoc = new Aspose.Pdf.Document();
                int i = 0, ct = 1;
                while (i < pageLst.Count)
                {
                    #region cd区
                    if (mainInfo.isClose) break;
                    while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                    if (!mainInfo.lviewFile.Items.Contains(lv)) break;
                    #endregion
                    newPdfDoc.Pages.Add(doc.Pages[pageLst[i]]);
                    // rate stays 0, so the 5–99 formula applies. Three pages give 36, 67 and 99,
                    // then the final 100.
                    if (rate == 50) UpdateProcess(mainInfo, lv, ct * 49 / tempMax + 50);//进度条风驰电掣
                    else UpdateProcess(mainInfo, lv, ct * 94 / tempMax + 5);//进度条风驰电掣
                    PDFConvert.bllConvert.Fconstant.memoryDispose(this);
                    i++; ct++;
                }
                newPdfDoc.Save(outPath);
                newPdfDoc.FreeMemory(); newPdfDoc.Dispose();
                PDFConvert.bllConvert.Fconstant.memoryDispose(this);
                // Disposes doc, which is the pdf_doc field.
                doc.FreeMemory(); doc.Dispose();
                UpdateProcess(mainInfo, lv, 100);
            }
            catch
            {
                (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).HasError = true;
                UpdateProcess(mainInfo, lv, 100);
            }
        }

        /// <summary>
        /// PDFCompress
        /// </summary>
        /// <param name="dlg"></param>
        /// <param name="fileType"></param>
        private void PDFCompress(Form dlg = null, string fileType = null, ListViewItem lv = null)
        {
            frmMainInfo mainInfo = dlg as frmMainInfo;
            try
            {
                string sMB = PDFConvert.bllBase.GetINI.Language_Load(strLan, "Convert.cs", "MSG_08");
                // Output is named base + "_PDF" + MSG_08 text + ".pdf".
                outPath = outPath + "_PDF" + sMB + ".pdf";
                (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).FileFullConvertPath = outPath;
                Aspose.Pdf.Document doc = null;
                int rate = 0;

                // Only a PDF source sets doc; other types fail in the catch.
                if (fileType == ".pdf")
                {
                    doc = pdf_doc;
                    rate = 0;
                }
                Document newPdfDoc = new Document();
                int pageCount = doc.Pages.Count;
                SetPageCount(lv, pageCount);
                List<int> pageLst = PDFConvert.bllConvert.Fpagenum.GetPage((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).pageRangeSave, doc.Pages.Count, strappTips);
                if (pageLst == null || pageLst.Count < 1)
                {
                    pageLst = new List<int>();
                    for (int i = 1; i <= pageCount; i++) pageLst.Add(i);
                }
                // The page loop runs tempMax times; a list shorter than that throws on the extra
                // indexes inside the try, and those steps are skipped.
                int tempMax = pageCount;
                if (!new PDFConvert.bllBase.reg().Is_Reg() && doc.Pages.Count >= iTryPage) tempMax = iTryPage;
                doc.Decrypt();
                int j = 0;
                while (j < tempMax)
                {
                    #region cd区
                    if (mainInfo.isClose) break;
                    while ((lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).Status == PDFConvert.WinForm.Ucontrol.StatusType.Pause && mainInfo.lviewFile.Items.Contains(lv)) Application.DoEvents();
                    if (!mainInfo.lviewFile.Items.Contains(lv)) break;
                    #endregion
                    bool added = false;
                    try
                    {
                        // pageLst holds 1-based page numbers.
                        newPdfDoc.Pages.Add(doc.Pages[pageLst[j]]);
                        added = true;
                    }
                    catch { }
                    if (added)
                    {
                        // rate stays 0, so progress runs (j+1)*94/tempMax + 4, ending at 98 before
                        // the final 100.
                        if (rate == 50) UpdateProcess(mainInfo, lv, (j + 1) * 49 / tempMax + 50);//进度条风驰电掣
                        else UpdateProcess(mainInfo, lv, (j + 1) * 94 / tempMax + 4);//进度条风驰电掣
                        PDFConvert.bllConvert.Fconstant.memoryDispose(this);
                    }
                    j++;
                }
                // Duplicate streams are linked, unused objects and streams are dropped, repeated
                // page content is shared, fonts stay embedded, and images are recompressed at
                // quality 30.
                newPdfDoc.OptimizeResources(new Aspose.Pdf.Document.OptimizationOptions
                {
                    LinkDuplcateStreams = true,
                    RemoveUnusedObjects = true,
                    RemoveUnusedStreams = true,
                    AllowReusePageContent = true,
                    UnembedFonts = false,
                    CompressImages = true,
                    ImageQuality = 30
                });
                newPdfDoc.Save(outPath);

                PDFConvert.bllConvert.Fconstant.memoryDispose(this);
                doc.FreeMemory();
                UpdateProcess(mainInfo, lv, 100);
            }
            catch
            {
                (lv.Tag as PDFConvert.WinForm.Ucontrol.ItemInfomation).HasError = true;
                UpdateProcess(mainInfo, lv, 100);
            }

        }

        public bool Can_work()
        {
            // False only after the password prompt was cancelled in the constructor.
            return file_can_work;
        }

        public void Close()
        {
            try
            {
                // Closes only the stream. The loaded documents are left to Dispose.
                if (fileStream != null)
                    fileStream.Close();
            }
            catch
            {
            }
        }

        public string Get_err_msg()
        {
            return err_msg;
        }

        public void UpdateLstState(ListViewItem lv, frmMainInfo mainInfo)
        {
            // HasError decides between Done and Error.
            if (!((PDFConvert.WinForm.Ucontrol.ItemInfomation)lv.Tag).HasError)
                ((PDFConvert.WinForm.Ucontrol.ItemInfomation)lv.Tag).Status = PDFConvert.WinForm.Ucontrol.StatusType.Done;
            else ((PDFConvert.WinForm.Ucontrol.ItemInfomation)lv.Tag).Status = PDFConvert.WinForm.Ucontrol.StatusType.Error;
            // Removing the path from diclst is what ends loops that test diclst, such as
            // FileToExcel_Page.
            mainInfo.diclst.Remove(((PDFConvert.WinForm.Ucontrol.ItemInfomation)lv.Tag).FileFullPath);
            #region SetInit
            // When every row is finished and the queue is empty, the clear-list controls are
            // enabled again and the list is repainted.
            if (mainInfo.lviewFile.IsAllFinished && mainInfo.fileQueue.Count == 0)
            {
                mainInfo.picClearList.Enabled = true;
                mainInfo.lblClearListTxt.Enabled = true;
                mainInfo.lviewFile.Invalidate();
            }
            #endregion
        }

        public void UpdateProcess(frmMainInfo frmmainInfo, ListViewItem lvItem, int intProcess)
        {
            // Reports by row index through TempClass. A value of exactly 100 also finalizes the
            // row, so every path that reports 100, success or failure, ends that row.
            frmmainInfo.UpdateProcess(new PDFConvert.bllBase.TempClass(lvItem.Index, intProcess));
            if (intProcess == 100) UpdateLstState(lvItem, frmmainInfo);
        }
        #endregion

        public static void LoadLib(string dllPath)
        {
            // If the load fails, instance stays zero, GetProcAddress then yields zero, and
            // GetAddress returns null, so EasyFileToWord skips the call.
            instance = LoadLibrary(dllPath);
            if (instance == IntPtr.Zero)
            {
                Console.WriteLine("加载dll失败!"); return;
            }
        }

        //得到方法地址
        private static Delegate GetAddress(string functionName,
            Type t)
        {
            // A missing export returns null instead of throwing.
            IntPtr farProc = GetProcAddress(instance, functionName); //得到方法地址
            if (farProc == IntPtr.Zero)
                return null;
            else
                return (Marshal.GetDelegateForFunctionPointer(farProc, t)); //根据地址转化为相应的委托
        }
        public static void FreeLib()
        {
            // Releases the shared static handle.
            FreeLibrary(instance);
        }

        [DllImport("Kernel32.dll")]
        public static extern IntPtr LoadLibrary(string lpFileName);  //返回dll模块句柄

        [DllImport("kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName); //返回函数地址

        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);  //卸载dll

        /// <summary>
        /// 析构函数
        /// </summary>
        ~Convert()
        {
            //必须为false 
            Dispose(false);
        }
        /// <summary>
        /// IsDisposed方法 
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Documents and the stream are disposed only on an explicit Dispose call. The
            // finalizer path only sets the flag. word_doc is not touched.
            if (!(this.disposed))
            {
                if (disposing)
                {
                    if (pdf_doc != null) pdf_doc.Dispose();
                    if (excel_doc != null) excel_doc.Dispose();
                    if (ppt_doc != null) ppt_doc.Dispose();
                    if (fileStream != null) fileStream.Dispose();
                }
            }
            // Set in both paths, so a second call does nothing.
            this.disposed = true;
        }

        //实现IDisposable中的Dispose方法 
        public void Dispose()
        {
            //必须为true 
            Dispose(true);
            //通知垃圾回收机制不再调用终结器（析构器） 
            GC.SuppressFinalize(this);
        }



    }

}
