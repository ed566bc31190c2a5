using System;
using System.Windows.Forms;
using Ixlazo.Windows.Forms;

namespace WindowsClient
{
    /// <summary>
    /// Windows Forms クライアントの例です。
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// アプリケーションのエントリポイントです。
        /// 起動用フォームがフレームワークを開始し、IxlazoBootstrap.config の StartFormType のフォームを表示します。
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.Run(new IxlazoStartupForm());
        }
    }
}
