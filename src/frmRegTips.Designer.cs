namespace PDFConvert.WinForm
{
    partial class frmRegTips
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRegTips));
            this.pbClose = new System.Windows.Forms.PictureBox();
            this.lblOver = new System.Windows.Forms.Label();
            this.lblConfirm = new System.Windows.Forms.Label();
            this.pbShow1 = new System.Windows.Forms.PictureBox();
            this.uctlContent2 = new PDFConvert.WinForm.Ucontrol.ucTransparentLabel();
            this.uctlContent1 = new PDFConvert.WinForm.Ucontrol.ucTransparentLabel();
            this.uctlTitle = new PDFConvert.WinForm.Ucontrol.ucTransparentLabel();
            this.SuspendLayout();
            // 
            // pbClose
            // 
            this.pbClose.BackColor = System.Drawing.Color.Transparent;
            this.pbClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pbClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbClose.Location = new System.Drawing.Point(334, 2);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new System.Drawing.Size(20, 30);
            this.pbClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbClose.TabIndex = 109;
            this.pbClose.TabStop = false;
            this.pbClose.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbClose_MouseClick);
            this.pbClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbClose_MouseDown);
            this.pbClose.MouseEnter += new System.EventHandler(this.pbClose_MouseEnter);
            this.pbClose.MouseLeave += new System.EventHandler(this.pbClose_MouseLeave);
            // 
            // lblOver
            // 
            this.lblOver.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(161)))), ((int)(((byte)(39)))));
            this.lblOver.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblOver.Location = new System.Drawing.Point(40, 119);
            this.lblOver.Name = "lblOver";
            this.lblOver.Padding = new System.Windows.Forms.Padding(30, 0, 30, 0);
            this.lblOver.Size = new System.Drawing.Size(119, 35);
            this.lblOver.TabIndex = 113;
            this.lblOver.Text = "Over";
            this.lblOver.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblOver.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblOver_MouseClick);
            this.lblOver.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblOver_MouseDown);
            this.lblOver.MouseEnter += new System.EventHandler(this.lblOver_MouseEnter);
            this.lblOver.MouseLeave += new System.EventHandler(this.lblOver_MouseLeave);
            // 
            // lblConfirm
            // 
            this.lblConfirm.BackColor = System.Drawing.Color.Silver;
            this.lblConfirm.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblConfirm.Location = new System.Drawing.Point(201, 119);
            this.lblConfirm.Name = "lblConfirm";
            this.lblConfirm.Padding = new System.Windows.Forms.Padding(30, 0, 30, 0);
            this.lblConfirm.Size = new System.Drawing.Size(119, 35);
            this.lblConfirm.TabIndex = 112;
            this.lblConfirm.Text = "Confirm";
            this.lblConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblConfirm.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblConfirm_MouseClick);
            this.lblConfirm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblConfirm_MouseDown);
            this.lblConfirm.MouseEnter += new System.EventHandler(this.lblConfirm_MouseEnter);
            this.lblConfirm.MouseLeave += new System.EventHandler(this.lblConfirm_MouseLeave);
            // 
            // pbShow1
            // 
            this.pbShow1.BackColor = System.Drawing.Color.Transparent;
            this.pbShow1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pbShow1.ErrorImage = null;
            this.pbShow1.Image = global::PDFConvert.WinForm.Properties.Resources.content;
            this.pbShow1.Location = new System.Drawing.Point(59, 46);
            this.pbShow1.Name = "pbShow1";
            this.pbShow1.Size = new System.Drawing.Size(32, 32);
            this.pbShow1.TabIndex = 130;
            this.pbShow1.TabStop = false;
            // 
            // uctlContent2
            // 
            this.uctlContent2.AutoSize = true;
            this.uctlContent2.Location = new System.Drawing.Point(107, 66);
            this.uctlContent2.Name = "uctlContent2";
            this.uctlContent2.Size = new System.Drawing.Size(11, 12);
            this.uctlContent2.TabIndex = 126;
            this.uctlContent2.Text = "2";
            this.uctlContent2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uctlContent1
            // 
            this.uctlContent1.AutoSize = true;
            this.uctlContent1.Location = new System.Drawing.Point(107, 38);
            this.uctlContent1.Name = "uctlContent1";
            this.uctlContent1.Size = new System.Drawing.Size(11, 12);
            this.uctlContent1.TabIndex = 125;
            this.uctlContent1.Text = "1";
            // 
            // uctlTitle
            // 
            this.uctlTitle.AutoSize = true;
            this.uctlTitle.Location = new System.Drawing.Point(50, 10);
            this.uctlTitle.Name = "uctlTitle";
            this.uctlTitle.Size = new System.Drawing.Size(77, 12);
            this.uctlTitle.TabIndex = 114;
            this.uctlTitle.Text = "window title";
            // 
            // frmRegTips
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(360, 165);
            this.Controls.Add(this.pbShow1);
            this.Controls.Add(this.uctlContent2);
            this.Controls.Add(this.uctlContent1);
            this.Controls.Add(this.uctlTitle);
            this.Controls.Add(this.lblOver);
            this.Controls.Add(this.lblConfirm);
            this.Controls.Add(this.pbClose);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRegTips";
            this.Text = "RegTips01";
            this.KeyPreview = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmRegTips_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.PictureBox pbClose;
        private PDFConvert.WinForm.Ucontrol.ucTransparentLabel uctlTitle;
        private System.Windows.Forms.Label lblOver;
        private System.Windows.Forms.Label lblConfirm;
        private PDFConvert.WinForm.Ucontrol.ucTransparentLabel uctlContent2;
        private PDFConvert.WinForm.Ucontrol.ucTransparentLabel uctlContent1;
        private System.Windows.Forms.PictureBox pbShow1;
    }
}
