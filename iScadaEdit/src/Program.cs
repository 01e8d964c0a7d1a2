/*
 * The entry point runs the main form that CreateMainForm builds after the splash screen.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using VisualGraph;

namespace iScadaEdit
{
    static class Program
    {
        /// <summary>
        /// 程序入口：先设定产品类型，显示启动画面，主窗口载入后运行主窗口。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(CreateMainForm());
        }

        //产品类型由 App.config 的 ProductType 设定（ConfigereCNC，或 M 系列如 M3C、M2B）
        public static mainForm CreateMainForm()
        {
            // The product type has to be set before mainForm is constructed, so that the
            // constructor already sees the configured value.
            ProductType_Select.ProductType = ConfigurationManager.AppSettings["ProductType"] ?? "ConfigereCNC";
            Splash splash = new Splash();
            splash.Show();
            // DoEvents lets the splash screen paint before the main form's constructor blocks the
            // UI thread. The splash is closed once that constructor returns.
            Application.DoEvents();
            mainForm main = new mainForm();
            splash.Close();
            return main;
        }
    }
}
