/*
 * Applies per-language layout and style settings from an XML resource file to WinForms controls.
 * The constructor picks one of four file names from the language code and loads that file once.
 * Each comPropertyX method calls xmlRead, which refills the shared dic_ver dictionary with nine
 * attributes of one component node under /resources/{form}. The method then parses those strings
 * into the control's font, color, location, size or padding. Values from one call are gone as soon
 * as the next read clears dic_ver, so each method must read before it applies anything. GetFont,
 * GetColor, GetPoint and GetWidthHeight instead read only the attributes they need through
 * xmlReadSub, and supply defaults for empty values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using PDFConvert.WinForm.Ucontrol;

namespace PDFConvert.WinForm
{
    /// <summary>
    /// 窗体XML文件操作
    /// </summary>
    public class xmlHandle
    {
        /// <summary>
        /// Parsed resource file, loaded once in the constructor and queried by every later read.
        /// </summary>
        private XmlDocument doc;
        private string xmlPath = string.Empty;
        /// <summary>
        /// Attribute values of the component read last by xmlRead, keyed by attribute name. After a
        /// read it holds all nine keys, with "" for any attribute or node that is absent.
        /// </summary>
        private Dictionary<string, string> dic_ver = new Dictionary<string, string>();
        
        /// <summary>
        /// Normalized language code; it chooses the fallback font family in GetFont().
        /// </summary>
        private string strLan = "zh-cn";

        /// <summary>
        /// spath is joined directly to the file name, so it must end with a directory separator:
        /// ("EN", "res\\") loads "res\\English.xml". Matching ignores case, and any other code
        /// falls back to zh-cn.
        /// </summary>
        public xmlHandle(string language, string spath)
        {
            // The raw value is stored first; every switch branch then overwrites it with the
            // normalized code.
            strLan = language;
            doc = new XmlDocument();
            switch (language.ToLower())
            {
                case "zh-cn":
                    strLan = "zh-cn";
                    xmlPath = spath + "ChineseSimplified.xml";
                    break;
                case "en":
                    strLan = "en";
                    xmlPath = spath + "English.xml";
                    break;
                case "ja":
                    strLan = "ja";
                    xmlPath = spath + "Japanese.xml";
                    break;
                case "zh-tw":
                    strLan = "zh-tw";
                    xmlPath = spath + "ChineseTraditional.xml";
                    break;
                default:
                    strLan = "zh-cn";
                    xmlPath = spath + "ChineseSimplified.xml";
                    break;
            }
            // XmlDocument.Load throws if the file is missing or is not well-formed XML, so
            // construction fails instead of leaving an empty document.
            doc.Load(xmlPath);
        }

        /// <summary>
        /// Form窗体属性获取
        /// </summary>
        /// <param name="formName">窗体名称</param>
        /// <param name="objForm">窗体对象</param>
        public void comPropertyForm(string formName, Form objForm)
        {
            // Only the size is applied. Both Size_Width and Size_Height must be integer strings;
            // an absent node gives "" and int.Parse throws.
            xmlRead(formName, objForm.Name);          
            objForm.Size = new Size(int.Parse(dic_ver["Size_Width"]), int.Parse(dic_ver["Size_Height"]));
       
        }

      
        /// <summary>
        /// Fallback family per language: SimSun for zh-cn, MingLiU for zh-tw, and Arial for ja and
        /// en. The FontFamily constructor throws if the family is not installed.
        /// </summary>
        public FontFamily GetFont()
        {
            if (strLan == "zh-cn")
                return new FontFamily("SimSun");
            else if (strLan == "zh-tw")
                return new FontFamily("MingLiU");
            else if (strLan == "ja")
                return new FontFamily("Arial");
            else if (strLan == "en")
                return new FontFamily("Arial");

            return new FontFamily("Arial");

        }

        /// <summary>
        /// 按钮控件属性获取
        /// </summary>
        /// <param name="formName">窗体名称</param>
        /// <param name="obj">按钮对象</param>
        public void comPropertyButton(string formName, Button obj)
        {
            // Must run before any lookup below, because every value is read from dic_ver.
            xmlRead(formName, obj.Name);
            FontFamily fontf;
            // An empty or uninstalled Font_Name makes FontFamily throw, and the catch swaps in the
            // language default. Only the family has a fallback; the size, color and location
            // values must be present and parseable.
            try
            {
                fontf = new FontFamily(dic_ver["Font_Name"]);
            }
            catch
            {
                fontf = GetFont();
            }
            
            // Bold only when Font_Bold is "true" in any case; any other value, including "", gives
            // Regular.
            obj.Font = new Font(fontf, float.Parse(dic_ver["Font_Size"]), dic_ver["Font_Bold"].ToLower() == "true" ? FontStyle.Bold : FontStyle.Regular);
            obj.ForeColor = ColorTranslator.FromHtml(dic_ver["ForeColor"]);
            // Both coordinates are required here. Unlike the other controls, a button has no path
            // that keeps its current location.
            obj.Location = new Point(int.Parse(dic_ver["Location_X"]), int.Parse(dic_ver["Location_Y"]));

            // A width of "auto" in any case lets the button size itself and ignores Size_Height.
            // Otherwise both dimensions are parsed.
            if (dic_ver["Size_Width"].ToLower() == "auto")
            {
                obj.AutoSize = true;
            }
            else
            {
                obj.AutoSize = false;
                obj.Size = new Size(int.Parse(dic_ver["Size_Width"]), int.Parse(dic_ver["Size_Height"]));
            }
            
        }
        /// <summary>
        /// 右侧6个Tab页锚点栏属性获取
        /// </summary>
        /// <param name="formName"></param>
        /// <param name="obj"></param>
        public void comPropertyucPicNavigationBar(string formName, ucPicNavigationBar[] obj)
        {
            // Reads the fixed node "oneNav" rather than a control name, so one setting styles
            // every bar in the array. An empty array still reads the node, but changes nothing.
            xmlRead(formName, "oneNav");
          
            FontFamily fontf;
            try
            {
                fontf = new FontFamily(dic_ver["Font_Name"]);
            }
            catch
            {
                fontf = GetFont();
            }
            FontStyle fontS = dic_ver["Font_Bold"].ToLower() == "true" ? FontStyle.Bold : FontStyle.Regular;
            
            // A separate Font object is built for each element, so no two bars share one instance.
            for (int i = 0; i < obj.Length; i++)
            {
                obj[i].menuFont = new Font(fontf, float.Parse(dic_ver["Font_Size"]), fontS);
            }

        }

        public void comPropertyTmenu(string formName, Label[] obj)
        {
            // Same pattern as the navigation bars, using the fixed node "twoNav" for every label
            // passed in.
            xmlRead(formName, "twoNav");

            FontFamily fontf;
            try
            {
                fontf = new FontFamily(dic_ver["Font_Name"]);
            }
            catch
            {
                fontf = GetFont();
            }
            FontStyle fontS = dic_ver["Font_Bold"].ToLower() == "true" ? FontStyle.Bold : FontStyle.Regular;

            for (int i = 0; i < obj.Length; i++)
            {
                obj[i].Font = new Font(fontf, float.Parse(dic_ver["Font_Size"]), fontS);
            }

        }

        /// <summary>
        /// 播放列表相关属性获取
        /// </summary>
        /// <param name="formName">窗体名称</param>
        /// <param name="obj">listview对象</param>
        public void comPropertyListView(string formName, ucListViewPlus obj)
        {
            // The node is looked up by the list view's Name. The same font is then applied to both
            // the control and its items.
            xmlRead(formName, obj.Name);
            FontFamily fontf;
            try
            {
                fontf = new FontFamily(dic_ver["Font_Name"]);
            }
            catch
            {
                fontf = GetFont();
            }
            FontStyle fontS = dic_ver["Font_Bold"].ToLower() == "true" ? FontStyle.Bold : FontStyle.Regular;
            obj.ForeColor = ColorTranslator.FromHtml(dic_ver["ForeColor"]);
            obj.Font = new Font(fontf, float.Parse(dic_ver["Font_Size"]), fontS);
            // ItemFont gets its own Font object with the same family, size and style as Font.
            obj.ItemFont = new Font(fontf, float.Parse(dic_ver["Font_Size"]), fontS);
        }

        /// <summary>
        /// RadioButton 控件属性获取
        /// </summary>
        /// <param name="formName">窗体名称</param>
        /// <param name="obj">Radibutton对象</param>
        public void comPropertyRadioButton(string formName, RadioButton obj)
        {
            xmlRead(formName, obj.Name);
            FontFamily fontf;
            try
            {
                fontf = new FontFamily(dic_ver["Font_Name"]);
            }
            catch
            {
                fontf = GetFont();
            }

            // Each coordinate is optional, and an empty one keeps the control's current value. For
            // a control at (5,7) with Location_X "10" and Location_Y "", the result is (10,7).
            if ((!string.IsNullOrEmpty(dic_ver["Location_X"])) && (!string.IsNullOrEmpty(dic_ver["Location_Y"])))
                obj.Location = new Point(int.Parse(dic_ver["Location_X"]), int.Parse(dic_ver["Location_Y"]));
            else if (!string.IsNullOrEmpty(dic_ver["Location_X"]))
                obj.Location = new Point(int.Parse(dic_ver["Location_X"]), obj.Location.Y);
            else if (!string.IsNullOrEmpty(dic_ver["Location_Y"]))
                obj.Location = new Point(obj.Location.X, int.Parse(dic_ver["Location_Y"]));
            else
                obj.Location = new Point(obj.Location.X, obj.Location.Y);

            // "auto" keeps the current size and leaves AutoSize untouched, unlike the button,
            // which sets AutoSize to true.
            if (dic_ver["Size_Width"].ToLower() == "auto")
                obj.Size = new Size(obj.Size.Width, obj.Size.Height);
            else
            {
                obj.AutoSize = false;
                obj.Size = new Size(int.Parse(dic_ver["Size_Width"]), int.Parse(dic_ver["Size_Height"]));
            }
            // After xmlRead the key is always present, so the emptiness test decides. Padding
            // holds up to four comma-separated integers in left, top, right, bottom order, and
            // missing ones stay 0: "4,2" gives (4,2,0,0).
            if ((dic_ver.ContainsKey("Padding")) && (!string.IsNullOrEmpty(dic_ver["Padding"])))
            {
                int[] arrPadding = new int[4];
                string[] strP = dic_ver["Padding"].Split(',');
                for (int i = 0; i < strP.Length; i++)
                    arrPadding[i] = int.Parse(strP[i]);

                obj.Padding = new Padding(arrPadding[0], arrPadding[1], arrPadding[2], arrPadding[3]);
            }


            // ForeColor is parsed as an HTML color string, such as "#333333" or a named color.
            obj.ForeColor = ColorTranslator.FromHtml(dic_ver["ForeColor"]);
            FontStyle fontS = dic_ver["Font_Bold"].ToLower() == "true" ? FontStyle.Bold : FontStyle.Regular;
            obj.Font = new Font(fontf, float.Parse(dic_ver["Font_Size"]), fontS);

        }

        /// <summary>
        /// textbox 控件属性获取
        /// </summary>
        /// <param name="formName">窗体名称</param>
        /// <param name="obj">TextBox对象</param>
        public void comPropertyTextBox(string formName, TextBox obj)
        {
            // Uses the same optional-coordinate and "auto" size rules as the radio button, with no
            // padding.
            xmlRead(formName, obj.Name);

            FontFamily fontf;
            try
            {
                fontf = new FontFamily(dic_ver["Font_Name"]);
            }
            catch
            {
                fontf = GetFont();
            }

            if ((!string.IsNullOrEmpty(dic_ver["Location_X"])) && (!string.IsNullOrEmpty(dic_ver["Location_Y"])))
                obj.Location = new Point(int.Parse(dic_ver["Location_X"]), int.Parse(dic_ver["Location_Y"]));
            else if (!string.IsNullOrEmpty(dic_ver["Location_X"]))
                obj.Location = new Point(int.Parse(dic_ver["Location_X"]), obj.Location.Y);
            else if (!string.IsNullOrEmpty(dic_ver["Location_Y"]))
                obj.Location = new Point(obj.Location.X, int.Parse(dic_ver["Location_Y"]));
            else
                obj.Location = new Point(obj.Location.X, obj.Location.Y);

            if (dic_ver["Size_Width"].ToLower() == "auto")
                obj.Size = new Size(obj.Size.Width, obj.Size.Height);
            else
            {
                obj.AutoSize = false;
                obj.Size = new Size(int.Parse(dic_ver["Size_Width"]), int.Parse(dic_ver["Size_Height"]));
            }
            // The font is set before the color here; the two settings do not depend on each other.
            FontStyle fontS = dic_ver["Font_Bold"].ToLower() == "true" ? FontStyle.Bold : FontStyle.Regular;
            obj.Font = new Font(fontf, float.Parse(dic_ver["Font_Size"]), fontS);
            obj.ForeColor = ColorTranslator.FromHtml(dic_ver["ForeColor"]);
        }

        /// <summary>
        /// 客服Q Q。label 控件属性获取
        /// </summary>
        /// <param name="formName">窗体名称</param>
        /// <param name="obj">Label控件对象</param>
        public void comPropertyCLabel(string formName, Label obj)
        {
            // Reads the fixed node "qqtelwebsite" whatever the label's name is. Only size and font
            // are set; location and color stay as they are.
            xmlRead(formName, "qqtelwebsite");
            FontFamily fontf;
            try
            {
                fontf = new FontFamily(dic_ver["Font_Name"]);
            }
            catch
            {
                fontf = GetFont();
            }

            if (dic_ver["Size_Width"].ToLower() == "auto")
                obj.AutoSize = true;
            else
            {
                obj.AutoSize = false;
                obj.Size = new Size(int.Parse(dic_ver["Size_Width"]), int.Parse(dic_ver["Size_Height"]));
            }
            FontStyle fontS = dic_ver["Font_Bold"].ToLower() == "true" ? FontStyle.Bold : FontStyle.Regular;
            obj.Font = new Font(fontf, float.Parse(dic_ver["Font_Size"]), fontS);

        }

        /// <summary>
        /// 客服右侧 信息。label 控件属性获取
        /// </summary>
        /// <param name="formName">窗体名称</param>
        /// <param name="obj">Label控件对象</param>
        public void comPropertyCLabelR(string formName, Label obj)
        {
            // Same as comPropertyCLabel, but reads the fixed node "qqtelright".
            xmlRead(formName, "qqtelright");
            FontFamily fontf;
            try
            {
                fontf = new FontFamily(dic_ver["Font_Name"]);
            }
            catch
            {
                fontf = GetFont();
            }

            if (dic_ver["Size_Width"].ToLower() == "auto")
                obj.AutoSize = true;
            else
            {
                obj.AutoSize = false;
                obj.Size = new Size(int.Parse(dic_ver["Size_Width"]), int.Parse(dic_ver["Size_Height"]));
            }
            FontStyle fontS = dic_ver["Font_Bold"].ToLower() == "true" ? FontStyle.Bold : FontStyle.Regular;
            obj.Font = new Font(fontf, float.Parse(dic_ver["Font_Size"]), fontS);
        }

        /// <summary>
        /// 客服 label 控件属性获取
        /// </summary>
        /// <param name="formName">窗体名称</param>
        /// <param name="obj">Label控件对象</param>
        public void comPropertyCLinkLabel(string formName, LinkLabel obj)
        {
            // Same as comPropertyCLabel for a LinkLabel, reading the fixed node "qqwebsitelink".
            xmlRead(formName, "qqwebsitelink");
            FontFamily fontf;
            try
            {
                fontf = new FontFamily(dic_ver["Font_Name"]);
            }
            catch
            {
                fontf = GetFont();
            }

            if (dic_ver["Size_Width"].ToLower() == "auto")
                obj.AutoSize = true;
            else
            {
                obj.AutoSize = false;
                obj.Size = new Size(int.Parse(dic_ver["Size_Width"]), int.Parse(dic_ver["Size_Height"]));
            }
            FontStyle fontS = dic_ver["Font_Bold"].ToLower() == "true" ? FontStyle.Bold : FontStyle.Regular;
            obj.Font = new Font(fontf, float.Parse(dic_ver["Font_Size"]), fontS);
        }

        /// <summary>
        /// 右键菜单属性获取
        /// </summary>
        /// <param name="formName">窗体名称</param>
        /// <param name="obj">菜单对象</param>
        public void comPropertyMenuStrip(string formName, ContextMenuStrip obj)
        {
            // Reads the fixed node "ContextMenuStrip". The font goes to the strip and to each
            // entry in its Items collection.
            xmlRead(formName, "ContextMenuStrip");
            FontFamily fontf;
            try
            {
                fontf = new FontFamily(dic_ver["Font_Name"]);
            }
            catch
            {
                fontf = GetFont();
            }
            FontStyle fontS = dic_ver["Font_Bold"].ToLower() == "true" ? FontStyle.Bold : FontStyle.Regular;
            obj.Font = new Font(fontf, float.Parse(dic_ver["Font_Size"]), fontS);

            // Only entries directly in Items are visited; items inside submenus keep their own
            // fonts.
            foreach (ToolStripItem item in obj.Items)
            {
                item.Font = new Font(fontf, float.Parse(dic_ver["Font_Size"]), fontS);
            }      
        }

        /// <summary>
        /// 自定义UCTextBoxListView控件属性获取
        /// </summary>
        /// <param name="formName">窗体名称</param>
        /// <param name="obj">自定义控件对象</param>
        public void comPropertyUcTextBoxListView(string formName, ucTextBoxListView obj)
        {
            // Applies font, color, location, size and padding together, with the node looked up by
            // the control's Name.
            xmlRead(formName, obj.Name);
            FontFamily fontf;
            try
            {
                fontf = new FontFamily(dic_ver["Font_Name"]);
            }
            catch
            {
                fontf = GetFont();
            }
            FontStyle fontS = dic_ver["Font_Bold"].ToLower() == "true" ? FontStyle.Bold : FontStyle.Regular;
            obj.Font = new Font(fontf, float.Parse(dic_ver["Font_Size"]), fontS);
            obj.ForeColor = ColorTranslator.FromHtml(dic_ver["ForeColor"]);

            //位置
            if ((!string.IsNullOrEmpty(dic_ver["Location_X"])) && (!string.IsNullOrEmpty(dic_ver["Location_Y"])))
                obj.Location = new Point(int.Parse(dic_ver["Location_X"]), int.Parse(dic_ver["Location_Y"]));
            else
            {
                // The two independent checks give the same result as the else-if chain used
                // elsewhere: at most one coordinate is non-empty here.
                if (!string.IsNullOrEmpty(dic_ver["Location_X"]))
                    obj.Location = new Point(int.Parse(dic_ver["Location_X"]), obj.Location.Y);

                if (!string.IsNullOrEmpty(dic_ver["Location_Y"]))
                    obj.Location = new Point(obj.Location.X, int.Parse(dic_ver["Location_Y"]));
            }

            // Here "auto" switches AutoSize on, as the button method does.
            if (dic_ver["Size_Width"].ToLower() == "auto")
                obj.AutoSize = true;
            else
            {
                obj.AutoSize = false;
                obj.Size = new Size(int.Parse(dic_ver["Size_Width"]), int.Parse(dic_ver["Size_Height"]));
            }
            // Same padding format as the radio button: "0,5" gives left 0, top 5, right 0, bottom
            // 0.
            if ((dic_ver.ContainsKey("Padding")) && (!string.IsNullOrEmpty(dic_ver["Padding"])))
            {
                int[] arrPadding = new int[4];
                string[] strP = dic_ver["Padding"].Split(',');
                for (int i = 0; i < strP.Length; i++)
                    arrPadding[i] = int.Parse(strP[i]);

                obj.Padding = new Padding(arrPadding[0], arrPadding[1], arrPadding[2], arrPadding[3]);
            }
        }

        /// <summary>
        /// panel面板属性获取
        /// </summary>
        /// <param name="formName">窗体名称</param>
        /// <param name="obj">panel对象</param>
        public void comPropertyPanel(string formName, Panel obj)
        {
            // Only size and location are applied; the panel's font and color are not read.
            xmlRead(formName, obj.Name);
            if (dic_ver["Size_Width"].ToLower() == "auto")
                obj.Size = new Size(obj.Size.Width, obj.Size.Height);
            else
            {
                obj.AutoSize = false;
                obj.Size = new Size(int.Parse(dic_ver["Size_Width"]), int.Parse(dic_ver["Size_Height"]));
            }

            if ((!string.IsNullOrEmpty(dic_ver["Location_X"])) && (!string.IsNullOrEmpty(dic_ver["Location_Y"])))
                obj.Location = new Point(int.Parse(dic_ver["Location_X"]), int.Parse(dic_ver["Location_Y"]));
            else if (!string.IsNullOrEmpty(dic_ver["Location_X"]))
                obj.Location = new Point(int.Parse(dic_ver["Location_X"]), obj.Location.Y);
            else if (!string.IsNullOrEmpty(dic_ver["Location_Y"]))
                obj.Location = new Point(obj.Location.X, int.Parse(dic_ver["Location_Y"]));
            else
                obj.Location = new Point(obj.Location.X, obj.Location.Y);
        }

        /// <summary>
        /// Builds a Font without touching dic_ver. A Font_Size that cannot be parsed fails again
        /// inside the catch, and that exception reaches the caller.
        /// </summary>
        public Font GetFont(string formname, string controlname)
        {
            string[] strvalue = xmlReadSub(formname, controlname, new string[] { "Font_Name", "Font_Size", "Font_Bold" });
            try
            {
                // An empty Font_Size defaults to 12, and an empty Font_Bold gives Regular. If
                // building the font fails (FontFamily throws on an empty or uninstalled name), the
                // catch retries with the language default family and the same size and style.
                return new Font(new FontFamily(strvalue[0]), float.Parse(string.IsNullOrEmpty(strvalue[1]) ? "12" : strvalue[1]), strvalue[2].ToLower() == "true" ? FontStyle.Bold : FontStyle.Regular);
            }
            catch
            {
                return new Font(GetFont(), float.Parse(string.IsNullOrEmpty(strvalue[1]) ? "12" : strvalue[1]), strvalue[2].ToLower() == "true" ? FontStyle.Bold : FontStyle.Regular);
            }
           
        }
        /// <summary>
        /// An empty or absent ForeColor defaults to "#333333".
        /// </summary>
        public Color GetColor(string formname, string controlname)
        {
            string[] strvalue = xmlReadSub(formname, controlname, new string[] { "ForeColor" });
            return ColorTranslator.FromHtml(string.IsNullOrEmpty(strvalue[0]) ? "#333333" : strvalue[0]);
        }
        /// <summary>
        /// Returns (0,0) unless both coordinates are present; a single value is ignored.
        /// float.Parse accepts fractional values such as "12.5".
        /// </summary>
        public PointF GetPoint(string formname, string controlname)
        {
            string[] strvalue = xmlReadSub(formname, controlname, new string[] { "Location_X", "Location_Y" });
            return (!string.IsNullOrEmpty(strvalue[0])) && (!string.IsNullOrEmpty(strvalue[1])) ? new PointF(float.Parse(strvalue[0]), float.Parse(strvalue[1])) : new PointF(0f, 0f);

        }
        /// <summary>
        /// Each dimension defaults to 0 on its own when empty. A value of "auto" is not recognized
        /// here, and int.Parse throws on it.
        /// </summary>
        public void GetWidthHeight(string formname, string controlname, out int intW, out int intH)
        {
            string[] strvalue = xmlReadSub(formname, controlname, new string[] { "Size_Width", "Size_Height" });

            intW = 0;
            intH = 0;

            if (!string.IsNullOrEmpty(strvalue[0]))
                intW = int.Parse(strvalue[0]);
            if (!string.IsNullOrEmpty(strvalue[1]))
                intH = int.Parse(strvalue[1]);
        }
        /// <summary>
        /// Label 控件属性获取
        /// </summary>
        /// <param name="formName">窗体名称</param>
        /// <param name="obj">Label控件对象</param>
        public void comPropertyLabel(string formName, Label obj)
        {
            // Same rules as the radio button, except that the padding test checks only for
            // emptiness; the key always exists after xmlRead.
            xmlRead(formName, obj.Name);
            FontFamily fontf;
            try
            {
                fontf = new FontFamily(dic_ver["Font_Name"]);
            }
            catch
            {
                fontf = GetFont();
            }
            FontStyle fontS = dic_ver["Font_Bold"].ToLower() == "true" ? FontStyle.Bold : FontStyle.Regular;
            obj.Font = new Font(fontf, float.Parse(dic_ver["Font_Size"]), fontS);
            obj.ForeColor = ColorTranslator.FromHtml(dic_ver["ForeColor"]);

            if ((!string.IsNullOrEmpty(dic_ver["Location_X"])) && (!string.IsNullOrEmpty(dic_ver["Location_Y"])))
                obj.Location = new Point(int.Parse(dic_ver["Location_X"]), int.Parse(dic_ver["Location_Y"]));
            else if (!string.IsNullOrEmpty(dic_ver["Location_X"]))
                obj.Location = new Point(int.Parse(dic_ver["Location_X"]), obj.Location.Y);
            else if (!string.IsNullOrEmpty(dic_ver["Location_Y"]))
                obj.Location = new Point(obj.Location.X, int.Parse(dic_ver["Location_Y"]));
            else
                obj.Location = new Point(obj.Location.X, obj.Location.Y);

            if (dic_ver["Size_Width"].ToLower() == "auto")
                obj.Size = new Size(obj.Size.Width, obj.Size.Height);
            else
            {
                obj.AutoSize = false;
                obj.Size = new Size(int.Parse(dic_ver["Size_Width"]), int.Parse(dic_ver["Size_Height"]));
            }

            // "1,2,3,4" sets left 1, top 2, right 3, bottom 4.
            if (!string.IsNullOrEmpty(dic_ver["Padding"]))
            {
                int[] arrPadding = new int[4];
                string[] strP = dic_ver["Padding"].Split(',');
                for (int i = 0; i < strP.Length; i++)
                    arrPadding[i] = int.Parse(strP[i]);

                obj.Padding = new Padding(arrPadding[0], arrPadding[1], arrPadding[2], arrPadding[3]);
            }
        }

        /// <summary>
        /// picturebox 控件属性获取
        /// </summary>
        /// <param name="formName">窗体名称</param>
        /// <param name="obj">picturebox控件对象</param>
        public void comPropertyPictureBox(string formName, PictureBox obj)
        {
            // Only location and size are applied; the optional-coordinate and "auto" rules match
            // the radio button.
            xmlRead(formName, obj.Name);
            if ((!string.IsNullOrEmpty(dic_ver["Location_X"])) && (!string.IsNullOrEmpty(dic_ver["Location_Y"])))
                obj.Location = new Point(int.Parse(dic_ver["Location_X"]), int.Parse(dic_ver["Location_Y"]));
            else if (!string.IsNullOrEmpty(dic_ver["Location_X"]))
                obj.Location = new Point(int.Parse(dic_ver["Location_X"]), obj.Location.Y);
            else if (!string.IsNullOrEmpty(dic_ver["Location_Y"]))
                obj.Location = new Point(obj.Location.X, int.Parse(dic_ver["Location_Y"]));
            else
                obj.Location = new Point(obj.Location.X, obj.Location.Y);

            if (dic_ver["Size_Width"].ToLower() == "auto")
                obj.Size = new Size(obj.Size.Width, obj.Size.Height);
            else
            {
                obj.AutoSize = false;
                obj.Size = new Size(int.Parse(dic_ver["Size_Width"]), int.Parse(dic_ver["Size_Height"]));
            }
        }

        /// <summary>
        /// 读取xml文件属性值
        /// </summary>
        /// <param name="positionName">模块XMl节点名称</param>
        /// <param name="componentName">组件XML节点名称</param>
        private void xmlRead(string positionName, string componentName)
        {
            // Clearing is required: Dictionary.Add throws on a key that already exists, so a
            // second read would fail without it.
            dic_ver.Clear();
            // The order of these names fixes the indexes used just below; both lists must change
            // together.
            string[] values = xmlReadSub(positionName, componentName, new string[] { "Location_X", "Location_Y", "Size_Width", "Size_Height", "Font_Name", "Font_Size", "Font_Bold", "ForeColor", "Padding" });
            dic_ver.Add("Location_X", values[0]);//x
            dic_ver.Add("Location_Y", values[1]);//y
            dic_ver.Add("Size_Width", values[2]);//w
            dic_ver.Add("Size_Height", values[3]);//H
            dic_ver.Add("Font_Name", values[4]);
            dic_ver.Add("Font_Size", values[5]);
            dic_ver.Add("Font_Bold", values[6]);
            dic_ver.Add("ForeColor", values[7]);
            dic_ver.Add("Padding", values[8]);
        }
        /// <summary>
        /// Finds the first component node with a matching name under /resources/{positionName}. It
        /// returns the attributes' values in the order of nodeName, with "" for each one that is
        /// absent. When no node matches, nine empty strings come back whatever nodeName holds;
        /// callers here ask for at most nine.
        /// </summary>
        private string[] xmlReadSub(string positionName, string componentName, string[] nodeName)
        {
            // SelectSingleNode returns the first match, or null when nothing matches.
            XmlNode xn = doc.SelectSingleNode("/resources/" + positionName + "/component[@name= '" + componentName + "']");
            if (xn != null)
            {
                string[] values = new string[nodeName.Length];
                for (int i = 0; i < nodeName.Length; i++)
                {
                    try
                    {
                        // An absent attribute makes the indexer return null, so .Value throws; the
                        // catch turns that into "".
                        values[i] = xn.Attributes[nodeName[i]].Value;
                    }
                    catch
                    {
                        values[i] = "";
                    }
                }
                return values;
            }
            else
                return new string[] { "", "", "", "", "", "", "", "", "" };
        }
    }
}
