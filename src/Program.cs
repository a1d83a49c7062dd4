/*
 * Starts the application by enabling visual styles and running MainForm as the main window.
 */
using System;
using System.Windows.Forms;

namespace Valsanex.Reversi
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
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
