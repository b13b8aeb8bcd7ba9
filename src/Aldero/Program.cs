/*
 * Sets up Windows Forms rendering, runs bxInit.Init with the application folder before any form
 * exists, then runs MainForm until it closes.
 */
using System;
using System.Windows.Forms;

namespace Aldero
{
    static class Program
    {
        /// <summary>
        /// 程序入口：初始化后打开主窗体
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            bxInit.Init(AppDomain.CurrentDomain.BaseDirectory);
            Application.Run(new MainForm());
        }
    }
}
