using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using PDFConvert.bllBase;
using PDFConvert.bllConvert;
using PDFConvert.WinForm.Ucontrol;

namespace PDFConvert.WinForm
{
    public partial class frmMainInfo : PDFConvert.bllSkinForm.SkinWin7
    {
        #region 侧边菜单
        /// <summary>
        /// 展开一个分组（其余收起），重算分组标记 pointMenu；所选功能不在展开的分组里时不画功能标记
        /// </summary>
        private void MenuSwitch_Click(object sender, EventArgs e)
        {
            // The bars and panels are paired by position, so both arrays must keep the same order,
            // and pointMenu slots follow that order too. A sender that is not one of these bars
            // gives index -1, and pnls[-1] throws.
            ucPicNavigationBar[] bars = { ucpnbPdf, ucpnbPicOther, ucpnbPdfps, ucpnbEbook, ucpnbCaj };
            ucPanelBuffer[] pnls = { pnlPdf, pnlOther, pnlPdfps, pnlEbook, pnlCAJ };
            int index = Array.IndexOf(bars, sender);
            str_pnlmenu = pnls[index].Name;
            for (int i = 0; i < pnls.Length; i++)
                pnls[i].Visible = i == index;
            // Layout is forced here so the bars' Top values already reflect the panel that was
            // just shown or hidden. Without it, pointMenu would be computed from the old
            // positions.
            splitconMain.Panel1.PerformLayout();
            for (int i = 0; i < bars.Length; i++)
                pointMenu[i] = new Point(0, bars[i].Top + 61);
            // The function marker is drawn only when the selected label sits in the panel that was
            // just expanded. Point.Empty means no function marker.
            if (lbl_menu != null && lbl_menu.Parent == pnls[index])
                PointFun = new Point(0, lbl_menu.Top + lbl_menu.Parent.Top + 61);
            else
                PointFun = Point.Empty;
            // Repaints the form so its painting picks up the new pointMenu and PointFun.
            Invalidate();
        }

        /// <summary>
        /// 选择功能：FuncName、lbl_menu、PointFun、目标格式 format、添加文件的过滤器和对应的选项
        /// </summary>
        private void MenuFunc_Click(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;
            // Translate and OCR open external targets and return before the busy check. So they
            // work during conversion and leave format and FuncName unchanged.
            if (lbl.Name == "lblCfanyi")
            {
                visitHttpAddress("fanyi");
                return;
            }
            if (lbl.Name == "lblCocr")
            {
                lblOCR_MouseClick(lblOCR, null);
                return;
            }
            // 转换中不换功能（队列里的文件按 format 转换）
            if (!lviewFile.IsAllFinished || fileQueue.Count > 0)
                return;
            // Names not listed here keep the previous format, but FuncName below still takes the
            // label's name.
            switch (lbl.Name)
            {
                case "lblPword": format = Fconstant.FORMAT.Word; break;
                case "lblPexcel": format = Fconstant.FORMAT.Excel; break;
                case "lblPppt": format = Fconstant.FORMAT.PPT; break;
                case "lblPhtml": format = Fconstant.FORMAT.HTML; break;
                case "lblPtxt": format = Fconstant.FORMAT.TXT; break;
                case "lblPimg": format = Fconstant.FORMAT.IMG; break;
                case "lblOimg": format = Fconstant.FORMAT.IMG2PDF; break;
                case "lblOword": format = Fconstant.FORMAT.PDF; break;
                case "lblOexcel": format = Fconstant.FORMAT.OFD2PDF; break;
                case "lblOppt": format = Fconstant.FORMAT.AI2PDF; break;
                case "lblPSsplit": format = Fconstant.FORMAT.PDFSplit; break;
                case "lblPSmerge": format = Fconstant.FORMAT.PDFMerge; break;
                case "lblPSdecode": format = Fconstant.FORMAT.PDFDeSecrit; break;
                case "lblPScompress": format = Fconstant.FORMAT.PDFCompress; break;
                case "lblPSgetimg": format = Fconstant.FORMAT.ExtractImg; break;
                case "lblEpdf": format = Fconstant.FORMAT.tPDF; break;
                case "lblEword": format = Fconstant.FORMAT.tWORD; break;
                case "lblEtxt": format = Fconstant.FORMAT.tTXT; break;
                case "lblEmobi": format = Fconstant.FORMAT.tMOBI; break;
                case "lblEepub": format = Fconstant.FORMAT.tEPUB; break;
                case "lblCword": format = Fconstant.FORMAT.XPS2PDF; break;
            }
            FuncName = lbl.Name;
            // lbl_menu is null before the first selection, so there is nothing to reset then.
            if (lbl_menu != null)
                lbl_menu.BackColor = Color.White;
            lbl.BackColor = Color.FromArgb(216, 236, 254);
            lbl_menu = lbl;
            PointFun = new Point(0, lbl.Top + lbl.Parent.Top + 61);
            // 过滤器取自功能接受的文件类型名称，如 "PDF (*.pdf), Word (*.doc;*.docx)"
            string taskName = GetTaskName();
            // Example: taskName "PDF (*.pdf), Word (*.doc;*.docx)" gives "PDF (*.pdf), Word
            // (*.doc;*.docx)|*.pdf;*.doc;*.docx", one dialog entry that accepts every listed type.
            // If taskName has no "*.ext" pattern, the part after "|" is empty.
            oFileDialog.Filter = taskName + "|" + string.Join(";", Regex.Matches(taskName, @"\*\.\w+").Cast<Match>().Select(m => m.Value).ToArray());
            // The Word options panel serves both PDF to Word and the XPS conversion.
            pnlPdfword.Visible = format == Fconstant.FORMAT.Word || format == Fconstant.FORMAT.XPS2PDF;
            pnlImgPdf.Visible = format == Fconstant.FORMAT.IMG2PDF;
            Invalidate();
        }
        #endregion

