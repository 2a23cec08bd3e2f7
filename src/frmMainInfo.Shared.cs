/*
 * Holds state shared by the frmMainInfo partial class: language and image-folder values read once,
 * a parameterless delegate type, and a structure laid out for native data exchange.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PDFConvert.bllBase;
using PDFConvert.WinForm.Ucontrol;
using System;
using System.Drawing.Drawing2D;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PDFConvert.WinForm
{
    public partial class frmMainInfo : PDFConvert.bllSkinForm.SkinWin7
    {
        /// <summary>
        /// The static initializer copies Program.iniLanguage once, when the type is first used;
        /// later changes to it are not seen here.
        /// </summary>
        private static string iniLanguage = PDFConvert.WinForm.Program.iniLanguage;
        private static string spathicon = Application.StartupPath + @"/images/";
        private delegate void BeginInvokeDelegate();

        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;

            /// <summary>
            /// Marshalled as an ANSI string pointer, so the text is converted to the system code
            /// page.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }
    }
}
