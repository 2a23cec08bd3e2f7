using PDFConvert.bllBase;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace PDFConvert.WinForm
{
    public class frmDownloadTip : bllSkinForm.SkinChild
    {
        public bool ifUnzip = false;
        public bool ifRun = false;
        public bool ifRandom;
        private string iniLanguage = string.Empty;
        private string spath01 = string.Empty;
        private string spathicon = string.Empty;
        private ini_config ini = new ini_config("config.ini");
        public string urlDownload = string.Empty;
        public string softName = string.Empty;
        public string hasFile = string.Empty;
        public bool ifdel = true;
        private string oldVersion = string.Empty;
        private string sRemoteInfo = string.Empty;
        private string filename = string.Empty;
        private IContainer components;
        private Ucontrol.ucProgressBarCircular2_ ucProgressBarCircular2_1;
        private Label lblPrompt1;
        private Label lblPrompt2;
        private PictureBox pbClose;
        private Ucontrol.ucBufferLabel uctlTitle;

        public frmDownloadTip()
        {
            this.iniLanguage = Program.iniLanguage;
            this.InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.Text = GetINI.Language_Load(this.iniLanguage, this.Name, "this.Text");
            this.spath01 = Application.StartupPath + "\\" + this.iniLanguage + "\\";
            xmlHandle xmlHandle = new xmlHandle(this.iniLanguage, this.spath01);
            xmlHandle.comPropertyForm(this.Name, this);
            this.Text = GetINI.Language_Load(this.iniLanguage, this.Name, "this.Text");
            this.uctlTitle.Text = Program.mainTitle;
            xmlHandle.comPropertyLabel(this.Name, this.uctlTitle);
            this.lblPrompt1.Text = GetINI.Language_Load(this.iniLanguage, "frmDownloadTip", "lblPrompt1");
            this.lblPrompt2.Text = GetINI.Language_Load(this.iniLanguage, "frmDownloadTip", "lblPrompt2");
            this.spathicon = Application.StartupPath + "/images/";
            this.pbClose.Top = 2;
            this.pbClose.Left = this.Width - 20;
            this.pbClose.BackgroundImage = Image.FromFile(this.spathicon + "childClose/close_01.png");
            this.ucProgressBarCircular2_1.Left = (this.Width - this.ucProgressBarCircular2_1.Width) / 2;
            this.lblPrompt1.Left = (this.Width - this.lblPrompt1.Width) / 2;
            this.lblPrompt2.Left = (this.Width - this.lblPrompt2.Width) / 2;
        }

        private void frmDownloadTip_Load(object sender, EventArgs e) => this.threadDownloadFile();

        private void pbClose_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            this.pbClose.BackgroundImage?.Dispose();
            this.pbClose.BackgroundImage = Image.FromFile(this.spathicon + "childClose/close_03.png");
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void pbClose_MouseEnter(object sender, EventArgs e)
        {
            this.pbClose.BackgroundImage?.Dispose();
            this.pbClose.BackgroundImage = Image.FromFile(this.spathicon + "childClose/close_02.png");
        }

        private void pbClose_MouseLeave(object sender, EventArgs e)
        {
            this.pbClose.BackgroundImage?.Dispose();
            this.pbClose.BackgroundImage = Image.FromFile(this.spathicon + "childClose/close_01.png");
        }

        private void pbClose_MouseDown(object sender, MouseEventArgs e)
        {
            this.pbClose.BackgroundImage?.Dispose();
            this.pbClose.BackgroundImage = Image.FromFile(this.spathicon + "childClose/close_03.png");
        }

        private void threadDownloadFile()
        {
            try
            {
                new Thread(new ThreadStart(this.DownloadFile))
                {
                    IsBackground = true
                }.Start();
            }
            catch
            {
            }
        }

        private void DownloadFile()
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(Application.StartupPath + "\\Update");
            try
            {
                directoryInfo.Create();
            }
            catch
            {
            }
            string path;
            if (this.ifRandom)
            {
                long ticks = DateTime.Now.Ticks;
                Random rand = new Random((int)(ticks & -1L) | (int)(ticks >> 32));
                path = Application.StartupPath + "\\Update\\" + this.softName + rand.Next().ToString() + ".exe";
            }
            else
                path = Application.StartupPath + "\\Update\\" + this.softName + ".exe";
            try
            {
                using HttpWebResponse response = (HttpWebResponse)((HttpWebRequest)WebRequest.Create(this.urlDownload)).GetResponse();
                long contentLength = response.ContentLength;
                Stream responseStream = response.GetResponseStream();
                using Stream destination = new FileStream(path, FileMode.Create);
                long totalRead = 0L;
                byte[] buffer = new byte[1024];
                int count = responseStream.Read(buffer, 0, buffer.Length);
                while (count > 0)
                {
                    totalRead += count;
                    Application.DoEvents();
                    destination.Write(buffer, 0, count);
                    count = responseStream.Read(buffer, 0, buffer.Length);
                    float percent = (float)totalRead / contentLength * 100f;
                    // 服务器不给长度（-1）时不显示进度
                    if (contentLength > 0)
                        this.OnUi(delegate { this.ucProgressBarCircular2_1.Value = (int)Math.Round(percent, 1); });
                    Application.DoEvents();
                }
                destination.Close();
                responseStream.Close();
                this.OnUi(delegate { this.pbClose.Visible = false; });
            }
            catch
            {
                this.OnUi(delegate { this.DialogResult = DialogResult.Cancel; this.Close(); });
                return;
            }
            Thread.Sleep(5000);
            if (this.ifUnzip)
            {
                try
                {
                    if (this.ExecuteDos("\"" + path + "\"") != "success")
                        throw new IOException(path);
                }
                catch
                {
                    string caption = GetINI.Language_Load(this.iniLanguage, this.Name, "MSG_01");
                    MessageBox.Show(GetINI.Language_Load(this.iniLanguage, this.Name, "MSG_02"), caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Application.Exit();
                    Process.GetCurrentProcess().Kill();
                    this.Close();
                }
                // 解压出的文件最多等两分钟，等不到也关闭窗口
                for (int i = 0; i < 120 && !File.Exists(this.hasFile); i++)
                    Thread.Sleep(1000);
            }
            if (this.ifRun)
            {
                try
                {
                    this.RunEXE(path);
                }
                catch
                {
                    this.OnUi(this.Close);
                }
            }
            Thread.Sleep(4000);
            if (this.ifdel)
            {
                try
                {
                    File.Delete(path);
                }
                catch
                {
                }
            }
            this.OnUi(this.Close);
        }

        /// <summary>
        /// 下载在后台线程里进行：窗口的改动交给界面线程，窗口已关闭时不再改动
        /// </summary>
        private void OnUi(MethodInvoker action)
        {
            try
            {
                this.Invoke(action);
            }
            catch
            {
            }
        }

        private string ExecuteDos(string dosCommand)
        {
            try
            {
                Process process = new Process()
                {
                    StartInfo = {
            FileName = "cmd.exe",
            UseShellExecute = false,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            CreateNoWindow = true
          }
                };
                process.Start();
                process.StandardInput.WriteLine(dosCommand);
                process.StandardInput.WriteLine("exit");
                process.StandardOutput.ReadToEnd();
                process.Close();
                return "success";
            }
            catch
            {
                return "fail";
            }
        }

        private void RunEXE(string filepath)
        {
            try
            {
                Process process = new Process();
                process.StartInfo.FileName = filepath;
                process.StartInfo.WorkingDirectory = Path.GetDirectoryName(filepath);
                process.Start();
                MessageBox.Show("已经启动");
            }
            catch (Exception ex)
            {
                MessageBox.Show("运行安装包出错：" + ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDownloadTip));
            this.lblPrompt1 = new Label();
            this.lblPrompt2 = new Label();
            this.pbClose = new PictureBox();
            this.uctlTitle = new Ucontrol.ucBufferLabel();
            this.ucProgressBarCircular2_1 = new Ucontrol.ucProgressBarCircular2_();
            this.SuspendLayout();
            // lblPrompt1
            this.lblPrompt1.AutoSize = true;
            this.lblPrompt1.Font = new Font("微软雅黑", 12f);
            this.lblPrompt1.ImeMode = ImeMode.NoControl;
            this.lblPrompt1.Location = new Point(129, 243);
            this.lblPrompt1.Name = "lblPrompt1";
            this.lblPrompt1.Size = new Size(74, 21);
            this.lblPrompt1.TabIndex = 105;
            this.lblPrompt1.Text = "初次使用";
            // lblPrompt2
            this.lblPrompt2.AutoSize = true;
            this.lblPrompt2.Font = new Font("微软雅黑", 12f);
            this.lblPrompt2.ImeMode = ImeMode.NoControl;
            this.lblPrompt2.Location = new Point(83, 274);
            this.lblPrompt2.Name = "lblPrompt2";
            this.lblPrompt2.Size = new Size(170, 21);
            this.lblPrompt2.TabIndex = 104;
            this.lblPrompt2.Text = "正在下载安装内核程序";
            // pbClose
            this.pbClose.BackColor = Color.Transparent;
            this.pbClose.Cursor = Cursors.Hand;
            this.pbClose.Location = new Point(310, 0);
            this.pbClose.Margin = new Padding(0);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new Size(20, 30);
            this.pbClose.TabIndex = 0;
            this.pbClose.TabStop = false;
            this.pbClose.MouseClick += new MouseEventHandler(this.pbClose_MouseClick);
            this.pbClose.MouseDown += new MouseEventHandler(this.pbClose_MouseDown);
            this.pbClose.MouseEnter += new EventHandler(this.pbClose_MouseEnter);
            this.pbClose.MouseLeave += new EventHandler(this.pbClose_MouseLeave);
            // uctlTitle
            this.uctlTitle.AutoSize = true;
            this.uctlTitle.BackColor = Color.Transparent;
            this.uctlTitle.ForeColor = Color.White;
            this.uctlTitle.Location = new Point(39, 9);
            this.uctlTitle.Name = "uctlTitle";
            this.uctlTitle.Size = new Size(77, 12);
            this.uctlTitle.TabIndex = 111;
            this.uctlTitle.Text = "window title";
            // ucProgressBarCircular2_1
            this.ucProgressBarCircular2_1.BackColor = Color.Transparent;
            this.ucProgressBarCircular2_1.Location = new Point(83, 62);
            this.ucProgressBarCircular2_1.Name = "ucProgressBarCircular2_1";
            this.ucProgressBarCircular2_1.ProgressColor = Color.FromArgb(41, 197, 230);
            this.ucProgressBarCircular2_1.Size = new Size(150, 150);
            this.ucProgressBarCircular2_1.TabIndex = 1;
            // frmDownloadTip
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(340, 340);
            this.Controls.Add(this.uctlTitle);
            this.Controls.Add(this.pbClose);
            this.Controls.Add(this.lblPrompt1);
            this.Controls.Add(this.lblPrompt2);
            this.Controls.Add(this.ucProgressBarCircular2_1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = nameof(frmDownloadTip);
            this.Text = nameof(frmDownloadTip);
            this.Load += new EventHandler(this.frmDownloadTip_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