        #region 工具栏
        private void AddFile_Click(object sender, EventArgs e)
        {
            // Files picked in the dialog go through the drop handler, so they are added exactly
            // like dropped files.
            if (oFileDialog.ShowDialog() == DialogResult.OK)
                lviewFile_DragDrop(lviewFile, new DragEventArgs(new DataObject(DataFormats.FileDrop, oFileDialog.FileNames), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        private void AddFolder_Click(object sender, EventArgs e)
        {
            if (fbdSetFolder.ShowDialog() == DialogResult.OK)
            {
                GetFolder(fbdSetFolder.SelectedPath);
                // Page counting and column sizing run only when the folder scan left rows in the
                // list.
                if (lviewFile.Items.Count > 0)
                {
                    threadGetPageCount();
                    SetListView_Width();
                }
            }
        }

        private void ClearList_Click(object sender, EventArgs e)
        {
            Form frm = new frmClearListTips();
            frm.StartPosition = FormStartPosition.CenterParent;
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                // The queue is cleared under the same lock used everywhere else it is touched. The
                // rows are removed afterwards, so no removed row stays queued.
                lock (fileQueue)
                    fileQueue.Clear();
                lviewFile.Items.Clear();
                // diclst is the duplicate check used when adding files, so clearing it lets the
                // same paths be added again.
                diclst.Clear();
                pltext.Visible = false;
                backGroundShowHide();
                SetThreeButtonValidate(false);
            }
        }

        /// <summary>
        /// 输出目录的浏览按钮：同选择“自定义目录”
        /// </summary>
        private void picFolder_Click(object sender, EventArgs e)
        {
            // A left-button click is built here because rbtnDirectoryN_MouseClick ignores every
            // other button.
            rbtnDirectoryN_MouseClick(rbtnDirectoryN, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        }

        /// <summary>
        /// 开始转换：去掉不存在或不符合功能的文件，把待转换的行放入队列，由工作线程转换
        /// </summary>
        private void StartConvert()
        {
            // Nothing starts while a previous run is still unfinished.
            if (lviewFile.Items.Count < 1 || !lviewFile.IsAllFinished)
                return;
            VerifyList();
            // 待转换的行须符合当前功能（“转换为”的行按 formatConvertTo）
            for (int i = lviewFile.Items.Count - 1; i >= 0; i--)
            {
                ItemInfomation info = (ItemInfomation)lviewFile.Items[i].Tag;
                if (info.Status == StatusType.Ready && string.IsNullOrEmpty(info.ConvertFormat))
                    VerifyList(i);
            }
            // 合并（PDF 合并、图片合并为一个 PDF）时一行即处理整个列表
            bool oneForAll = FuncName == "lblPSmerge" || (format == Fconstant.FORMAT.IMG2PDF && rbtnMergeY.Checked);
            lock (fileQueue)
            {
                foreach (ListViewItem lvi in lviewFile.Items)
                {
                    // The Contains check keeps a row that is already queued, for example by
                    // "convert to", from being queued twice.
                    if (((ItemInfomation)lvi.Tag).Status != StatusType.Ready || fileQueue.Contains(lvi))
                        continue;
                    fileQueue.Enqueue(lvi);
                    if (oneForAll)
                        break;
                }
            }
            // An empty queue means no row was Ready, so isStart and the buttons stay as they were.
            if (fileQueue.Count == 0)
                return;
            isStart = true;
            ucAnimation_StartConvert1.Visible = true;
            SetThreeButtonValidate(false);
        }

        /// <summary>
        /// 开始按钮、清空列表是否可用
        /// </summary>
        public void SetThreeButtonValidate(bool bValidate)
        {
            picStartconvert_01_Setting(bValidate);
            uctlStartconvert_01.Enabled = bValidate;
            uctlStartconvert_02.Enabled = bValidate;
            pnlClearList.Enabled = bValidate;
            picClearList.Enabled = bValidate;
            lblClearListTxt.Enabled = bValidate;
        }

        /// <summary>
        /// 列表为空时显示引导图
        /// </summary>
        private void backGroundShowHide()
        {
            picConvertstep.Visible = lviewFile.Items.Count == 0;
        }

        /// <summary>
        /// onlyRunOnce 之后在界面线程上应用当前功能（默认 PDF 转 Word），收起转换动画
        /// </summary>
        private void UpdateUI(object sender, EventArgs e)
        {
            ucAnimation_StartConvert1.Visible = false;
            // Before any function has been chosen, PDF to Word is the default. The panel array
            // must keep the same order as the bars. A label whose parent is not one of these
            // panels gives index -1 and throws.
            Label lbl = lbl_menu ?? lblPword;
            ucPicNavigationBar[] bars = { ucpnbPdf, ucpnbPicOther, ucpnbPdfps, ucpnbEbook, ucpnbCaj };
            MenuSwitch_Click(bars[Array.IndexOf(new Control[] { pnlPdf, pnlOther, pnlPdfps, pnlEbook, pnlCAJ }, lbl.Parent)], null);
            // MenuSwitch_Click runs first so the panel is visible and laid out before
            // MenuFunc_Click reads positions for PointFun. MenuFunc_Click changes nothing while a
            // conversion is running.
            MenuFunc_Click(lbl, null);
        }
        #endregion

        #region 文件列表
        /// <summary>
        /// 单元格：3 转换页码，5 打开，6 文件夹，7 删除
        /// </summary>
        private void lviewFile_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            ListViewHitTestInfo hit = lviewFile.HitTest(e.Location);
            if (hit.Item == null || hit.SubItem == null)
                return;
            ItemInfomation info = (ItemInfomation)hit.Item.Tag;
            // The numbers are column indexes, so they depend on the column order of lviewFile.
            switch (hit.Item.SubItems.IndexOf(hit.SubItem))
            {
                case 3:
                    // The page range cannot be edited while the row is being converted.
                    if (info.Status != StatusType.Start)
                        pageSetShow(hit.Item);
                    break;
                case 5:
                case 6:
                    // Open and show-folder act only on finished rows.
                    if (info.Status != StatusType.Done)
                        break;
                    string path = info.FileFullConvertPath;
                    // Column 6 opens the containing folder, unless the output path is itself a
                    // directory, which is then opened directly.
                    if (hit.Item.SubItems.IndexOf(hit.SubItem) == 6 && !Directory.Exists(path))
                        path = Path.GetDirectoryName(path);
                    try
                    {
                        Process.Start(path);
                    }
                    catch
                    {
                        // If the shell cannot open the path, Explorer opens it instead. The path
                        // is quoted so spaces survive.
                        Process.Start("explorer.exe", "\"" + path + "\"");
                    }
                    break;
                case 7:
                    lock (fileQueue)
                    {
                        // Queue<T> cannot remove a single element, so the queue is rebuilt without
                        // this row under the lock. The other rows keep their order.
                        ListViewItem[] rest = fileQueue.Where(lvi => lvi != hit.Item).ToArray();
                        fileQueue.Clear();
                        foreach (ListViewItem lvi in rest)
                            fileQueue.Enqueue(lvi);
                    }
                    // Removing the path from diclst lets the same file be added again later.
                    diclst.Remove(info.FileFullPath);
                    lviewFile.RemoveFile(hit.Item.Index);
                    pltext.Visible = false;
                    if (lviewFile.Items.Count == 0)
                    {
                        backGroundShowHide();
                        SetThreeButtonValidate(false);
                    }
                    break;
            }
        }

        /// <summary>
        /// 在行的第 3 列上显示页码编辑框
        /// </summary>
        private void pageSetShow(ListViewItem lvi)
        {
            lvi.Selected = true;
            // m_EditIndex tells resetPageSet which row to write back to, and selectItem marks an
            // edit in progress.
            m_EditIndex = lvi.Index;
            selectItem = true;
            // Subitem bounds are relative to the list, so the list's location is added to get form
            // coordinates. The editor sits 2 pixels lower than the cell.
            this.pltext.Location = new Point(lvi.SubItems[3].Bounds.Left + lviewFile.Location.X, lvi.SubItems[3].Bounds.Top + lviewFile.Location.Y + 2);
            this.pltext.Width = lvi.SubItems[3].Bounds.Width;
            string strPages = ((ItemInfomation)lvi.Tag).pageRangeSave;
            // An empty saved range means all pages, so the placeholder text is shown.
            uctblPage.Text = string.IsNullOrEmpty(strPages) ? uctblPage.BackGroundText : strPages;
            pltext.Visible = true;
            pltext.BringToFront();
            uctblPage.Focus();
        }

        /// <summary>
        /// 结束页码编辑：整理后写入行和 pageRangeSave
        /// </summary>
        private void resetPageSet()
        {
            // The selectItem guard makes the write-back happen once per edit, because this is also
            // called on mouse leave.
            if (!selectItem)
                return;
            selectItem = false;
            string strAll = GetINI.Language_Load(iniLanguage, this.Name, "MSG_04");
            // Empty input or the placeholder is taken as the "all pages" text (MSG_04).
            if (string.IsNullOrEmpty(uctblPage.Text.Trim()) || uctblPage.Text == uctblPage.BackGroundText)
                uctblPage.Text = strAll;
            string strPageNum = Fpagenum.strMergeNum(uctblPage.Text, true);
            lviewFile.Items[m_EditIndex].SubItems[3].Text = strPageNum;
            ((ItemInfomation)lviewFile.Items[m_EditIndex].Tag).pageRangeSave = strPageNum == strAll ? "" : strPageNum;
            pltext.Visible = false;
        }

        /// <summary>
        /// 右键菜单：按行的扩展名提供“转换为”
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            Point pt = lviewFile.PointToClient(Cursor.Position);
            ListViewItem lvi = lviewFile.GetItemAt(pt.X, pt.Y);
            // The row under the cursor gets selected. Otherwise the first selected row is used,
            // and with neither the menu does not open.
            if (lvi != null)
                lvi.Selected = true;
            else if (lviewFile.SelectedItems.Count > 0)
                lvi = lviewFile.SelectedItems[0];
            if (lvi == null)
            {
                e.Cancel = true;
                return;
            }
            string ext = Path.GetExtension(((ItemInfomation)lvi.Tag).FileFullPath).ToLower();
            RightMenu_ConvertTo(ext);
            // RightMenu_ConvertTo sets these flags first, and the lines below only narrow them.
            // "Convert to" is off while anything runs or is queued, and each target needs the
            // file's extension to match.
            tsmiConvertTo.Enabled = tsmiConvertTo.Enabled && lviewFile.IsAllFinished && fileQueue.Count == 0;
            foreach (ToolStripItem tsmi in tsmiConvertTo.DropDownItems)
                tsmi.Enabled = tsmi.Enabled && Fconstant.IsMatched(ext, convertToFormat(tsmi.Name));
            tsmiStart.Enabled = uctlStartconvert_02.Enabled;
            tsmiClear.Enabled = pnlClearList.Enabled;
            tsmiPageSet.Enabled = ((ItemInfomation)lvi.Tag).Status != StatusType.Start;
        }

        private Fconstant.FORMAT convertToFormat(string name)
        {
            // Any unknown name falls through to TXT, so a new "convert to" item needs its own case
            // here.
            switch (name)
            {
                case "tsmiConvertWord": return Fconstant.FORMAT.Word;
                case "tsmiConvertExcel": return Fconstant.FORMAT.Excel;
                case "tsmiConvertPic": return Fconstant.FORMAT.IMG;
                case "tsmiConvertHtml": return Fconstant.FORMAT.HTML;
                case "tsmiConvertPpt": return Fconstant.FORMAT.PPT;
                default: return Fconstant.FORMAT.TXT;
            }
        }

        private void tsmiItem_Click(object sender, EventArgs e)
        {
            string name = ((ToolStripItem)sender).Name;
            switch (name)
            {
                case "tsmiStart":
                    uctlStartconvert_02_Click(sender, e);
                    return;
                case "tsmiClear":
                    ClearList_Click(sender, e);
                    return;
                case "tsmiAddWater":
                    Form frm = new frmWatermark();
                    frm.StartPosition = FormStartPosition.CenterParent;
                    frm.ShowDialog(this);
                    return;
            }
            if (name.StartsWith("tsmiPic"))
            {
                string[] pics = { "tsmiPicBMP", "tsmiPicEMF", "tsmiPicGIF", "tsmiPicJPG", "tsmiPicPNG", "tsmiPicTIF", "tsmiPicWMF" };
                // The index is the item's position in pics, so this order must match the order of
                // the Fconstant.picFormat values. Only the clicked item stays checked.
                Fconstant.pictureFormat = (Fconstant.picFormat)Array.IndexOf(pics, name);
                foreach (ToolStripMenuItem tsmi in tsmiPicFormat.DropDownItems)
                    tsmi.Checked = tsmi == sender;
                return;
            }
            // The remaining actions work on the first selected row only.
            if (lviewFile.SelectedItems.Count < 1)
                return;
            ListViewItem lvi = lviewFile.SelectedItems[0];
            if (name == "tsmiPageSet")
            {
                pageSetShow(lvi);
                return;
            }
            // 转换为：只转换这一行，目标为 formatConvertTo
            ItemInfomation info = (ItemInfomation)lvi.Tag;
            formatConvertTo = convertToFormat(name);
            // The row's own ConvertFormat is set, which also makes StartConvert skip its function
            // check for this row.
            info.ConvertFormat = formatConvertTo.ToString();
            // Status, error flag, progress and diclst are reset, so a row that has already
            // finished can be converted again. No busy check is needed here, because Opening
            // disables "convert to" while a run is in progress.
            info.Status = StatusType.Ready;
            info.HasError = false;
            lviewFile.SetStausPV(lvi.Index, 0);
            diclst[info.FileFullPath] = false;
            lock (fileQueue)
                fileQueue.Enqueue(lvi);
            isStart = true;
            ucAnimation_StartConvert1.Visible = true;
        }

        /// <summary>
        /// 转换线程报告进度，交给界面线程显示；100 时的完成/出错由 Convert.UpdateLstState 设置
        /// </summary>
        public void UpdateProcess(TempClass tempClass)
        {
            // Post does not block the conversion thread. The progress values are read from
            // tempClass when the delegate runs on the UI thread.
            syncContext.Post(delegate { lviewFile.SetStausPV(tempClass.Index, tempClass.Process); }, null);
        }
        #endregion

        /// <summary>
        /// 未注册时 PDF 合并超过 iCount 个文件给出提示（frmRegMerge）；bStop 为 false 时继续按试用限制合并
        /// </summary>
        private bool GetPdfFile_Count(int iCount, bool bStop)
        {
            // Only rows with a .pdf extension count toward the limit, and a registered copy always
            // passes.
            int count = lviewFile.Items.Cast<ListViewItem>().Count(lvi => Path.GetExtension(((ItemInfomation)lvi.Tag).FileFullPath).ToLower() == ".pdf");
            if (count <= iCount || new reg().Is_Reg())
                return true;
            // Invoke runs RegMerge on the UI thread and waits for it to return. Afterwards bStop
            // decides whether the merge stops (false is returned) or goes on.
            Invoke(new MethodInvoker(RegMerge));
            return !bStop;
        }

        /// <summary>
        /// 打开网页：qq 客服，syrinia 网站，guanyu 关于，jiaocheng 教程，fanyi 翻译
        /// </summary>
        private void visitHttpAddress(string strKey)
        {
            // The base address comes from the link label's text. Keys without a case here, such as
            // "syrinia", open the site root, and "qq" appends the text of llblCqq.
            string url = "http://" + llblCwebsite.Text + "/";
            switch (strKey)
            {
                case "qq": url += "qq/" + llblCqq.Text; break;
                case "guanyu": url += "about/"; break;
                case "jiaocheng": url += "help/"; break;
                case "fanyi": url += "fanyi/"; break;
            }
            try
            {
                Process.Start(url);
            }
            catch
            {
                Process.Start("iexplore.exe", url);
            }
        }

        /// <summary>
        /// true：不带扩展名的文件名；false：不带点的扩展名
        /// </summary>
        private string returnFileName(string path, bool bName)
        {
            // Example: "C:\a\b.pdf" gives "b" for true and "pdf" for false. A path without an
            // extension gives "" for false.
            return bName ? Path.GetFileNameWithoutExtension(path) : Path.GetExtension(path).TrimStart('.');
        }
    }
}
