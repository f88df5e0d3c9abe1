/*
 * Runs the Windows Forms application until frmMain closes; two DEBUG-only helpers force Japanese
 * culture and show every error message resource.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Globalization;
using RALVIRIX.ME1.Properties;

namespace RALVIRIX.ME1.src
{
	static class Program
	{
		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			// Must run before any window exists; false makes controls draw text with GDI, not
			// GDI+.
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new frmMain());
		}

		/// <summary>
		/// <para><br>Class name : Program</para>
		/// <para><br>Method name : SetLanguage</para>
		/// <para><br>  Content : 言語をセット</para>
		/// </summary>
		[Conditional("DEBUG")]
		private static void SetLanguage()
		{
			// Conditional("DEBUG") drops calls to this method from other builds; Main calls
			// neither helper. Both cultures change formatting and resource lookups.
			string lang = "ja-JP";

			Thread.CurrentThread.CurrentCulture = new CultureInfo(lang);
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(lang);
		}

		/// <summary>
		/// <para><br>Class name : Program</para>
		/// <para><br>Method name : ErrMsgTest</para>
		/// <para><br>  Content : エラーメッセージの表示テスト</para>
		/// </summary>
		[Conditional("DEBUG")]
		private static void ErrMsgTest()
		{
			MessageBox.Show(Resources.ERR_TEXT_LEN_MSG, Resources.ERR_MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			MessageBox.Show(Resources.ERR_CANNOT_CHAR_MSG, Resources.ERR_MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			MessageBox.Show(Resources.ERR_SAVE_MSG, Resources.ERR_MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			MessageBox.Show(Resources.ERR_PLAY_MSG, Resources.ERR_MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			MessageBox.Show(Resources.ERR_PRINT_MSG, Resources.ERR_MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
