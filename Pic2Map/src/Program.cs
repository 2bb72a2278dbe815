/*
 * Starts the Windows Forms app. It picks Japanese UI text when the current culture is exactly
 * ja-JP and English otherwise, then runs Form1 until it closes.
 */
using System;
using System.Windows.Forms;


namespace Pic2Map
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {

            if (System.Globalization.CultureInfo.CurrentCulture.Name == "ja-JP") {
                Util.Lang = Pic2Map.Util.Language.JP;
            } else {
                Util.Lang = Pic2Map.Util.Language.EN;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
