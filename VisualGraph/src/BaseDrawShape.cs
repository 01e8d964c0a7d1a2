/*
 * Supplies shared rendering and hit testing for shapes that are filled and outlined. Subclasses
 * describe their outline through AddShapeToPath and may add a tilt through GetInternalAngle. Draw
 * builds that path, rotates it about RotatePoint, fills it according to FillStyle and then strokes
 * it with LineStyle. HitTest works the other way: it rotates the mouse point back by the same
 * angle and tests it against the unrotated path, checking control handles first when the shape is
 * selected. Both styles are persisted as child elements after the base attributes.
 */
using System.Xml;
using System.Xml.Serialization;

namespace VisualGraph
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Design;

    public abstract class BaseDrawShape : BaseDrawObject
    {
        //添加描边样式、填充样式对象
        protected LineStyle _lineStyle = LineStyle.Default;
        protected FillStyle _fillStyle = FillStyle.Default;
        /// <summary>
        /// Static, so it is shared by every shape: once set, the next HitTest on any shape reports
        /// a miss and clears it, which suppresses exactly one hit test.
        /// </summary>
        public static bool ReleaseFlag = false;

        [BrowsableAttribute(false)]
        public LineStyle LineStyle
        {
            get { return _lineStyle; }
            set { _lineStyle = value; }
        }

        [BrowsableAttribute(false)]
        public FillStyle FillStyle
        {
            get { return _fillStyle; }
            set { _fillStyle = value; }
        }

        //自己的绘制函数，创建边和填充颜色
        public override void Draw(Graphics _canvas)
        {
            // Each call builds its own path, brush and pen and disposes them before returning.
            if (_canvas == null) throw new Exception("Graphics对象不能为空");

            GraphicsPath path = new GraphicsPath();//新建绘图表面
            AddShapeToPath(path);//添加路径

            // 内部旋转角
            float internalAngle = GetInternalAngle();
            // The matrix is skipped for an angle of zero, so an untilted shape is drawn straight
            // from AddShapeToPath.
            if (internalAngle != 0)
            {
                Matrix matrix = new Matrix();
                matrix.RotateAt(internalAngle, RotatePoint);//点RotatePoint绕x,y顺时针旋转
                path.Transform(matrix);//自己内部旋转
                matrix.Dispose();
            }

            //画填充
            Brush brush = null;
            if (_fillStyle != null)
            {
                //判断填充样式
                switch (_fillStyle.FillPattern)
                {
                    case FillStyle.FillPatternStyle.Color:
                        // FillAlpha must lie in 0–255, or Color.FromArgb throws ArgumentException.
                        brush = new SolidBrush(Color.FromArgb(_fillStyle.FillAlpha, _fillStyle.Color));
                        break;

                    case FillStyle.FillPatternStyle.Hatch:
                        brush = new HatchBrush(_fillStyle.HatchStyle, _fillStyle.Color);
                        break;

                    case FillStyle.FillPatternStyle.ImagePattern:
                        brush = new TextureBrush(_fillStyle.ImagePattern);
                        break;
                }
                if (brush != null)
                {
                    // The fill is painted before the outline, so the border stays visible on top
                    // of it.
                    _canvas.FillPath(brush, path);//填充图形
                    brush.Dispose();//释放“画笔”
                }
            }

            //画外框
            Pen pen = null;
            if (_lineStyle != null)
            {
                // A width of zero or less draws no border.
                if (_lineStyle.Width > 0)
                {
                    pen = new Pen(Color.FromArgb(_lineStyle.Alpha, _lineStyle.Color2));
                    pen.Width = _lineStyle.Width;
                    pen.DashStyle = _lineStyle.DashStyle;
                    _canvas.DrawPath(pen, path);
                    pen.Dispose();
                }
            }

            path.Dispose();
        }

        //判断鼠标点击位置的hit=0(在图形上)，hit>0(在控制点上)， hit<0 (在其他地方)
        public override int HitTest(Point point, bool isSelected, bool _bKeyDown_Ctrl)
        {
            // Handles are tested only on a selected shape, and a handle number (greater than 0)
            // wins over a hit on the body.
            if (isSelected)
            {
                int handle = HandleHitTest(point);//控制点hit
                if (handle > 0) return handle;
            }

            Point[] pts = new Point[1];
            pts[0] = point;

            //1.判断图形点击
            float internalAngle = GetInternalAngle();
            // The path is built untilted, so the point is turned by the opposite angle instead:
            // for a shape tilted 30°, the mouse point is rotated -30° about the same pivot before
            // it is tested.
            if (internalAngle != 0)
            {
                Matrix matrix = new Matrix();
                matrix.RotateAt(-internalAngle, RotatePoint);//点RotatePoint绕x,y逆时针旋转
                matrix.TransformPoints(pts);
                matrix.Dispose();
            }

            //绘制对象路径
            GraphicsPath path = new GraphicsPath();
            AddShapeToPath(path);

            //判断点击对象
            Region region = new Region(path);
            path.Dispose();
            if (ReleaseFlag)
            {
                ReleaseFlag = false;
                region.Dispose();
                return -1;
            }
            // Region.IsVisible covers the whole enclosed area, so a click inside an unfilled shape
            // still counts as a hit.
            bool hit = region.IsVisible(pts[0]);
            region.Dispose();
            if (hit) return 0;
                     
            return -1;
        }

        protected virtual float GetInternalAngle()
        {
            // The angle is in degrees, because Matrix.RotateAt expects degrees.
            return 0; //内部默认倾斜为0
        }

        public override void WriteToXml(XmlDocument xmlDoc, XmlElement xmlElement)
        {
            // The base attributes are written first; the style elements are appended as children
            // after them.
            base.WriteToXml(xmlDoc, xmlElement);

            XmlElement xmlElem;//自定义XmlElement对象
            if (_lineStyle != null)
            {
                //对xml标签方法写属性
                xmlElem = _lineStyle.WriteToXml(xmlDoc);
                //在已生成的xml 结点尾部追加一个子结点
                xmlElement.AppendChild(xmlElem);
            }
            if (_fillStyle != null)
            {
                xmlElem = _fillStyle.WriteToXml(xmlDoc);
                xmlElement.AppendChild(xmlElem);
            }
        }
        public override void ReadFromXml(XmlElement xmlElement)
        {
            base.ReadFromXml(xmlElement);
            // The indexer returns the first child element with that name. When the child is absent
            // the current style is left as it is, and the values are read into the existing style
            // objects rather than new ones.
            XmlElement xmlElem = xmlElement["LineStyle"];
            if (xmlElem != null)
                _lineStyle.ReadFromXml(xmlElem);
            xmlElem = xmlElement["FillStyle"];
            if (xmlElem != null)
                _fillStyle.ReadFromXml(xmlElem);
        }

        // 抽象方法
        //具体调用形式：自己new一个，传递一个path，看属性，当成小手柄的个数，去减去左角的方块即为点的调点。
        protected abstract int HandleHitTest(Point point);
        protected abstract void AddShapeToPath(GraphicsPath path);       //路径加入控件，即创建路径，加入内部

        protected abstract override void Translate(int offsetX, int offsetY);
        public abstract override void DrawTracker(Graphics canvas);//重绘－－》重写图形，在其基础上重写
        protected abstract override void CustomRotate(float angle, Point point);//互斥
    }

}
