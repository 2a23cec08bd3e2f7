/*
 * Asks for a password for a named file and hands it back through new_password. The constructor
 * loads localized text through xmlHandle and GetINI from the language folder and loads images from
 * the images folder. Load shortens a long file name and puts the full name in a tooltip. Confirm
 * copies the text box into new_password and closes with OK. Over and the close picture close with
 * Cancel and leave new_password unchanged, so the caller should read it only after OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PDFConvert.bllBase;

namespace PDFConvert.WinForm
{
	public class frmPasswordDlg : PDFConvert.bllSkinForm.SkinChild
	{
		/// <summary>
		/// Stays empty until Confirm is clicked, then holds the text box contents exactly as typed,
		/// which may be empty.
		/// </summary>
		public string new_password = string.Empty;

		private IContainer components;

		/// <summary>
		/// Full name from the caller; lblFileName may show a shortened form.
		/// </summary>
		private string file_name = string.Empty;

		private string iniLanguage = string.Empty;

		private string spath01 = string.Empty;

		private string spathicon = string.Empty;

		private ini_config ini = new ini_config("config.ini");

		private PictureBox pbClose;

		private TextBox txtPassword;

		private Label lblFileName;

		private Label lblCursorPosition;

		private ToolTip toolTip1;

		private PDFConvert.WinForm.Ucontrol.ucTransparentLabel uctlTitle;
		
		private Label lblOver;

		private Label lblConfirm;

		private Label uctlContent1;

		private PDFConvert.WinForm.Ucontrol.ucTransparentLabel uctlContent2;

		private PDFConvert.WinForm.Ucontrol.ucTransparentLabel uctlContent3;

		public frmPasswordDlg(string file_name)
		{
			this.file_name = file_name;
			iniLanguage = Program.iniLanguage;
			// Must run before the lines below, which set properties on the controls it creates.
			InitializeComponent();
			// For example, language "en" gives the startup path followed by "\en\", where
			// xmlHandle looks for its text resources.
			spath01 = Application.StartupPath + "\\" + iniLanguage + "\\";
			spathicon = Application.StartupPath + "/images/";
			xmlHandle xmlHandle = new xmlHandle(iniLanguage, spath01);
			xmlHandle.comPropertyForm(this.Name, this);
			xmlHandle.comPropertyLabel(this.Name, lblConfirm);
			xmlHandle.comPropertyLabel(this.Name, lblOver);
			this.Text = GetINI.Language_Load(iniLanguage, this.Name, "this.Text");
			uctlTitle.Text = PDFConvert.WinForm.Program.mainTitle;
			xmlHandle.comPropertyLabel(this.Name, uctlTitle);
			lblConfirm.Text = GetINI.Language_Load(iniLanguage, this.Name, "lblConfirm.Text");
			this.lblOver.Text = GetINI.Language_Load(iniLanguage, this.Name, "lblOver.Text");
			pbClose.BackgroundImage = Image.FromFile(this.spathicon + "close_01.png");
			uctlContent1.Text = GetINI.Language_Load(iniLanguage, this.Name, "uctlContent1.Text");
			xmlHandle.comPropertyLabel(this.Name, uctlContent1);
			uctlContent1.Image = Image.FromFile(spathicon + "jiami.png");
			uctlContent2.Text = GetINI.Language_Load(iniLanguage, this.Name, "uctlContent2.Text");
			xmlHandle.comPropertyLabel(this.Name, uctlContent2);
			uctlContent3.Text = GetINI.Language_Load(iniLanguage, this.Name, "uctlContent3.Text");
			xmlHandle.comPropertyLabel(this.Name, uctlContent3);
			xmlHandle.comPropertyLabel(this.Name, lblFileName);
			xmlHandle.comPropertyTextBox(this.Name, txtPassword);
			pbClose.Top = 2;
			// Puts the close button's left edge 20 pixels in from the form's right edge.
			pbClose.Left = this.Width - 20;
			// Disposing the image loaded earlier releases it before the childClose variant
			// replaces it.
			pbClose.BackgroundImage?.Dispose();
			pbClose.BackgroundImage = Image.FromFile(this.spathicon + "childClose/close_01.png");
		}

		private void frmPasswordDlg_Load(object sender, EventArgs e)
		{
			this.Refresh();
			this.Text = GetINI.Language_Load(iniLanguage, this.Name, "this.Text");
			// Names over 18 characters are shortened to the leading part from
			// pubMethod.GetFirstString with limit 20, then "..", then the extension with its dot.
			// For example, a long ".pdf" name shows as that part followed by "...pdf", and the
			// tooltip keeps the full name.
			if (file_name.Length > 18)
			{
				string firstString = pubMethod.GetFirstString(file_name, 20);
				string extension = Path.GetExtension(file_name);
				string shortName = firstString + ".." + extension;
				toolTip1.SetToolTip(lblFileName, file_name);
				toolTip1.Active = true;
				lblFileName.Text = shortName;
			}
			else
			{
				lblFileName.Text = file_name;
			}
		}

		private void pbClose_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				pbClose.BackgroundImage?.Dispose();
				pbClose.BackgroundImage = Image.FromFile(this.spathicon + "childClose/close_03.png");
				// Cancel does not touch new_password.
				base.DialogResult = DialogResult.Cancel;
				this.Close();
			}
		}

		private void pbClose_MouseEnter(object sender, EventArgs e)
		{
			pbClose.BackgroundImage?.Dispose();
			pbClose.BackgroundImage = Image.FromFile(this.spathicon + "childClose/close_02.png");
		}

		private void pbClose_MouseLeave(object sender, EventArgs e)
		{
			pbClose.BackgroundImage?.Dispose();
			pbClose.BackgroundImage = Image.FromFile(this.spathicon + "childClose/close_01.png");
		}

		private void pbClose_MouseDown(object sender, MouseEventArgs e)
		{
			pbClose.BackgroundImage?.Dispose();
			pbClose.BackgroundImage = Image.FromFile(spathicon + "childClose/close_03.png");
		}

		private void lblConfirm_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				lblConfirm.BackColor = System.Drawing.ColorTranslator.FromHtml("#1e60cb");
				// The password is stored before DialogResult is set, so it is ready when the
				// dialog returns OK.
				new_password = txtPassword.Text;
				base.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		private void lblConfirm_MouseEnter(object sender, EventArgs e)
		{
			// Lighter color while hovered; MouseLeave restores the normal color.
			lblConfirm.BackColor = System.Drawing.ColorTranslator.FromHtml("#448afe");
		}

		private void lblConfirm_MouseLeave(object sender, EventArgs e)
		{
			lblConfirm.BackColor = System.Drawing.ColorTranslator.FromHtml("#2477fe");
		}

		private void lblOver_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Darker color flashes as the pressed state just before closing.
				lblOver.BackColor = ColorTranslator.FromHtml("#eb8f13");
				base.DialogResult = DialogResult.Cancel;
				this.Close();
			}
		}

		private void lblOver_MouseEnter(object sender, EventArgs e)
		{
			lblOver.BackColor = ColorTranslator.FromHtml("#ffb34e");
		}

		private void lblOver_MouseLeave(object sender, EventArgs e)
		{
			lblOver.BackColor = ColorTranslator.FromHtml("#fda127");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(PDFConvert.WinForm.frmPasswordDlg));
			this.pbClose = new System.Windows.Forms.PictureBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.lblFileName = new System.Windows.Forms.Label();
			this.lblCursorPosition = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.lblOver = new System.Windows.Forms.Label();
			this.lblConfirm = new System.Windows.Forms.Label();
			this.uctlContent3 = new PDFConvert.WinForm.Ucontrol.ucTransparentLabel();
			this.uctlContent2 = new PDFConvert.WinForm.Ucontrol.ucTransparentLabel();
			this.uctlContent1 = new System.Windows.Forms.Label();
			this.uctlTitle = new PDFConvert.WinForm.Ucontrol.ucTransparentLabel();
			((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
			this.SuspendLayout();
			// pbClose
			this.pbClose.BackColor = System.Drawing.Color.Transparent;
			this.pbClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pbClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pbClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pbClose.Location = new System.Drawing.Point(330, 2);
			this.pbClose.Name = "pbClose";
			this.pbClose.Size = new System.Drawing.Size(20, 30);
			this.pbClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pbClose.TabIndex = 106;
			this.pbClose.TabStop = false;
			this.pbClose.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbClose_MouseClick);
			this.pbClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbClose_MouseDown);
			this.pbClose.MouseEnter += new System.EventHandler(this.pbClose_MouseEnter);
			this.pbClose.MouseLeave += new System.EventHandler(this.pbClose_MouseLeave);
			// txtPassword
			this.txtPassword.Font = new System.Drawing.Font("Arial", 16F);
			this.txtPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(122)))), ((int)(((byte)(245)))));
			this.txtPassword.Location = new System.Drawing.Point(121, 149);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(196, 32);
			this.txtPassword.TabIndex = 109;
			// lblFileName
			this.lblFileName.AutoSize = true;
			this.lblFileName.BackColor = System.Drawing.Color.Transparent;
			this.lblFileName.Font = new System.Drawing.Font("Arial", 10F);
			this.lblFileName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(122)))), ((int)(((byte)(245)))));
			this.lblFileName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblFileName.Location = new System.Drawing.Point(121, 113);
			this.lblFileName.Name = "lblFileName";
			this.lblFileName.Size = new System.Drawing.Size(40, 16);
			this.lblFileName.TabIndex = 108;
			this.lblFileName.Text = "1.pdf";
			// lblCursorPosition
			this.lblCursorPosition.AutoSize = true;
			this.lblCursorPosition.BackColor = System.Drawing.Color.Transparent;
			this.lblCursorPosition.Location = new System.Drawing.Point(132, 36);
			this.lblCursorPosition.Name = "lblCursorPosition";
			this.lblCursorPosition.Size = new System.Drawing.Size(89, 12);
			this.lblCursorPosition.TabIndex = 119;
			this.lblCursorPosition.Text = "CursorPosition";
			this.lblCursorPosition.UseWaitCursor = true;
			this.lblCursorPosition.Visible = false;
			// lblOver
			this.lblOver.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(161)))), ((int)(((byte)(39)))));
			this.lblOver.Location = new System.Drawing.Point(200, 209);
			this.lblOver.Name = "lblOver";
			this.lblOver.Size = new System.Drawing.Size(119, 35);
			this.lblOver.TabIndex = 121;
			this.lblOver.Text = "Over";
			this.lblOver.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblOver.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblOver_MouseClick);
			this.lblOver.MouseEnter += new System.EventHandler(this.lblOver_MouseEnter);
			this.lblOver.MouseLeave += new System.EventHandler(this.lblOver_MouseLeave);
			// lblConfirm
			this.lblConfirm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.lblConfirm.Location = new System.Drawing.Point(41, 209);
			this.lblConfirm.Name = "lblConfirm";
			this.lblConfirm.Size = new System.Drawing.Size(119, 35);
			this.lblConfirm.TabIndex = 120;
			this.lblConfirm.Text = "Confirm";
			this.lblConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblConfirm.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblConfirm_MouseClick);
			this.lblConfirm.MouseEnter += new System.EventHandler(this.lblConfirm_MouseEnter);
			this.lblConfirm.MouseLeave += new System.EventHandler(this.lblConfirm_MouseLeave);
			// uctlContent3
			this.uctlContent3.AutoSize = true;
			this.uctlContent3.Location = new System.Drawing.Point(62, 149);
			this.uctlContent3.Name = "uctlContent3";
			this.uctlContent3.Size = new System.Drawing.Size(11, 12);
			this.uctlContent3.TabIndex = 124;
			this.uctlContent3.Text = "3";
			this.uctlContent3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// uctlContent2
			this.uctlContent2.AutoSize = true;
			this.uctlContent2.Location = new System.Drawing.Point(62, 113);
			this.uctlContent2.Name = "uctlContent2";
			this.uctlContent2.Size = new System.Drawing.Size(11, 12);
			this.uctlContent2.TabIndex = 124;
			this.uctlContent2.Text = "2";
			this.uctlContent2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// uctlContent1
			this.uctlContent1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.uctlContent1.Location = new System.Drawing.Point(111, 84);
			this.uctlContent1.Margin = new System.Windows.Forms.Padding(0);
			this.uctlContent1.Name = "uctlContent1";
			this.uctlContent1.Size = new System.Drawing.Size(100, 30);
			this.uctlContent1.TabIndex = 123;
			this.uctlContent1.Text = "1";
			this.uctlContent1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// uctlTitle
			this.uctlTitle.AutoSize = true;
			this.uctlTitle.Location = new System.Drawing.Point(55, 18);
			this.uctlTitle.Name = "uctlTitle";
			this.uctlTitle.Size = new System.Drawing.Size(77, 12);
			this.uctlTitle.TabIndex = 122;
			this.uctlTitle.Text = "window title";
			// frmPasswordDlg
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ClientSize = new System.Drawing.Size(360, 255);
			this.Controls.Add(this.uctlContent3);
			this.Controls.Add(this.uctlContent2);
			this.Controls.Add(this.uctlContent1);
			this.Controls.Add(this.uctlTitle);
			this.Controls.Add(this.lblOver);
			this.Controls.Add(this.lblConfirm);
			this.Controls.Add(this.lblCursorPosition);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.lblFileName);
			this.Controls.Add(this.pbClose);
			this.Icon = ((System.Drawing.Icon)(componentResourceManager.GetObject("$this.Icon")));
			this.Name = "frmPasswordDlg";
			this.Text = "PasswordDlg";
			this.Load += new System.EventHandler(this.frmPasswordDlg_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
