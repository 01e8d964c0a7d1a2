using System.Drawing;
using System.Windows.Forms;

namespace VisualGraph
{
    /// <summary>
    /// Raised without arguments, so listeners query the current tool themselves.
    /// </summary>
    public delegate void DrawToolChangedHandler();

    // 绘制线条的样式类型
    public enum PolyType
    {
        PolyLine,   // 折线
        Polygon     //多边形
    }

    /// <summary>
    /// Tools offered by the designer's toolbox.
    /// </summary>
    public enum DrawToolEnum
    {
        Selection,    // 选择工具
        PolyObject,  // 线条工具
        QuardShape    // 矩形工具
    }

    /// <summary>
    /// Element types made from a bounding rectangle; the order gives each item its underlying
    /// integer value.
    /// </summary>
    public enum QuardShapeType
    {
        Rectangle, // 矩形类
        Ellipse,   // 椭圆
        Text,      // 文本
        Picture,   // 图片
        
        AlarmList,   // 报警窗口
        
        Button,      // 按钮
       
        LineEdit,    // 静态文本
        Meter,       // 仪表盘

        Curve,       // 趋势图
        
        ArticleScale,// 刻度
        
        MixProginfo,   // 程序实时执行组合体
        MixInput,      // 输入组合体

        VarButton,     // 常开、常闭、短时动作按钮 added by 20241006
        
        StateText,       // 带状态标签的文本 20241001
        
        RTC,       // 实时时钟
    }
    
    public struct FontInfo
    {
        /// <summary>
        /// 字体名称
        /// </summary>
        public string FontFamilyName;
        /// <summary>
        /// 字体大小
        /// </summary>
        public float Size;
    }
    
    // 报警窗口控件的字号大小
    public enum FontTC55C
    {
        字体16,
        字体24,
        字体32,
        字体48,
    }

    /// <summary>
    /// Current mouse drag action in the designer; None means no drag is in progress.
    /// </summary>
    public enum SelectMode
    {
        MoveObject,
        MoveHandle,
        NetSelection,
        None,
    }

    public enum ColorFormat
    {
        NamedColor, //颜色取自类Color的静态属性（比如Color.Red）
        ARGBColor//ARGB颜色（比如255,255,0）
    }

    /// <summary>
    /// 控件类型编号（BaseDrawObject.GraphType 的取值）
    /// </summary>
    public static class GraphTypeCode
    {
        public const int Line = 1;          // 直线
        public const int Polygon = 2;       // 多边形
        public const int Rectangle = 3;     // 矩形
        public const int Ellipse = 4;       // 椭圆
        public const int Text = 5;          // 文本
        public const int Button = 6;        // 按钮
        public const int Pic = 7;           // 图片
        public const int Meter = 8;         // 仪表盘
        public const int Curve = 9;         // 趋势图
        public const int ArticleScale = 11; // 刻度
        public const int LineEdit = 12;     // 数据编辑
        public const int MixProginfo = 13;  // 程序信息
        public const int MixInput = 14;     // 输入输出
        public const int VarButton = 15;    // 变色按钮
        public const int StateText = 16;    // 状态文本
        public const int RTC = 17;          // 实时时钟
        public const int FlowChart = 18;    // 程序流程图（本库没有此控件）
    }

    /// <summary>
    /// 控件事件编号（BaseDrawObject.EventType 的取值）
    /// </summary>
    public static class EventTypeCode
    {
        public const int Click = 1;         // 左击（按钮）
        public const int Meter = 3;         // 仪表
    }
}
