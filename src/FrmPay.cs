/*
 * Shows a payment web page in an embedded browser and turns a matching code from a popup request
 * into VIP status. The constructor builds the page address from the machine code and user id, and
 * Navigate loads it. When the page tries to open a new window whose address contains "pid=",
 * OnBeforeNewWindow cancels it and takes the text after the last '='. If that text equals the
 * registration code for this machine, it writes the VIP flag to config.ini, stores the code and
 * sets isVip. Closing through the close picture then returns OK when isVip was set and Cancel
 * otherwise.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using System.Globalization;
using PDFConvert.WinForm.Ucontrol;
using PDFConvert.bllBase;

namespace PDFConvert.WinForm
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public class FrmPay : PDFConvert.bllSkinForm.SkinChild
    {
        /// <summary>
        /// Set to 1 only by OnBeforeNewWindow after a matching code; pbClose_MouseClick reads it to
        /// choose the dialog result.
        /// </summary>
        private int isVip = 0;

        private string pagthicon = string.Empty;

        /// <summary>
        /// Base payment address; the constructor appends the machine code, then "&amp;userid=" and
        /// the user id.
        /// </summary>
        private string sRegPayUrl = "http://api.converter.example/index/pdfplay/index.html?md=";

        private string iniLanguage = string.Empty;

        private System.ComponentModel.IContainer components = null;

        private ExtendedWebBrowser webBrowser1;

        private PDFConvert.WinForm.Ucontrol.ucTransparentLabel ucTitle;

        private System.Windows.Forms.PictureBox pbclose;

        public FrmPay()
        {
            this.InitializeComponent();

            iniLanguage = Program.iniLanguage;

            // Must be set before any mouse event on pbclose, because the image handlers load files
            // from this folder.
            this.pagthicon = Application.StartupPath + @"/images/";

            // For example, machine code M1 and user id 7 give the base address followed by
            // "M1&userid=7".
            string sBuilderUrl = string.Format("{0}{1}&userid={2}",
                this.sRegPayUrl,
                Program.httpMachineCode,
                Program.UserId);

            Navigate(sBuilderUrl);
        }

        private void Navigate(string address)
        {
            // Empty addresses and the blank page are ignored instead of loaded.
            if (String.IsNullOrEmpty(address)) return;
            if (address.Equals("about:blank")) return;
            if (!address.StartsWith("http://"))
            {
                address = "http://" + address;
            }
            // A malformed address makes Navigate throw UriFormatException, which is swallowed, so
            // the form stays open with no page.
            try
            {
                this.webBrowser1.Navigate(address);
            }
            catch (System.UriFormatException)
            {
                return;
            }
        }
        #region  弹出窗体重新定向
        private void OnNewWindows(object sender, System.ComponentModel.CancelEventArgs e)
        {
            
        }

        /// <summary>
        /// Runs before the browser opens a popup; the arguments are cast to the extended navigating
        /// type to read the target URL and to cancel it.
        /// </summary>
        private void OnBeforeNewWindow(object sender, EventArgs eb)
        {
            WebBrowserExtendedNavigatingEventArgs e = eb as WebBrowserExtendedNavigatingEventArgs;
            string url = e.Url;
            if (url.IndexOf("pid=") != -1)
            {
                // Cancelling keeps the popup from opening; addresses without "pid=" are left
                // alone.
                e.Cancel = true;
                #region  vip用户注册
                // The code is everything after the last '='; for example "...?a=1&pid=ABC" yields
                // "ABC".
                int ix = url.LastIndexOf("=");
                url = url.Substring(ix + 1);

                ini_config ini = new ini_config("config.ini");
                reg Reg = new reg();
                // Only a code equal to the one computed for this machine code activates VIP;
                // otherwise nothing is written and isVip stays 0.
                if (Reg.get_reg_code(Program.httpMachineCode) == url)
                {
                    ini.write_ini("vip", "status", "1", "REG");
                    Reg.write_reg_code(url);
                    this.isVip = 1;
                }
                #endregion
            }         
        }
        #endregion

        private void pbClose_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The caller learns whether activation happened during this dialog from OK versus
                // Cancel.
                if (this.isVip == 0)
                    this.DialogResult = DialogResult.Cancel;
                else
                    this.DialogResult = DialogResult.OK;

                this.Close();
            }
        }

        private void pbClose_MouseDown(object sender, MouseEventArgs e)
        {
            // The previous image is disposed before the pressed-state file is loaded, so the old
            // bitmap does not linger.
            this.pbclose.BackgroundImage?.Dispose();
            this.pbclose.BackgroundImage = Image.FromFile(this.pagthicon + "childClose/close_03.png");
        }

        private void pbClose_MouseEnter(object sender, EventArgs e)
        {
            this.pbclose.BackgroundImage?.Dispose();
            this.pbclose.BackgroundImage = Image.FromFile(this.pagthicon + "childClose/close_02.png");
        }

        private void pbClose_MouseLeave(object sender, EventArgs e)
        {
            this.pbclose.BackgroundImage?.Dispose();
            this.pbclose.BackgroundImage = Image.FromFile(this.pagthicon + "childClose/close_01.png");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPay));
            this.webBrowser1 = new ExtendedWebBrowser();
            this.ucTitle = new PDFConvert.WinForm.Ucontrol.ucTransparentLabel();
            this.pbclose = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbclose)).BeginInit();
            this.SuspendLayout();
            this.webBrowser1.Location = new System.Drawing.Point(0, 34);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScrollBarsEnabled = false;
            this.webBrowser1.Size = new System.Drawing.Size(460, 390);
            this.webBrowser1.TabIndex = 0;
            this.webBrowser1.BeforeNewWindow += new System.EventHandler(this.OnBeforeNewWindow);
            this.webBrowser1.NewWindow += new System.ComponentModel.CancelEventHandler(this.OnNewWindows);
            this.ucTitle.AutoSize = true;
            this.ucTitle.ForeColor = System.Drawing.SystemColors.Info;
            this.ucTitle.Location = new System.Drawing.Point(43, 13);
            this.ucTitle.Name = "ucTitle";
            this.ucTitle.Size = new System.Drawing.Size(47, 12);
            this.ucTitle.TabIndex = 2;
            this.ucTitle.Text = "VIP服务";
            this.pbclose.BackColor = System.Drawing.Color.Transparent;
            this.pbclose.BackgroundImage = global::PDFConvert.WinForm.Properties.Resources.close_01;
            this.pbclose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbclose.InitialImage = global::PDFConvert.WinForm.Properties.Resources.close_01;
            this.pbclose.Location = new System.Drawing.Point(435, 2);
            this.pbclose.Name = "pbclose";
            this.pbclose.Size = new System.Drawing.Size(20, 30);
            this.pbclose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbclose.TabIndex = 3;
            this.pbclose.TabStop = false;
            this.pbclose.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbClose_MouseClick);
            this.pbclose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbClose_MouseDown);
            this.pbclose.MouseEnter += new System.EventHandler(this.pbClose_MouseEnter);
            this.pbclose.MouseLeave += new System.EventHandler(this.pbClose_MouseLeave);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 386);
            this.Controls.Add(this.pbclose);
            this.Controls.Add(this.ucTitle);
            this.Controls.Add(this.webBrowser1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmPay";
            this.Text = "VIP用户服务";
            ((System.ComponentModel.ISupportInitialize)(this.pbclose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
