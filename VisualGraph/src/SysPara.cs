/*
 * Holds shared static settings that other code reads and changes: screen and canvas sizes, IO and
 * axis counts, product type and key names. It also includes small list and text helpers. The frame
 * sizes are the screen size plus 3, so 800×480 becomes 803×483. ProjectConfig.Para_Init overwrites
 * n_AXIS, and Program sets ProductType from configuration.
 */
using System.Collections.Generic;

namespace VisualGraph
{
    /// <summary>
    /// 系统参数：控制器屏幕尺寸、IO数量、产品名等
    /// </summary>
    public static class SysPara
    {
        // 控制器屏幕（画面可绘制区域）的宽和高
        public static int Width = 800;
        public static int Height = 480;
        // 画布框（编辑窗口中的画布控件，含3像素边框）的宽和高
        public static int Width_kuang = 803;
        public static int Height_kuang = 483;

        // IO口最大数量（含扩展）
        public static int N_MAX_XIN = 32;
        public static int N_MAX_XOUT = 32;
        // 本机IO口数量
        public static int N_MAX_LOCAL_XIN = 16;
        public static int N_MAX_LOCAL_XOUT = 16;

        // 轴数（1..6）
        public static int n_AXIS = 6;

        public static string ProductName = "iScadaEdit";

        // 按键名称，按键设置表格的下拉选项，新行取第一个
        public static string[] KeyStringArray = new string[] { "F1", "F2", "F3", "F4", "F5", "F6", "F7", "F8" };
    }

    /// <summary>
    /// 产品类型选择："ConfigereCNC" 或 M系列（"M3C"、"M2B"）
    /// </summary>
    public static class ProductType_Select
    {
        /// <summary>
        /// Program.CreateMainForm overwrites this default at startup, using "ConfigereCNC" when the
        /// configuration has no ProductType entry.
        /// </summary>
        public static string ProductType = "M3C";
        // 每个画面最多的控件数量
        public static int drawObjectListNum = 100;
        // M系列最多的画面数量（含开机画面）
        public static int SetFormNum = 21;
    }

    /// <summary>
    /// 系统标志
    /// </summary>
    public static class SysFlag
    {
        // 事件设置对话框按默认值初始化
        public static bool InitVar = false;
    }

    /// <summary>
    /// 基本函数
    /// </summary>
    public static class BasicFun
    {
        public static int Max(List<int> list)
        {
            // Scanning starts from the first element, so an empty list throws
            // ArgumentOutOfRangeException instead of returning a value.
            int max = list[0];
            foreach (int v in list)
            {
                if (v > max) max = v;
            }
            return max;
        }

        public static int Min(List<int> list)
        {
            int min = list[0];
            foreach (int v in list)
            {
                if (v < min) min = v;
            }
            return min;
        }

        /// <summary>
        /// 全角转半角：全角空格变空格，其他全角字符（！到～）减去0xFEE0
        /// </summary>
        public static string QuanJiaoZhuanHuan(string input)
        {
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] == '\u3000')
                {
                    c[i] = ' ';
                }
                else if (c[i] >= '\uFF01' && c[i] <= '\uFF5E')
                {
                    // Full-width U+FF01..U+FF5E lies exactly 0xFEE0 above ASCII 0x21..0x7E: 'Ａ'
                    // (U+FF21) minus 0xFEE0 gives 'A' (U+0041). All other characters pass through
                    // unchanged.
                    c[i] = (char)(c[i] - 0xFEE0);
                }
            }
            return new string(c);
        }
    }
}
