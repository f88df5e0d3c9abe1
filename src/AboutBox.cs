/*
 * Builds a fixed-size modal dialog that shows the application icon and a product-and-version line
 * read from the executing assembly's metadata. The constructor first creates the designer controls
 * and then fills them in Init. Each property reads the assembly's attributes again on every get;
 * none of them caches a value.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using RALVIRIX.ME1.Properties;

namespace RALVIRIX.ME1.src
{
    /// <summary>
    /// バージョン情報
    /// </summary>
    partial class AboutBox : Form
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AboutBox()
        {
            // Must run before Init, because Init writes into picME1 and lblVersionInfo, which
            // InitializeComponent creates.
            InitializeComponent();
            this.Init();

            return;
        }

        /// <summary>
        /// 初期化部分
        /// 
        /// 参考：
        /// ◇アセンブリプロパティへのアクセス 
        /// https://msdn.microsoft.com/ja-jp/library/system.reflection.assembly.getcustomattributes(v=vs.110).aspx
        /// </summary>
        private void Init()
        {
            // The ME1 resource is an icon, so it is converted to a bitmap before it can serve as
            // the picture box's background image.
            this.picME1.BackgroundImage = Resources.ME1.ToBitmap();
            this.lblVersionInfo.Text = this.AssemblyProduct + "  version " + this.AssemblyVersion;

            return;
        }

        #region アセンブリ属性
        /// <summary>
        /// アプリタイトル取得(取得は1回目)
        /// </summary>
        public string AssemblyTitle
        {
            // Falls back to the assembly's CodeBase file name without its extension when the title
            // attribute is missing or empty; a CodeBase ending in "/app.exe" gives "app".
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attributes.Length > 0)
                {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    if (titleAttribute.Title != "")
                    {
                        return titleAttribute.Title;
                    }
                }
                return Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        /// <summary>
        /// バージョン (取得は1回目)
        /// </summary>
        public string AssemblyVersion
        {
            // Comes from the assembly name rather than an attribute, and Version.ToString gives
            // all four parts, such as 1.2.0.0.
            get
            { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        /// <summary>
        /// 説明 (取得は1回目)
        /// </summary>
        public string AssemblyDescription
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        /// <summary>
        /// 製品情報(取得は1回目)
        /// </summary>
        public string AssemblyProduct
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        /// <summary>
        /// 著作権(取得は1回目)
        /// </summary>
        public string AssemblyCopyright
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        /// <summary>
        /// 会社情報(取得は1回目)
        /// </summary>
        public string AssemblyCompany
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// リソースをクリーンアップする
        /// </summary>
        /// <param name="disposing">Disposeメソッドにより呼び出された場合、コードから呼び出された
        /// 場合は true。disposeParam ファイナライザから呼び出された場合は、
        /// false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the explicit Dispose path releases the components container; on the finalizer
            // path, where disposing is false, other managed objects must not be touched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
