/*
 * Handles the form's background work: a quiet update check that can download and launch an
 * updater, start-up reports to remote services, worker threads that convert queued list items, and
 * dropping files or folders into the file list. statisticsPost runs its requests in turn and then
 * starts DownloadFile_Quiet on a thread of its own. Files added by a drop or a folder scan go into
 * both lviewFile and the diclst dictionary keyed by full path, which the duplicate checks and the
 * workers' removals depend on. Workers take ListViewItems from fileQueue under a lock and record
 * their index in dicThreadManagement. The clear-list controls and the progress animation are
 * recomputed from lviewFile's IsAllFinished and IsNoneConversion flags after each step, partly
 * through BeginInvoke, Invoke and syncContext.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace PDFConvert.WinForm
{
    public partial class frmMainInfo : PDFConvert.bllSkinForm.SkinWin7
    {
        /// <summary>
        /// Runs on the thread started by statisticsPost. It fetches a short text reply from an
        /// update path built from the current version, machine code and setup name. When the reply
        /// names a version, url and how, it downloads the updater to Update\PDF_Update.exe and
        /// shows frmAutoUpdate, and OK hands control to the updater.
        /// </summary>
        private void DownloadFile_Quiet()
        {
            string address = string.Empty;
            // Used for the small update-info request; the updater itself is fetched with
            // HttpWebRequest below.
            System.Net.WebClient wc = new System.Net.WebClient();

            byte[] mybuffer = null;
            try
            {
                // A failed request leaves mybuffer null instead of stopping the method.
                mybuffer = wc.DownloadData("https://www.converter-service.example/pdf2word/update/ver2/pdfconverter/" + Program.httpVersionCurrent + "/" + Program.httpMachineCode + "/" + Program.setupName);
            }
            catch
            {
            }

            string s = "";
            try
            {
                // With a null buffer GetString throws, the catch keeps s empty, and the check
                // below then skips the whole update.
                s = System.Text.Encoding.Default.GetString(mybuffer);
            }
            catch
            {
            }

            // Overwritten from the reply before it is read; any value other than "optional"
            // (ignoring case) later makes the update mandatory.
            string how = "optional";

            // A reply that contains "status" is treated as no update, even when the other three
            // keys are present.
            if (s != "" && s.Contains("version") &&
                s.Contains("url") && s.Contains("how") && !s.Contains("status"))
            {
                Program.httpVersionNew = PDFConvert.bllBase.pubMethod.remoteInfoSplit(s, "version", "string");
                address = PDFConvert.bllBase.pubMethod.remoteInfoSplit(s, "url", "string").Replace("\\", "");
                how = PDFConvert.bllBase.pubMethod.remoteInfoSplit(s, "how", "string");

                // 下载Update目录下的更新文件
                DirectoryInfo dirs = new DirectoryInfo(System.Windows.Forms.Application.StartupPath + "\\Update");
                try
                {
                    // Create does nothing when the folder already exists; if it fails, opening the
                    // file below throws and the catch deletes path.
                    dirs.Create();
                }
                catch
                {
                }

                // The name is fixed, so each download overwrites the last one, because
                // FileMode.Create truncates an existing file.
                string path = System.Windows.Forms.Application.StartupPath + "\\Update\\PDF_Update.exe";

                try
                {
                    // 更新程序只经 HTTPS 下载，途中不能被替换；出错时响应和文件随即关闭，文件才删得掉
                    System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(new System.UriBuilder(address) { Scheme = System.Uri.UriSchemeHttps, Port = -1 }.Uri);
                    using System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
                    long totalBytes = response.ContentLength;
                    System.IO.Stream st = response.GetResponseStream();
                    using System.IO.Stream so = new System.IO.FileStream(path, System.IO.FileMode.Create);
                    long totalDownloadedByte = 0;
                    // Copies the body in 1024-byte chunks; Read returns 0 at the end of the
                    // stream, which ends the loop. A 2500-byte body reads 1024, 1024, 452 and then
                    // 0.
                    byte[] by = new byte[1024];
                    int osize = st.Read(by, 0, by.Length);
                    while (osize > 0)
                    {
                        totalDownloadedByte = osize + totalDownloadedByte;
                        System.Windows.Forms.Application.DoEvents();
                        so.Write(by, 0, osize);
                        osize = st.Read(by, 0, by.Length);

                        float currentPercent = (float)totalDownloadedByte / (float)totalBytes;

                        System.Windows.Forms.Application.DoEvents();
                    }

                    // Both streams are closed before the attributes are set and the updater is
                    // started, so the new exe is not held open when it runs; the later
                    // using-dispose of so then has no further effect.
                    so.Close();
                    st.Close();
                    PDFConvert.bllBase.pubMethod.SetFileAttributes(path);

                    //更新文件下载成功后，弹窗提示更新
                    PDFConvert.WinForm.frmAutoUpdate frmUpdate = new frmAutoUpdate();
                    frmUpdate.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;

                    //必须更新
                    if (how.ToLower() != "optional")
                    {
                        frmUpdate.cancelShow = false;
                    }
                    else
                    {
                        frmUpdate.cancelShow = true;
                    }

                    // Any result other than OK just returns and leaves the downloaded file in the
                    // Update folder.
                    if (frmUpdate.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        System.Diagnostics.Process.Start(path);//以PDF_Update.exe做为新进程启动升级程序
                        System.Windows.Forms.Application.Exit();//结束现在进程
                        // Kill ends the process at once after Exit has asked the message loops to
                        // close, so nothing of this program runs on beside the updater.
                        System.Diagnostics.Process.GetCurrentProcess().Kill();//结束当前进程
                    }

                }
                catch
                {
                    //更新失败
                    try
                    {
                        // The catch also covers the dialog and Process.Start, so a complete file
                        // is deleted when those throw; a failed delete is ignored.
                        System.IO.File.Delete(path);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// 暂停转换
        /// </summary>
        private void stopConversion()
        {            
            // With an empty list only the three buttons are disabled and no thread is touched.
            if (lviewFile.Items.Count < 1)
            {
                SetThreeButtonValidate(false);
                return;
            }
           
            // The thread array is walked from 0 to cpuNumber - 1.
            int threadCount = cpuNumber;
            // Blocks the caller in 500 ms steps until loadComplete is set elsewhere; if it never
            // becomes true this method never returns.
            while (true)
            {
                if (loadComplete)
                {
                    break;
                }
                System.Threading.Thread.Sleep(500);
            }
            for (int i = 0; i < threadCount; i++)
            {
                try
                {
                    // Each slot is aborted on its own, so an exception from one slot does not stop
                    // the others from being aborted.
                    thread[i].Abort();
                }
                catch
                {
                }
            }          
        }

        /// <summary>
        /// Sends three requests in order: a machine-code lookup whose JSON reply sets UserId,
        /// registration and the support number; an install or start report; and a fetch of the
        /// update path. It ends by starting DownloadFile_Quiet.
        /// </summary>
        private void statisticsPost()
        {
            string cpuinfo = PDFConvert.bllBase.pubMethod.macAddress() + '|' + PDFConvert.bllBase.pubMethod.cpuSeries();
            string txt = cpuinfo.GetHashCode().ToString();

            HttpWebRequest webrequest = (HttpWebRequest)HttpWebRequest.Create(string.Format("http://api.converter-service.example/index/user/savemachinecode?id={0}&utm={1}", Program.httpMachineCode, Program.setupName));
            
            webrequest.Method = "GET";
            webrequest.ContentType = "text/html;charset=UTF-8";
            webrequest.UserAgent = null;
            webrequest.UseDefaultCredentials = true;
            webrequest.KeepAlive = false;
            // Timeout caps the wait for the response at 4 s, and ReadWriteTimeout caps each read
            // of the body at 0.5 s.
            webrequest.Timeout = 4000;
            webrequest.ReadWriteTimeout = 500;
            // Only WebException is caught, so a reply that is not a JSON object carrying id, isvip
            // and qq makes its exception leave the method before the report and the update check
            // run.
            try
            {
                HttpWebResponse webreponse = (HttpWebResponse)webrequest.GetResponse();
                Stream stream = webreponse.GetResponseStream();
                StreamReader reader = new StreamReader(stream, Encoding.GetEncoding("utf-8"));
                int i = -1;
                // Runs 11 times as i goes from 0 to 10, sleeping 100 ms each time, so there is
                // about a 1.1 s pause before the body is read.
                do
                {
                    i++;
                    System.Threading.Thread.Sleep(100);
                }
                while (i < 10);
                String desc = reader.ReadToEnd();

                // ReadToEnd returns an empty string rather than null, so this branch runs for any
                // body that was read.
                if (desc != null)
                {
                    Newtonsoft.Json.Linq.JObject o = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(desc);
                    Program.UserId = o["id"].ToString();


                    // Only the exact text "0" counts as not registered; it writes the fixed code
                    // shown. Any other value stores the code that get_reg_code derives from the
                    // machine code.
                    if (o["isvip"].ToString() == "0")
                    {
                        Program.appIsReg = false;
                        PDFConvert.bllBase.ini_config inc = new PDFConvert.bllBase.ini_config("config.ini");
                        new PDFConvert.bllBase.reg().write_reg_code("0000000");
                    }
                    else
                    {
                        Program.appIsReg = true;
                        String pdfcode = new PDFConvert.bllBase.reg().get_reg_code(Program.httpMachineCode);
                        PDFConvert.bllBase.ini_config inc = new PDFConvert.bllBase.ini_config("config.ini");
                        new PDFConvert.bllBase.reg().write_reg_code(pdfcode);
                        // Repaints the top 65-pixel strip of the form after the registration flag
                        // has changed.
                        Invalidate(Rectangle.FromLTRB(0, 0, this.Width, 65));
                    }

                    string qqnub = "";
                    qqnub = o["qq"].ToString();
                    // An empty qq value leaves llblCqq as it was.
                    if (qqnub != "")
                    {
                        llblCqq.Text = qqnub;
                        Invalidate(Rectangle.FromLTRB(0, 200, 100, this.Height));
                    }
                }

                reader.Close();
                stream.Close();

            }
            catch (WebException)
            {
            }

            //发送安装信息至服务器
            String runflag = "start";
            // The first run reports action "install" and later runs report "start".
            if (Program.apprunFirst)
                runflag = "install";
            String macNum = PDFConvert.bllBase.pubMethod.macAddress();

            // For example "mac=M&utm_source=S&action=start" is Base64-encoded and appended to
            // chUrl, so the whole query travels as one encoded segment.
            String vars = String.Format("mac={0}&utm_source={1}&action={2}", macNum, Program.setupName, runflag);
            string webapi = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(vars));
            vars = $"{chUrl}{webapi}";
            webrequest = (HttpWebRequest)HttpWebRequest.Create(vars);
            webrequest.Method = "GET";
            webrequest.ContentType = "text/html;charset=UTF-8";
            webrequest.UserAgent = null;
            webrequest.UseDefaultCredentials = true;
            // Shorter 1 s timeout; the body is read after the same 1.1 s pause and then discarded.
            webrequest.Timeout = 1000;
            webrequest.ReadWriteTimeout = 500;
            try
            {
                HttpWebResponse webreponse = (HttpWebResponse)webrequest.GetResponse();
                Stream stream = webreponse.GetResponseStream();
                StreamReader reader = new StreamReader(stream, Encoding.GetEncoding("utf-8"));
                int i = -1;
                do
                {
                    i++;
                    System.Threading.Thread.Sleep(100);
                }
                while (i < 10);
                String desc = reader.ReadToEnd();
                reader.Close();
                stream.Close();
            }
            catch
            {
            }

            WebClient web = new WebClient();
            // Requests the same update path that DownloadFile_Quiet uses, but over http, and the
            // reply is discarded.
            string backUrl = string.Format("http://www.converter-service.example/pdf2word/update/ver2/pdfconverter/{0}/{1}/{2}", Program.httpVersionCurrent, Program.httpMachineCode, Program.setupName);
            try
            {
                web.DownloadData(backUrl);
            }
            catch
            {
            } 
            

            //启动更新线程
            System.Threading.Thread ut = new System.Threading.Thread(new System.Threading.ThreadStart(DownloadFile_Quiet));
            ut.Start();
        }

        /// <summary>
        /// 取得setup.exe
        /// </summary>
        private string setupNameGet()
        {
            // Reads [Install] SetupName from Set.ini next to the exe and returns "No_Set" when it
            // is empty or "No_Set.ini" when anything throws.
            try
            {
                PDFConvert.bllBase.IniFile inf = new PDFConvert.bllBase.IniFile(System.Windows.Forms.Application.StartupPath + @"\Set.ini");

                string appName = inf.IniReadValue("Install", "SetupName", "", "utf-8", 1024);

                if (!string.IsNullOrEmpty(appName))
                {
                    // A full path is cut down to the file name without its extension and written
                    // back, so later calls read the short form directly. "C:\dl\setup_x.exe"
                    // becomes "setup_x".
                    if (appName.IndexOf(@"\") != -1)
                    {
                        int startIndex = appName.LastIndexOf("\\");
                        int endIndex = appName.LastIndexOf(".");
                        // A dot that comes before the last backslash, as in "C:\a.b\setup", gives
                        // a negative length; Substring then throws and the catch returns
                        // "No_Set.ini".
                        appName = appName.Substring(startIndex + 1, endIndex - startIndex - 1);
                        inf.IniWriteValue("Install", "SetupName", appName, "utf-8");

                    }

                    return appName;
                }
                else
                    return "No_Set";


            }
            catch
            {
                return "No_Set.ini";
            }
        }

        /// <summary>
        /// 工作线程，线程池中的线程，开始时等待，监视消息队列
        /// </summary>
        /// <param name="pram"></param>
        private void WorkThread(object pram)
        {
            // 一个文件出错不结束工作线程：捕获后重新进入循环，直到关闭程序
            while (!isClose)
            try
            {
                // pram carries this worker's index, which is stored against each file it takes in
                // dicThreadManagement.
                int threadIndex = System.Convert.ToInt32(pram);
                //循环处理
                System.Windows.Forms.ListViewItem liItemToConvert = null;
                PDFConvert.WinForm.Ucontrol.ItemInfomation ItemInfomationToConvert;

                // Polls the queue, pausing 500 ms after each pass that reaches the end of the loop
                // body.
                while (true)
                {
                    if (isClose)
                    {
                        return;
                    }
                    //fileQueue 数据队列赋值
                    liItemToConvert = null;
                    // The lock keeps two workers from dequeuing at the same time, so a queued item
                    // goes to one worker.
                    lock (fileQueue)
                    {
                        if (fileQueue != null && fileQueue.Count > 0)
                            liItemToConvert = fileQueue.Dequeue();
                    }
                    //不为空，开始转换
                    if (liItemToConvert != null)
                    {
                        ItemInfomationToConvert = (PDFConvert.WinForm.Ucontrol.ItemInfomation)(liItemToConvert.Tag);

                        // Items already marked Done skip conversion and fall through to the UI
                        // refresh and the pause.
                        if (liItemToConvert != null && ItemInfomationToConvert.Status != PDFConvert.WinForm.Ucontrol.StatusType.Done)
                        {
                            string filename = ItemInfomationToConvert.FileFullPath;
                            string fileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(filename);
                            // For "C:\docs\a.pdf" this gives "C:\docs/a", the output folder used
                            // when the output option is rbtnDirectoryO.
                            string directionaryPath = System.IO.Path.GetDirectoryName(filename) + "/" + fileNameWithoutExtension;//修改

                            if (!System.IO.File.Exists(filename))
                            {
                                // break leaves only the polling loop and jumps to the missing-file
                                // handling after it; the outer loop then starts polling again.
                                break;
                            }

                            //判断文件能否读取
                            try
                            {
                                // Opening for read and closing at once tests that the file is not
                                // locked or unreadable before any conversion starts.
                                System.IO.FileStream rTest = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                                rTest.Close();
                                rTest.Dispose();
                            }
                            catch
                            {
                                string MSG_01 = PDFConvert.bllBase.GetINI.Language_Load(iniLanguage, "Convert.cs", "MSG_01");
                                System.Windows.Forms.MessageBox.Show(PDFConvert.bllBase.GetINI.strReplace(PDFConvert.bllBase.GetINI.Language_Load(iniLanguage, "Convert.cs", "MSG_15"), "$S", System.IO.Path.GetFileName(filename)), MSG_01, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                                //item状态修改
                                ItemInfomationToConvert.PersentValue = 0;
                                ItemInfomationToConvert.Status = PDFConvert.WinForm.Ucontrol.StatusType.Ready;
                                lviewFile.SetStausPV(liItemToConvert.Index, 0);

                                // The item is reset to Ready with progress 0 but not put back in
                                // the queue, and polling resumes without the 500 ms pause.
                                continue;
                            }

                            #region 通用无水印版权限转换页数限制 2段有水印，1-2段为删除水印后的页数

                            // In merge mode a failed page-count check returns from WorkThread,
                            // which ends this worker for good.
                            if ((FuncName == "lblPSmerge") && GetPdfFile_Count(2, false) == false)
                            {
                                return;
                            }

                            #endregion

                            #region 通用二次文件格式支持（手机照片）

                            bool bool_format_checkResult;
                            //如果没有输出格式，则转换成目标格式
                            string outForamt = ItemInfomationToConvert.ConvertFormat;

                            if (string.IsNullOrEmpty(outForamt))
                            {
                                // Both branches check the lowercased source extension; only the
                                // target differs, with format as the form-wide target and
                                // formatConvertTo as the override.
                                bool_format_checkResult = PDFConvert.bllConvert.Fconstant.ChekFileExt(System.IO.Path.GetExtension(filename).ToLower(), format);
                            }
                            //如果指定输出格式，则按照指定的格式转换 形式为 1|100
                            else
                                bool_format_checkResult = PDFConvert.bllConvert.Fconstant.ChekFileExt(System.IO.Path.GetExtension(filename).ToLower(), formatConvertTo);

                            #endregion

                            //检查文件格式是否正确 
                            if (bool_format_checkResult)
                            {
                                // Only Ready is promoted to Start; any other status is left as it
                                // is.
                                if (ItemInfomationToConvert.Status == PDFConvert.WinForm.Ucontrol.StatusType.Ready)
                                    ItemInfomationToConvert.Status = PDFConvert.WinForm.Ucontrol.StatusType.Start;

                                //获取输出路径
                                string folder = string.Empty;
                                // Otherwise the output goes under outFolder, for example outFolder
                                // "D:\out" and file "a.pdf" give "D:\out/a".
                                if (outFolderSelect == "rbtnDirectoryO")
                                    folder = directionaryPath;
                                else
                                    folder = outFolder + "/" + fileNameWithoutExtension;

                                // Replace collapses every doubled backslash, including a leading
                                // one in a path that starts with two.
                                if (folder.Contains(@"\\"))
                                {
                                    folder = folder.Replace(@"\\", @"\");

                                }
                                //每次开启一个新的文件，就底部动画出现
                                ucAnimation_StartConvert1.Visible = true;
                                //开始新的转换
                                Convert ins = null;
                                if (string.IsNullOrEmpty(outForamt))
                                {
                                    ins = new Convert(filename, folder, format, this);

                                }
                                else
                                {
                                    ins = new Convert(filename, folder, formatConvertTo, this);
                                }
                                // Errors that Convert raises are shown in a message box by
                                // ins_ErrorMessageEvent.
                                ins.ErrorMessageEvent += new ErrorMessageHandler(ins_ErrorMessageEvent);

                                try
                                {
                                    // Shows 5 as the first progress value; the update is skipped
                                    // if the row can no longer be set.
                                    lviewFile.SetStausPV(liItemToConvert.Index, 5);
                                }
                                catch
                                {
                                }

                                ItemInfomationToConvert.FileFullConvertPath = filename;
                                liItemToConvert.Tag = ItemInfomationToConvert;


                                //文件路径
                                if (!dicThreadManagement.ContainsKey(filename))
                                    dicThreadManagement.Add(filename, threadIndex);

                                //完成处理
                                if (!ins.Can_work())
                                {
                                    //如果当前文件正在进行转换，则提示等待
                                    diclst.Remove(filename);

                                    //获取文件名
                                    int strIndex = filename.LastIndexOf(@"\");
                                    // Takes the text after the last backslash; with no backslash
                                    // LastIndexOf gives -1 and the whole path is kept.
                                    string fileName = filename.Substring(strIndex + 1, filename.Length - strIndex - 1);
                                    lviewFile.RemoveFile(liItemToConvert.Index);
                                    // Cleared so the removed row is not used again in this pass.
                                    liItemToConvert = null;

                                    if (lviewFile.Items.Count == 0)
                                        picConvertstep.Visible = true;
                                    if (!ins.CloseDirect)
                                        if (ins.OtherMessage != "")
                                            System.Windows.Forms.MessageBox.Show(ins.OtherMessage);
                                        else
                                            System.Windows.Forms.MessageBox.Show(PDFConvert.bllBase.GetINI.strReplace(PDFConvert.bllBase.GetINI.Language_Load(iniLanguage, this.Name, "MSG_21"), "$S", fileName));
                                }
                                else
                                {
                                    //当在指定过后发现有文件需要转换，则开始转换
                                    if (lviewFile.Items.Count > 0 && (!lviewFile.IsAllFinished || !lviewFile.IsNoneConversion || fileQueue.Count > 0))
                                        ucAnimation_StartConvert1.Visible = true;
                                    else
                                        ucAnimation_StartConvert1.Visible = false;

                                    //当复选框“所有文件输入到一个文件”时  保存文件顺序
                                    ins.SaveConvert(this, System.IO.Path.GetExtension(filename).ToLower(), liItemToConvert);

                                    // Checked again after SaveConvert because the list and queue
                                    // can change while it runs.
                                    if (lviewFile.Items.Count > 0 && (!lviewFile.IsAllFinished || fileQueue.Count > 0))
                                        ucAnimation_StartConvert1.Visible = true;
                                    else
                                        ucAnimation_StartConvert1.Visible = false;
                                }

                                // Called after both branches, whether or not the file was
                                // converted.
                                ins.Close();

                                // The first file handled after isStart is set triggers PopReg
                                // once.
                                if (isStart)
                                {
                                    PopReg();
                                    isStart = false;
                                }
                                // isStart is already false here, so this reduces to !NeedToPop:
                                // after the first file Convert accepts, NeedToPop turns true and
                                // every later file calls PopReg below.
                                if (isStart || !NeedToPop)
                                {
                                    if (ins.Can_work())
                                        NeedToPop = true;
                                    isStart = false;
                                }

                                if (lviewFile.Items.Count > 0 && (!lviewFile.IsAllFinished || fileQueue.Count > 0))
                                    ucAnimation_StartConvert1.Visible = true;
                                else
                                    ucAnimation_StartConvert1.Visible = false;
                                if (NeedToPop)
                                    PopReg();
                            }
                            else
                            {
                                // A file whose extension does not fit the target is put back to
                                // Ready with progress 0 and is not converted.
                                ItemInfomationToConvert.PersentValue = 0;
                                ItemInfomationToConvert.Status = PDFConvert.WinForm.Ucontrol.StatusType.Ready;
                                lviewFile.SetStausPV(liItemToConvert.Index, 0);
                                //如果queue里面没有需要转换的文件，则关闭动画
                                if (fileQueue == null ||  fileQueue.Count < 1)
                                {
                                    ucAnimation_StartConvert1.Visible = false;
                                }
                                // Returns to polling without the UI refresh or the 500 ms pause.
                                continue;
                            }
                        }
                    }
                    //最后执行一次清除已转换而移除的对象（控件在界面线程上更新：Mono 下别的线程重绘控件会损坏 GDI+ 的区域）
                    BeginInvoke(new MethodInvoker(delegate
                    {
                    try
                    {
                        // Outside merge mode the clear-list controls are enabled only when every
                        // item is finished; a list that has none converting but is not all
                        // finished keeps them disabled.
                        if (FuncName != "lblPSmerge")
                            if ((lviewFile.IsAllFinished || lviewFile.IsNoneConversion) && lviewFile.Items.Count > 0)
                            {
                                ucAnimation_StartConvert1.Visible = false;
                                if (lviewFile.IsAllFinished)
                                {
                                    picClearList.Enabled = true;
                                    // The old image is disposed first because Image.FromFile keeps
                                    // its file open until the image is disposed.
                                    picClearList.BackgroundImage?.Dispose();
                                    picClearList.BackgroundImage = Image.FromFile(spathicon + "clearlist01.png");
                                    pnlClearList.Enabled = true;
                                    lblClearListTxt.Enabled = true;
                                }
                                else
                                {
                                    picClearList.Enabled = false;
                                    pnlClearList.Enabled = false;
                                    lblClearListTxt.Enabled = false;
                                }
                            }
                            else
                            {
                                if (lblClearListTxt.Enabled == true)
                                    lblClearListTxt.Enabled = false;
                                picClearList.Enabled = false;
                                pnlClearList.Enabled = false;
                            }                        
                    }
                    catch
                    {
                    }

                    // In merge mode the add and clear buttons are enabled exactly when no list
                    // item has started.
                    if (FuncName == "lblPSmerge")
                        if (!lviewFile.IsHasListStart)
                            buttonEnabled(true);
                        else
                            buttonEnabled(false);
                    }));

                    // Applies both when the queue was empty and after an item finished converting.
                    System.Threading.Thread.Sleep(500);
                }

                // Reached only through the break for a missing file, so ItemInfomationToConvert is
                // the item just dequeued.
                System.Windows.Forms.MessageBox.Show(ItemInfomationToConvert.FileFullPath + "\r\n\r\n" + PDFConvert.bllBase.GetINI.Language_Load(iniLanguage, this.Name, "MSG_19"));
                //待转换的文件已不存在时退出循环：提示后从列表移除，线程随后重新进入循环
               
                ItemInfomationToConvert.Status = PDFConvert.WinForm.Ucontrol.StatusType.Error;
                // Marked Error at 100 before removal, so anything still holding the item sees it
                // as finished with an error.
                ItemInfomationToConvert.PersentValue = 100;
                
                //移除
                diclst.Remove(ItemInfomationToConvert.FileFullPath);
                // Removing the path from diclst as well lets the same file be added again later.
                lviewFile.RemoveFile(liItemToConvert.Index);
                // 按钮和动画在界面线程上更新：Mono 下别的线程重绘控件会损坏 GDI+ 的区域
                BeginInvoke(new MethodInvoker(delegate
                {
                if (FuncName != "lblPSmerge")
                    if (lviewFile.Items.Count > 0 && (lviewFile.IsAllFinished || lviewFile.IsNoneConversion))
                    {
                        picClearList.Enabled = true;
                        picClearList.BackgroundImage = Image.FromFile(spathicon + "clearlist01.png");
                        lblClearListTxt.Enabled = true;
                        ucAnimation_StartConvert1.Visible = false;
                    }
                    else
                    {
                        pnlClearList.Enabled = false;
                        lblClearListTxt.Enabled = false;

                        if (lviewFile.Items.Count > 0 && (!lviewFile.IsAllFinished || fileQueue.Count > 0))
                            ucAnimation_StartConvert1.Visible = true;
                        else
                            ucAnimation_StartConvert1.Visible = false;
                    }

                // An empty list brings back the drop guide image.
                if (lviewFile.Items.Count == 0)
                    picConvertstep.Visible = true;
                }));
            }
            catch
            {
            }
        }

        /// <summary>
        /// 设置添加文件、添加文件夹及清空列表按钮是否可用
        /// </summary>
        private void buttonEnabled(bool ifEnabled)
        {
                pnlAddFile.Enabled = ifEnabled;
                picpnlAddFile.Enabled = ifEnabled;
                lblpnlAddFile.Enabled = ifEnabled;
                lblAddFile_2.Enabled = ifEnabled;
                pnlAddFolder.Enabled = ifEnabled;
                picpnlAddFolder.Enabled = ifEnabled;
                lblpnlAddFolder.Enabled = ifEnabled;
                lblAddFolder_2.Enabled = ifEnabled;
                picClearList.Enabled = ifEnabled;
                pnlClearList.Enabled = ifEnabled;
                lblClearListTxt.Enabled = ifEnabled;

                // The image is reloaded only when enabling; disabling keeps the current image.
                if (ifEnabled)
                {
                    picClearList.BackgroundImage?.Dispose();
                    picClearList.BackgroundImage = Image.FromFile(spathicon + "clearlist01.png");
                }
        }

        public void PopReg()
        {
            // Registered users never get the tip; otherwise RegTigs is posted to syncContext and
            // runs there, even when PopReg is called from a worker thread.
            if (!Program.appIsReg)
                syncContext.Post(new System.Threading.SendOrPostCallback(RegTigs), null);
        }

        /// <summary>
        /// 弹出注册tips框
        /// </summary>
        private void RegTigs(object obj)
        {
            // Shows the tip only once the whole list is finished, and Poped is set before the
            // dialog opens, so later calls do nothing while it stays true.
            if (lviewFile.IsAllFinished && !Poped)
            {
                Poped = true;
                System.Windows.Forms.Form form = new PDFConvert.WinForm.frmRegTips();
                form.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                DialogResult dialogResult = form.ShowDialog();
                // Choosing OK leads on to RegVipTip.
                if (dialogResult == DialogResult.OK)
                    RegVipTip();
            }
        }
        /// <summary>
        /// 满页数弹出提示框
        /// </summary>
        private void RegMerge()
        {
            // Unlike RegTigs this has no guard flag, so the dialog opens on every call.
            System.Windows.Forms.Form form = new PDFConvert.WinForm.frmRegMerge();
            form.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;

            DialogResult dialogResult = form.ShowDialog();
            if (dialogResult == DialogResult.OK)
                RegVipTip();
        }

        private bool VerifyList(int index = -1)
        {
            // Becomes true only when the single-item check removes a file and shows the format
            // message.
            bool b_Inspection = false;
            // With the default -1 every row is checked for a missing file, each missing one is
            // reported and removed from both diclst and the list.
            if (index == -1)
            {
                foreach (ListViewItem lvi in lviewFile.Items)
                {
                    string filename = ((PDFConvert.WinForm.Ucontrol.ItemInfomation)lvi.Tag).FileFullPath;
                    if (!System.IO.File.Exists(filename))
                    {
                        string MSG_19 = PDFConvert.bllBase.GetINI.Language_Load(iniLanguage, this.Name, "MSG_19");
                        System.Windows.Forms.MessageBox.Show(filename + "\r\n\r\n" + MSG_19);
                        diclst.Remove(((PDFConvert.WinForm.Ucontrol.ItemInfomation)lvi.Tag).FileFullPath);
                        lvi.Remove();
                    }
                }
            }
            else
            {
                // With an index, only that row's file name, taken from column 1, is checked
                // against the target format.
                if (lviewFile.Items.Count > 0)
                {
                    //检查是否符合格式要求
                    if (!PDFConvert.bllConvert.Fconstant.IsMatched(System.IO.Path.GetExtension(lviewFile.Items[index].SubItems[1].Text).ToUpper(), format))
                    {
                        if (!b_Inspection)
                        {
                            string MSG_01 = PDFConvert.bllBase.GetINI.Language_Load(iniLanguage, this.Name, "MSG_01");
                            System.Windows.Forms.MessageBox.Show(PDFConvert.bllBase.GetINI.strReplace(PDFConvert.bllBase.GetINI.Language_Load(iniLanguage, this.Name, "MSG_10"), "$S", GetTaskName()), MSG_01, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            b_Inspection = true;
                        }
                        diclst.Remove(((PDFConvert.WinForm.Ucontrol.ItemInfomation)lviewFile.Items[index].Tag).FileFullPath);
                        lviewFile.RemoveFile(index);
                    }
                }
            }

            //如果文章已空，则引导图重新开启
            if (lviewFile.Items.Count == 0)
            {
                picConvertstep.Visible = true;
                pnlClearList.Enabled = false;
                picClearList.Enabled = false;
                lblClearListTxt.Enabled = false;
            }
            // The -1 path always returns false, since only the single-item check sets the flag.
            return b_Inspection;
        }

        private void ins_ErrorMessageEvent(object sender, ErrorMessageArgs args)
        {
            // Shows the message carried by the Convert error event.
            System.Windows.Forms.MessageBox.Show(args.message);
        }

        /// <summary>
        /// 取得任务名
        /// </summary>
        /// <returns></returns>
        private string GetTaskName()
        {
            // Loads nine localized labels, and GetFunFileExt picks the one that fits format; the
            // result fills "$S" in the MSG_10 wrong-format message.
            string MSG_11 = PDFConvert.bllBase.GetINI.Language_Load(iniLanguage, this.Name, "MSG_11");
            string MSG_12 = PDFConvert.bllBase.GetINI.Language_Load(iniLanguage, this.Name, "MSG_12");
            string MSG_13 = PDFConvert.bllBase.GetINI.Language_Load(iniLanguage, this.Name, "MSG_13");
            string MSG_14 = PDFConvert.bllBase.GetINI.Language_Load(iniLanguage, this.Name, "MSG_14");
            string MSG_25 = PDFConvert.bllBase.GetINI.Language_Load(iniLanguage, this.Name, "MSG_25");
            string MSG_32 = PDFConvert.bllBase.GetINI.Language_Load(iniLanguage, this.Name, "MSG_32");
            string MSG_33 = PDFConvert.bllBase.GetINI.Language_Load(iniLanguage, this.Name, "MSG_33");
            string MSG_34 = PDFConvert.bllBase.GetINI.Language_Load(iniLanguage, this.Name, "MSG_34");
            string MSG_35 = PDFConvert.bllBase.GetINI.Language_Load(iniLanguage, this.Name, "MSG_35");
            return PDFConvert.bllConvert.Fconstant.GetFunFileExt(format, MSG_11, MSG_12, MSG_13, MSG_14, MSG_25, MSG_32, MSG_33, MSG_34, MSG_35);
        }

        private void lviewFile_DragDrop(object sender, DragEventArgs e)
        {
            // In merge mode, once a list item has started, a drop is ignored entirely.
            if(!(FuncName=="lblPSmerge"&&lviewFile.IsHasListStart))
            {
                if (picConvertstep.Visible)
                    picConvertstep.Visible = false;

                //拖放结束后，不再出现灰色
                if (lviewFile.IsAllFinished)
                    SetThreeButtonValidate(true);
                else
                    SetThreeButtonValidate(false);

                if (!lviewFile.IsAllFinished)
                {
                    picClearList.Enabled = false;
                    pnlClearList.Enabled = false;
                    lblClearListTxt.Enabled = false;
                }

                // tagfirst limits the duplicate message, and b_Inspection the wrong-format
                // message, to one of each per drop.
                bool tagfirst = true;
                bool b_Inspection = false;

                if ((string[])e.Data.GetData(DataFormats.FileDrop) != null)
                {
                    foreach (string file in (string[])e.Data.GetData(DataFormats.FileDrop))
                    {
                        //判断是否是可转换的文件，扫描文件到列表视图
                        string ext = System.IO.Path.GetExtension(file).ToUpper();
                        // Anything with an extension is treated as a file, so a folder named
                        // "v1.2" gets extension ".2" and normally brings the wrong-format message
                        // rather than a scan.
                        if (ext.Length > 0)
                        {
                            if (PDFConvert.bllConvert.Fconstant.IsMatched(ext, format))
                            {
                                // diclst holds every listed path, so a file already in the list is
                                // not added twice.
                                if (diclst.ContainsKey(file))
                                {
                                    string strMsg = PDFConvert.bllBase.GetINI.Language_Load(iniLanguage, this.Name, "MSG_01");
                                    //only one

                                    if (tagfirst && ((string[])e.Data.GetData(DataFormats.FileDrop)).Length == 1)
                                    {
                                        tagfirst = false;
                                        System.Windows.Forms.MessageBox.Show(PDFConvert.bllBase.GetINI.strReplace(PDFConvert.bllBase.GetINI.Language_Load(iniLanguage, this.Name, "MSG_02"), "$S", System.IO.Path.GetFileName(file)), strMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                                    }
                                    //multi

                                    else if (tagfirst && ((string[])e.Data.GetData(DataFormats.FileDrop)).Length != 1)
                                    {
                                        tagfirst = false;
                                        System.Windows.Forms.MessageBox.Show(PDFConvert.bllBase.GetINI.Language_Load(iniLanguage, this.Name, "MSG_03"), strMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                                    }
                                }
                                else
                                {
                                    // A new row starts with an empty page range and is recorded in
                                    // diclst with false.
                                    PDFConvert.WinForm.Ucontrol.ItemInfomation iff = new PDFConvert.WinForm.Ucontrol.ItemInfomation(file);
                                    //加入累加
                                    iff.pageRangeSave = "";

                                    //变更默认信息
                                    lviewFile.ConversionPageDefaultText = PDFConvert.bllBase.GetINI.Language_Load(iniLanguage, this.Name, "MSG_04");
                                    lviewFile.AddFile(iff);
                                    //add to dictionary list
                                    diclst.Add(file, false);
                                }
                            }
                            else
                            {
                                //过滤不匹配的格式文件然后给出提示  
                                if (!b_Inspection)
                                {
                                    string MSG_01 = PDFConvert.bllBase.GetINI.Language_Load(iniLanguage, this.Name, "MSG_01");
                                    System.Windows.Forms.MessageBox.Show(PDFConvert.bllBase.GetINI.strReplace(PDFConvert.bllBase.GetINI.Language_Load(iniLanguage, this.Name, "MSG_10"), "$S", GetTaskName()), MSG_01, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    b_Inspection = true;
                                }
                            }
                        }
                        else
                        {
                            // A dropped folder is scanned through GetFolder for its own files
                            // only, not its subfolders.
                            if (string.IsNullOrEmpty(ext) && System.IO.Directory.Exists(file))
                                GetFolder(file);
                        }
                    }

                    // Page counts are looked up and column widths reset whenever the list is not
                    // empty, even if this drop added nothing.
                    if (lviewFile.Items.Count > 0)
                    {
                        //轮循线程
                        threadGetPageCount();
                        SetListView_Width();
                    }
                    else
                    {
                        picConvertstep.Visible = true;
                    }
                }

                //不管如此，执行重绘
                lviewFile.Invalidate();
            }
        }

        /// <summary>
        /// 设置拖动进入列表视图的时候进行的操作
        /// </summary>
        private void lviewFile_DragEnter(object sender, DragEventArgs e)
        {
            //拖放文件
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // File drops are accepted as copies; other data keeps its allowed effect.
                e.Effect = DragDropEffects.Copy;

                if (picConvertstep.Visible)
                {
                    picConvertstep.Visible = false;

                    //拖放开始后，变灰色
                    if (lviewFile.IsAllFinished)
                        SetThreeButtonValidate(true);
                    else
                        SetThreeButtonValidate(false);
                }
            }
            else
            {
                e.Effect = e.AllowedEffect;
            }
        }

        /// <summary>
        /// 设置开始转换按钮的图片及颜色
        /// </summary>
        private void picStartconvert_01_Setting(bool xEnabled)
        {
            // Paths are relative to spathicon, and each call loads the two images from disk again.
            uctlStartconvert_02.BackgroundImage = Image.FromFile(spathicon + "frmMaininfo/icon_startconvert01.png");
            uctlStartconvert_02.Image = Image.FromFile(spathicon + "frmMaininfo/icon_startconvert01_add.png");
            uctlStartconvert_02.ForeColor = Color.FromArgb(255, 255, 255);
        }

        /// <summary>
        /// 当拖动移动出列表视图的时候，清除面板引导
        /// </summary>
        private void lviewFile_DragLeave(object sender, EventArgs e)
        {
            // -1 hides the insertion mark shown while dragging.
            lviewFile.InsertionMark.Index = -1;
            // An empty list brings back the guide image and disables the clear-list controls.
            if (lviewFile.Items.Count < 1)
            {
                picConvertstep.Visible = true;
                pnlClearList.Enabled = false;
                picClearList.Enabled = false;
                lblClearListTxt.Enabled = false;
            }
        }

        /// <summary>
        /// 右键菜单栏
        /// </summary>
        private void RightMenu_ConvertTo(string strExt)
        {
            // The extension is wrapped in commas so it matches a whole entry: ".doc" finds
            // ",.doc," but ".do" finds nothing. It must be lowercase and include its dot.
            if (",.xls,.xlsx,.html,.ppt,.pptx,.txt,.doc,.docx,.jpg,.jpeg,.gif,.bmp,.png,.tif,.tiff,.pdf,".IndexOf("," + strExt + ",") >= 0)
            {
                        tsmiConvertTo.Enabled = true;
                        tsmiConvertTo.Visible = true;

                        tsmiConvertExcel.Enabled = true;
                        tsmiConvertHtml.Enabled = true;
                        tsmiConvertPpt.Enabled = true;
                        tsmiConvertTxt.Enabled = true;
                        tsmiConvertWord.Enabled = true;
                        tsmiConvertPic.Enabled = true;

                        // Disables the target that matches the file's own type; ".pdf" matches no
                        // case, so every target stays enabled.
                        switch (strExt)
                        {
                            //根据不同类型做不同转换
                            case ".tif":
                            case ".tiff":
                            case ".jpeg":
                            case ".png":
                            case ".jpg":
                            case ".gif":
                            case ".bmp":
                                tsmiConvertPic.Enabled = false;
                                break;
                            case ".html":
                                tsmiConvertHtml.Enabled = false;
                                break;
                            case ".pptx":
                            case ".ppt":
                                tsmiConvertPpt.Enabled = false;
                                break;
                            case ".txt":
                                tsmiConvertTxt.Enabled = false;
                                break;
                            case ".doc":
                            case ".docx":
                                tsmiConvertWord.Enabled = false;
                                break;
                            case ".xls":
                            case ".xlsx":
                                tsmiConvertExcel.Enabled = false;
                                break;
                        }
            }
            else
            { 
                // Unsupported extensions hide the whole "convert to" submenu.
                tsmiConvertTo.Enabled = false;
                tsmiConvertTo.Visible = false;
            }

        }

        /// <summary>
        /// 线程方式，更新文件页数，但可能会导致转换时出现问题。
        /// </summary>
        private void threadGetPageCount()
        {
            // A background thread does not keep the process alive if the form closes during the
            // scan.
            new System.Threading.Thread(getPageCount) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 获取页数
        /// </summary>
        private void getPageCount()
        {
            // Only rows whose page column still shows the "unknown" text from ListViewPlus.cs are
            // counted, so rows that already have a count are skipped.
            string unKnowpageString = PDFConvert.bllBase.GetINI.Language_Load(iniLanguage, "ListViewPlus.cs", "MSG_01");
            try
            {
                for (int i = 0; i < lviewFile.Items.Count; i++)
                {
                    //获取文件的页面
                    {
                        if (lviewFile.Items[i].SubItems[2].Text == unKnowpageString)
                        {
                            string sPageCount = PDFConvert.bllConvert.Fpagenum.filePageCountGet(((PDFConvert.WinForm.Ucontrol.ItemInfomation)lviewFile.Items[i].Tag).FileFullPath);
                            // 页数在界面线程上写进列表：Mono 下别的线程改单元格会与重绘冲突
                            lviewFile.Invoke(new MethodInvoker(() => lviewFile.Items[i].SubItems[2].Text = System.Text.RegularExpressions.Regex.Replace(sPageCount, "[^\\d.\\d]", "")));
                            PDFConvert.bllConvert.Fconstant.memoryDispose(this);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds the matching files directly inside the folder; GetFiles does not descend into
        /// subfolders.
        /// </summary>
        private void GetFolder(string filePath)
        {
            System.IO.DirectoryInfo path = new System.IO.DirectoryInfo(filePath);
            bool tagfirst = true;

            foreach (System.IO.FileInfo fileInfo in path.GetFiles())
            {
                string ext = fileInfo.Extension.ToUpper();
                string fileres = string.Empty;

                if (PDFConvert.bllConvert.Fconstant.IsMatched(ext, format))
                {
                    fileres = fileInfo.FullName;

                    if (diclst.ContainsKey(fileres))
                    {
                        string strMsg = PDFConvert.bllBase.GetINI.Language_Load(iniLanguage, this.Name, "MSG_01");
                        // Whether the duplicate message names the file depends on the file
                        // dialog's last selection count, not on the folder's contents.
                        if (tagfirst && oFileDialog.FileNames.Length == 1)
                        {
                            tagfirst = false;
                            System.Windows.Forms.MessageBox.Show(PDFConvert.bllBase.GetINI.strReplace(PDFConvert.bllBase.GetINI.Language_Load(iniLanguage, this.Name, "MSG_02"), "$S", System.IO.Path.GetFileName(fileres)), "Tips", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

                        }
                        //multi
                        else if (tagfirst && oFileDialog.FileNames.Length != 1)
                        {
                            tagfirst = false;
                            System.Windows.Forms.MessageBox.Show(PDFConvert.bllBase.GetINI.Language_Load(iniLanguage, this.Name, "MSG_03"), strMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

                        }
                    }
                    else
                    {
                        //判断是否是内置文件
                        if (!fileres.Contains(@"$"))
                        {
                            PDFConvert.WinForm.Ucontrol.ItemInfomation iff = new PDFConvert.WinForm.Ucontrol.ItemInfomation(fileres);
                            //加入累加
                            iff.pageRangeSave = "";

                            //变更默认信息
                            lviewFile.ConversionPageDefaultText = PDFConvert.bllBase.GetINI.Language_Load(iniLanguage, this.Name, "MSG_04");

                            lviewFile.AddFile(iff);

                            //add to dictionary list
                            diclst.Add(fileres, false);
                            // Runs for each file added, so the background and buttons are updated
                            // as soon as the first match goes in.
                            backGroundShowHide();
                            SetThreeButtonValidate(true);
                        }
                    }
                }
            }
        }

        private void llbCqq_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a left click opens the "qq" address.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
                visitHttpAddress("qq");
        }
    }
}
