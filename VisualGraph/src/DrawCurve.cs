/*
 * Draws a trend-chart frame. The base rectangle is drawn first, then a dotted gray grid splits its
 * area into four columns and four rows.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace VisualGraph
{
    /// <summary>
    /// 趋势图：矩形框内画网格，运行时显示关联变量（MonitorValues）的曲线
    /// </summary>
    public class DrawCurve : DrawRectangle
    {
        public DrawCurve()
        {
            GraphType = GraphTypeCode.Curve;
        }

        public override void Draw(Graphics _canvas)
        {
            base.Draw(_canvas);
            // The name is set on every draw, after the base drawing has run.
            SelectName = "趋势图";
            // 横竖各分4格的虚线网格
            Pen pen = new Pen(Color.Gray, 1);
            pen.DashStyle = DashStyle.Dot;
            for (int i = 1; i < 4; i++)
            {
                // Each offset is multiplied before it is divided: a width of 200 puts vertical
                // lines at 50, 100 and 150, and i stops at 3 so no line lands on the frame edge.
                int x = _startPoint.X + _width * i / 4;
                int y = _startPoint.Y + _height * i / 4;
                _canvas.DrawLine(pen, x, _startPoint.Y, x, _startPoint.Y + _height);
                _canvas.DrawLine(pen, _startPoint.X, y, _startPoint.X + _width, y);
            }
            pen.Dispose();
        }
    }
}
