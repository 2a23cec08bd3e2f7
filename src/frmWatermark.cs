/*
 * A modal dialog that lets the user choose a text watermark or an image watermark. radioSelect
 * tracks the choice, and radio clicks, key presses and mouse clicks on either box keep it in step
 * with the two radio buttons. Localized text comes from GetINI and xmlHandle for the language
 * captured from Program.iniLanguage. Confirm checks the text, copies the mode, text and image path
 * into Fconstant.g_WaterSettings and closes with OK. The close button, or Escape in the text box,
 * closes with Cancel and an empty Tag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PDFConvert.bllBase;
using PDFConvert.bllConvert;
using PDFConvert.WinForm.Ucontrol;
using PDFConvert.bllSkinForm;


namespace PDFConvert.WinForm
{
  public class frmWatermark : SkinChild
  {

    /// <summary>
    /// 1 selects the text watermark and 2 the image watermark; the value is copied to int_mode on
    /// confirm.
    /// </summary>
    private int radioSelect;
    string iniLanguage = Program.iniLanguage;
    /// <summary>
    /// Per-language resource folder under the startup path, passed to xmlHandle.
    /// </summary>
    private string spath01 = string.Empty;
    public frmWatermark()
    {
      InitializeComponent();
      pagthicon = System.Windows.Forms.Application.StartupPath + "/images/";
      // rtbTemp sits past the form's right edge, so the radio handlers can move focus onto it
      // without any visible box gaining focus.
      rtbTemp.Left = (base.Width + 10);
      rtbTemp.Top = 0;
      string msg = GetINI.Language_Load(iniLanguage, base.Name, "MSG_02");
      this.tbPageSelect1.WaterText = msg;
      msg = GetINI.Language_Load(iniLanguage, base.Name, "MSG_03");
      this.tbPageSelect2.WaterText = msg;
      tbPageSelect1.MaxLength = 20;
      radioSelect = 1;
      spath01 = Application.StartupPath + "\\" + iniLanguage + "\\";
      xmlHandle glc = new xmlHandle(iniLanguage, spath01);
      glc.comPropertyForm(this.Name, this);
      glc.comPropertyLabel(this.Name, lblConfirm);

      this.Text = GetINI.Language_Load(iniLanguage, base.Name, "this.Text");
      uctlTitle.Text = Program.mainTitle;
      glc.comPropertyLabel(this.Name, uctlTitle);
      glc.comPropertyUcTextBoxListView(base.Name, tbPageSelect1);
      glc.comPropertyUcTextBoxListView(base.Name, tbPageSelect2);

      glc.comPropertyRadioButton(base.Name, uctlContent1);
      glc.comPropertyRadioButton(base.Name, uctlContent2);

      pbClose.Top = 2;
      pbClose.Left = this.Width - 20;
      // The resting close image is the background; the hover and press handlers swap the
      // foreground Image drawn over it.
      pbClose.BackgroundImage = Image.FromFile(pagthicon + "childClose/close_01.png");

      this.uctlContent1.Checked = true;
    }
    #region 皮肤按钮
    /// <summary>
    /// Image folder with a trailing slash, so icon names can be appended directly.
    /// </summary>
    string pagthicon = string.Empty;
    private void pbClose_MouseEnter(object sender, EventArgs e)
    {
      // The previous image is disposed before the next one loads, since Image.FromFile keeps the
      // file open until disposal.
      this.pbClose.Image?.Dispose();
      this.pbClose.Image = Image.FromFile(pagthicon + "childClose/close_02.png");
    }
    private void pbClose_MouseLeave(object sender, EventArgs e)
    {
      this.pbClose.Image?.Dispose();
      this.pbClose.Image = Image.FromFile(pagthicon + "childClose/close_01.png");
    }
    private void pbClose_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      this.pbClose.Image?.Dispose();
      this.pbClose.Image = Image.FromFile(pagthicon + "childClose/close_03.png");
    }
    private void pbClose_MouseClick(object sender, EventArgs e)
    {
      // An empty Tag together with Cancel marks a dismissed dialog; allKeyPress does the same for
      // Escape.
      base.Tag = "";
      base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      base.Close();
    }
    #endregion
    #region 选择依据 按钮事件
    private void uctlContent1_Click(object sender, EventArgs e)
    {
      // Choosing text clears the text box, while choosing image leaves any chosen path in place.
      radioSelect = 1;
      tbPageSelect1.Text = "";
      rtbTemp.Focus();
      this.uctlContent1.Checked = true;
      this.uctlContent2.Checked = false;
    }
    private void uctlContent2_Click(object sender, EventArgs e)
    {
      radioSelect = 2;
      rtbTemp.Focus();
      this.uctlContent1.Checked = false;
      this.uctlContent2.Checked = true;
    }
    #endregion
    #region 窗体 TextBox <TAB> 相关事件
    public int pageCount = 0;

    private void frmWatermark_Load(object sender, EventArgs e)
    {
      this.Refresh();
      this.Text = GetINI.Language_Load(iniLanguage, base.Name, "this.Text");
      string msg = GetINI.Language_Load(iniLanguage, base.Name, "MSG_02");
      toolTip1.SetToolTip(tbPageSelect1, msg);
      msg = GetINI.Language_Load(iniLanguage, base.Name, "MSG_03");
      toolTip1.SetToolTip(tbPageSelect2, msg);
      this.tbPageSelect1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.tbPageSelect2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      lblConfirm.Text = GetINI.Language_Load(iniLanguage, base.Name, "lblConfirm.Text");

      uctlContent1.Text = GetINI.Language_Load(iniLanguage, base.Name, "MSG_05");
      uctlContent2.Text = GetINI.Language_Load(iniLanguage, base.Name, "MSG_06");
    }
    private void tbPageSelect1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      // Typing in the text box switches to text mode and also lets Escape close the dialog. The
      // image box's key handler only switches the mode.
      if (radioSelect != 1)
      {
        radioSelect = 1;
        this.uctlContent1.Checked = true;
        this.uctlContent2.Checked = false;
      }
      allKeyPress(e);
    }
    private void tbPageSelect1_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      if (e.Button == System.Windows.Forms.MouseButtons.Left)
      {
        radioSelect = 1;
        this.uctlContent1.Checked = true;
        this.uctlContent2.Checked = false;
      }
    }
    private void tbPageSelect2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (radioSelect != 2)
      {
        radioSelect = 2;
        this.uctlContent1.Checked = false;
        this.uctlContent2.Checked = true;
      }
    }
    private void tbPageSelect2_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      if (e.Button == System.Windows.Forms.MouseButtons.Left)
      {
        // The image box is read-only, so a path enters only through this dialog. Cancelling keeps
        // the old path, but the mode still switches to image.
        odlgImg.Filter = "Picture(*.jpg,*.jpeg,*.gif,*.bmp,*.png,*.tif,*.tiff)|*.jpg;*.jpeg;*.gif;*.bmp;*.png;*.tif;*.tiff";
        if (odlgImg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
          this.tbPageSelect2.Text = odlgImg.FileName;

        radioSelect = 2;
        this.uctlContent1.Checked = false;
        this.uctlContent2.Checked = true;
      }
    }
    #endregion
    private void allKeyPress(KeyEventArgs e)
    {
      if (e.KeyValue == (int)Keys.Escape)
      {
        base.Tag = "";
        base.DialogResult = DialogResult.Cancel;
        base.Close();
      }
    }
    private void tbPageSelect1_Validated(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// True only for one or more ASCII letters or digits. "AB12" passes, while CJK text,
    /// punctuation or an empty string fail.
    /// </summary>
    private bool IsLettersOrDigits(string str)
    {
      var reg = @"^[A-Za-z0-9]+$";
      System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(reg);
      return re.IsMatch(str);
    }
    private void lblConfirm_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      if (e.Button == System.Windows.Forms.MouseButtons.Left)
      {
        // The darker shade marks the press; MouseEnter and MouseLeave switch between the hover and
        // resting blues.
        lblConfirm.BackColor = System.Drawing.ColorTranslator.FromHtml("#1e60cb");
        #region 文字校验
        // An empty text box skips the check. Half-width and full-width spaces are removed only for
        // the check, so "AB 12" passes, yet textStamp stores the trimmed text with its inner
        // space.
        if (tbPageSelect1.Text.Trim() != "")
        {
          var dt = tbPageSelect1.Text.Trim();
          dt = dt.Replace(" ", "");   //去掉空格
          dt = dt.Replace("　", "");   //去掉全角空格
          if (IsLettersOrDigits(dt) == false)
          {
            var MsgTitle = GetINI.Language_Load(iniLanguage, base.Name, "MSG_01");
            MessageBox.Show(GetINI.Language_Load(iniLanguage, base.Name, "MSG_04"), MsgTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            this.tbPageSelect1.Text = "";
            this.tbPageSelect1.Focus();
            return;
          }
        }
        #endregion
        // Both the text and the image path are stored whatever the mode, alongside int_mode.
        Fconstant.g_WaterSettings.int_mode = radioSelect;
        Fconstant.g_WaterSettings.textStamp = this.tbPageSelect1.Text.Trim();
        Fconstant.g_WaterSettings.imageStamp = this.tbPageSelect2.Text.Trim();
        base.DialogResult = DialogResult.OK;
        base.Close();
      }
    }

    private void lblConfirm_MouseEnter(object sender, EventArgs e)
    {
      lblConfirm.BackColor = System.Drawing.ColorTranslator.FromHtml("#448afe");
    }

    private void lblConfirm_MouseLeave(object sender, EventArgs e)
    {
      lblConfirm.BackColor = System.Drawing.ColorTranslator.FromHtml("#2477fe");
    }

    /// <summary>
    /// Disposes the designer components, such as the timer and tooltip, then the base form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows 窗体设计器生成的代码

    /// <summary>
    /// 设计器支持所需的方法 - 不要
    /// 使用代码编辑器修改此方法的内容。
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWatermark));
      this.uctlContent1 = new System.Windows.Forms.RadioButton();
      this.uctlContent2 = new System.Windows.Forms.RadioButton();
      this.lblConfirm = new System.Windows.Forms.Label();
      this.rtbTemp = new System.Windows.Forms.RichTextBox();
      this.tbPageSelect1 = new PDFConvert.WinForm.Ucontrol.ucTextBoxListView();
      this.tbPageSelect2 = new PDFConvert.WinForm.Ucontrol.ucTextBoxListView();
      this.lblCursorPosition = new System.Windows.Forms.Label();
      this.timer1 = new System.Windows.Forms.Timer(this.components);
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.odlgImg = new System.Windows.Forms.OpenFileDialog();
      this.uctlTitle = new System.Windows.Forms.Label();
      this.pbClose = new System.Windows.Forms.PictureBox();
      this.SuspendLayout();
      // 
      // uctlContent1
      // 
      this.uctlContent1.AutoSize = true;
      this.uctlContent1.Location = new System.Drawing.Point(55, 60);
      this.uctlContent1.Name = "uctlContent1";
      this.uctlContent1.Size = new System.Drawing.Size(29, 16);
      this.uctlContent1.TabIndex = 121;
      this.uctlContent1.Text = "1";
      this.uctlContent1.Click += new System.EventHandler(this.uctlContent1_Click);
      // 
      // uctlContent2
      // 
      this.uctlContent2.AutoSize = true;
      this.uctlContent2.Location = new System.Drawing.Point(55, 144);
      this.uctlContent2.Name = "uctlContent2";
      this.uctlContent2.Size = new System.Drawing.Size(29, 16);
      this.uctlContent2.TabIndex = 120;
      this.uctlContent2.Text = "2";
      this.uctlContent2.Click += new System.EventHandler(this.uctlContent2_Click);
      // 
      // lblConfirm
      // 
      this.lblConfirm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
      this.lblConfirm.Location = new System.Drawing.Point(127, 249);
      this.lblConfirm.Name = "lblConfirm";
      this.lblConfirm.Size = new System.Drawing.Size(119, 35);
      this.lblConfirm.TabIndex = 118;
      this.lblConfirm.Text = "Confirm";
      this.lblConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.lblConfirm.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblConfirm_MouseClick);
      this.lblConfirm.MouseEnter += new System.EventHandler(this.lblConfirm_MouseEnter);
      this.lblConfirm.MouseLeave += new System.EventHandler(this.lblConfirm_MouseLeave);
      // 
      // rtbTemp
      // 
      this.rtbTemp.Location = new System.Drawing.Point(26, 193);
      this.rtbTemp.Name = "rtbTemp";
      this.rtbTemp.Size = new System.Drawing.Size(317, 43);
      this.rtbTemp.TabIndex = 0;
      this.rtbTemp.Text = "tbPageSelect1";
      // 
      // tbPageSelect1
      // 
      this.tbPageSelect1.WaterText = "cs";
      this.tbPageSelect1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
      this.tbPageSelect1.Location = new System.Drawing.Point(26, 81);
      this.tbPageSelect1.MaxLength = 20;
      this.tbPageSelect1.Name = "tbPageSelect1";
      this.tbPageSelect1.Size = new System.Drawing.Size(320, 23);
      this.tbPageSelect1.TabIndex = 0;
      this.tbPageSelect1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tbPageSelect1_MouseClick);
      this.tbPageSelect1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbPageSelect1_KeyDown);
      this.tbPageSelect1.Validated += new System.EventHandler(this.tbPageSelect1_Validated);
      // 
      // tbPageSelect2
      // 
      this.tbPageSelect2.WaterText = "cs";
      this.tbPageSelect2.Cursor = System.Windows.Forms.Cursors.Hand;
      this.tbPageSelect2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
      this.tbPageSelect2.Location = new System.Drawing.Point(26, 164);
      this.tbPageSelect2.Name = "tbPageSelect2";
      this.tbPageSelect2.ReadOnly = true;
      this.tbPageSelect2.Size = new System.Drawing.Size(320, 23);
      this.tbPageSelect2.TabIndex = 1;
      this.tbPageSelect2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tbPageSelect2_MouseClick);
      this.tbPageSelect2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbPageSelect2_KeyDown);
      // 
      // lblCursorPosition
      // 
      this.lblCursorPosition.AutoSize = true;
      this.lblCursorPosition.BackColor = System.Drawing.Color.Transparent;
      this.lblCursorPosition.Location = new System.Drawing.Point(245, 47);
      this.lblCursorPosition.Name = "lblCursorPosition";
      this.lblCursorPosition.Size = new System.Drawing.Size(89, 12);
      this.lblCursorPosition.TabIndex = 117;
      this.lblCursorPosition.Text = "CursorPosition";
      this.lblCursorPosition.UseWaitCursor = true;
      this.lblCursorPosition.Visible = false;
      // 
      // odlgImg
      // 
      this.odlgImg.FileName = "openFileDialog1";
      // 
      // uctlTitle
      // 
      this.uctlTitle.AutoSize = true;
      this.uctlTitle.BackColor = System.Drawing.Color.Transparent;
      this.uctlTitle.Location = new System.Drawing.Point(34, 13);
      this.uctlTitle.Name = "uctlTitle";
      this.uctlTitle.Size = new System.Drawing.Size(77, 12);
      this.uctlTitle.TabIndex = 132;
      this.uctlTitle.Text = "window title";
      // 
      // pbClose
      // 
      this.pbClose.BackColor = System.Drawing.Color.Transparent;
      this.pbClose.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pbClose.Location = new System.Drawing.Point(331, 4);
      this.pbClose.Margin = new System.Windows.Forms.Padding(0);
      this.pbClose.Name = "pbClose";
      this.pbClose.Size = new System.Drawing.Size(20, 30);
      this.pbClose.TabIndex = 131;
      this.pbClose.TabStop = false;
      this.pbClose.Click += new System.EventHandler(this.pbClose_MouseClick);
      this.pbClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbClose_MouseDown);
      this.pbClose.MouseEnter += new System.EventHandler(this.pbClose_MouseEnter);
      this.pbClose.MouseLeave += new System.EventHandler(this.pbClose_MouseLeave);
      // 
      // frmWatermark
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.ClientSize = new System.Drawing.Size(359, 293);
      this.Controls.Add(this.uctlTitle);
      this.Controls.Add(this.pbClose);
      this.Controls.Add(this.uctlContent1);
      this.Controls.Add(this.uctlContent2);
      this.Controls.Add(this.lblConfirm);
      this.Controls.Add(this.rtbTemp);
      this.Controls.Add(this.tbPageSelect1);
      this.Controls.Add(this.tbPageSelect2);
      this.Controls.Add(this.lblCursorPosition);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "frmWatermark";
      this.Load += new System.EventHandler(this.frmWatermark_Load);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.ComponentModel.IContainer components;
    private RadioButton uctlContent1;
    private RadioButton uctlContent2;
    private Label lblConfirm;
    private Label lblCursorPosition;
    private ucTextBoxListView tbPageSelect1;
    private ucTextBoxListView tbPageSelect2;
    private Timer timer1;
    private RichTextBox rtbTemp;
    private ToolTip toolTip1;
    private OpenFileDialog odlgImg;
    private Label uctlTitle;
    private PictureBox pbClose;

  }
}
