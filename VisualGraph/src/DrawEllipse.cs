/*
 * Builds the drawing path for an ellipse that fills a bounding box. AddShapeToPath first pulls the
 * start position back so the box fits inside SysPara.Width and SysPara.Height, then adds the
 * ellipse inscribed in that box. Both constructors tag the object as GraphTypeCode.Ellipse, and
 * Clone builds a copy through public setters.
 */
using System.Drawing;
using System.Drawing.Drawing2D;


namespace VisualGraph
{
    /// <summary>
    /// 椭圆类
    /// </summary>
    public class DrawEllipse : BaseDrawQuardShape 
    {
        protected override void AddShapeToPath(GraphicsPath path)
        {
            // Keeps the right edge below SysPara.Width. With SysPara.Width 128, _width 40 and X
            // 100, 140 >= 128, so X becomes 128 - 40 - 1 = 87; the bottom edge is handled the same
            // way against SysPara.Height.
            if (X + _width >= SysPara.Width)
                X = SysPara.Width - _width - 1;
            if (Y + _height >= SysPara.Height)
                Y = SysPara.Height - _height - 1;
            // The box corner is _startPoint and its size is _width by _height.
            Rectangle rectEllipse = new Rectangle(_startPoint, new Size(_width, _height));
            path.AddEllipse(rectEllipse);
            // SelectName is set again each time the path is built.
            SelectName = "圆形";
        }
        public DrawEllipse()           //构造函数
        {
            GraphType = GraphTypeCode.Ellipse;
        }
        public DrawEllipse(LineStyle lineStyle, Point startPoint, int width, int height, FillStyle fillStyle)
            : base(lineStyle, startPoint, width, height, fillStyle)
        {
            GraphType = GraphTypeCode.Ellipse;
        }
        public object Clone()
        {
            // Angle, size, start point and the line and fill settings are copied into the new
            // object's own styles.
            DrawEllipse clonedItem = new DrawEllipse();
            clonedItem.Angle = this._angle;
            clonedItem.Width = this._width;
            clonedItem.Height = this._height;
            clonedItem.StartPoint = this._startPoint;
            clonedItem.LineWidth = this.LineWidth;
            clonedItem.LineColor = this.LineColor;
            clonedItem.Alpha = this.Alpha;
            clonedItem.DashStyle = this.DashStyle;
            clonedItem.FillColor = this._fillColor;
            clonedItem.FillAlpha = this.FillAlpha;
            return clonedItem;
        }



    }
}
