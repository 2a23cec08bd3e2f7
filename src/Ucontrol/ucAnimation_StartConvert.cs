/*
 * Plays a looping frame animation in the picture box. On Load it checks that the frames imgFN +
 * "1.png" through imgFN + "6.png" all exist, and only then starts a 200 ms timer. Each tick loads
 * the next frame as the background image. filePath must be set before the control loads, because
 * the check runs only once. Visibility changes made from other threads are passed to the UI
 * thread.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PDFConvert.WinForm.Ucontrol
{
    public partial class ucAnimation_StartConvert : UserControl
    {
        private Timer btntimer;

        private string imgFN = string.Empty;

        private int aniCount = 6;

        public bool runtimes = false;


        public string filePath
        {
            set { imgFN = value; }
            get { return imgFN; }
        }

        /// <summary>
        /// 自增参数
        /// </summary>
        int incementCur = 1;

        public ucAnimation_StartConvert()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 转换线程在每个文件前后显示、隐藏动画：放到界面线程上，Mono 下别的线程改控件会与重绘冲突
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            if (this.InvokeRequired && this.IsHandleCreated)
                this.BeginInvoke(new Action<bool>(base.SetVisibleCore), value);
            else
                base.SetVisibleCore(value);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // For an imgFN of "anim\wait" and incementCur 3, the frame loaded is "anim\wait3.png".
            string path = imgFN + incementCur.ToString() + ".png";

            pictureBox1.BackgroundImage = Image.FromFile(path);
            incementCur = incementCur + 1;

            // After frame 6 the counter wraps back to 1, so the forced collection runs once per
            // full cycle of six frames.
            if (incementCur > aniCount)
            {
                incementCur = 1;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        private void ucWaiting_StartConvert_Load(object sender, EventArgs e)
        {
            //检查6个图片是否存在，如果全部存在，则启动播放
            bool isExists = true;
            // If any frame is missing, no timer is created and the picture box stays empty.
            for (int i = 1; i <= aniCount; i++)
            {
                string path = imgFN + i.ToString() + ".png";
                if (!File.Exists(path))
                    isExists = false;
            }

            //启动定时播放
            if (isExists)
            {
                btntimer = new Timer();
                btntimer.Interval = 200;
                btntimer.Enabled = true;
                btntimer.Tick += new EventHandler(timer_Tick);
            }
        }
    }
}
