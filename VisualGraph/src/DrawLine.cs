/*
 * Draws, hit-tests and saves a line element of the designer. Its vertices sit in a PolyObject
 * field that is set once, and every geometric operation goes through PointList or is handed to
 * that object. Style is held twice: typed fields for the property grid and XML serializer, and a
 * LineStyle object that Draw actually reads. The setters of LineWidth, SingleLineColor, DashStyle
 * and Alpha write to both copies; the other writers update only one. WriteToXml and ReadFromXml
 * call the base class first and then handle the points and the LineStyle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace VisualGraph
{
    /// <summary>
    /// Line element drawn as an open polyline through PointList; the points live in the shared
    /// PolyObject so move, rotate, scale and tracker drawing all act on the same list.
    /// </summary>
    public class DrawLine : BaseDrawObject
    {
        /// <summary>
        /// Readonly, so PointList always comes from this one PolyObject for the element's whole
        /// life.
        /// </summary>
        private readonly PolyObject _polyObject = new PolyObject();
        /// <summary>
        /// Draw reads only this object. The fields below mirror some of its values, but ReadFromXml
        /// and SetLineColor update it without updating them.
        /// </summary>
        private LineStyle _lineStyle = new LineStyle();
        private string _SelectName = "";
        private int _lineWidth = 1;
        private Color _Color = Color.Black;
        private DashStyle _dashStyle = DashStyle.Solid;
        private int _alpha = 255;
        private LineCap _startCap = LineCap.NoAnchor;
        private LineCap _endCap = LineCap.NoAnchor;
        /// <summary>
        /// Null means Draw uses only StartCap and EndCap. A non-null value is assigned to the pen's
        /// custom cap as well.
        /// </summary>
        private CustomLineCap _customStartCap = null;
        private CustomLineCap _customEndCap = null;
        private LineJoin _joinStyle = LineJoin.Miter;

        /// <summary>
        /// Leaves PointList empty. Points must be added before X0, Y0, X1, Y1, RotatePoint or Draw
        /// are used, because each of these indexes the list.
        /// </summary>
        public DrawLine()
        {
            GraphType = GraphTypeCode.Line;
        }

        /// <summary>
        /// The array's points are appended in order. Two or more are needed before the line can be
        /// drawn.
        /// </summary>
        public DrawLine(Point[] pointArray)
        {
            GraphType = GraphTypeCode.Line;
            PointList.AddRange(pointArray);
        }

        /// <summary>
        /// Keeps the caller's LineStyle reference rather than a copy. Later LineWidth, DashStyle or
        /// Alpha writes therefore change that shared object. PointList starts empty.
        /// </summary>
        public DrawLine(
            LineStyle lineStyle,
            LineCap startCap,
            LineCap endCap,
            CustomLineCap customStartCap,
            CustomLineCap customEndCap,
            LineJoin joinStyle)
        {
            GraphType = GraphTypeCode.Line;
            _lineStyle = lineStyle;
            _startCap = startCap;
            _endCap = endCap;
            _customStartCap = customStartCap;
            _customEndCap = customEndCap;
            _joinStyle = joinStyle;
        }

        /// <summary>
        /// No setter; callers add, remove or replace vertices in the list directly.
        /// </summary>
        [Browsable(false)]
        public List<Point> PointList
        {
            get
            {
                return _polyObject.PointList;
            }
        }

        /// <summary>
        /// A null value is accepted. Draw then returns without drawing, but the LineWidth,
        /// SingleLineColor, DashStyle and Alpha setters throw NullReferenceException.
        /// </summary>
        [Browsable(false)]
        public LineStyle LineStyle
        {
            get
            {
                return _lineStyle;
            }
            set
            {
                _lineStyle = value;
            }
        }

        /// <summary>
        /// Not serialized and read-only in the grid. Draw overwrites it with a fixed label on every
        /// call.
        /// </summary>
        [XmlIgnore]
        [DisplayName("控件类型")]
        [Description("选择当前控件的名称")]
        [Category("0基本")]
        [Browsable(true)]
        [ReadOnly(true)]
        public string SelectName
        {
            get
            {
                return _SelectName;
            }
            set
            {
                _SelectName = value;
            }
        }

        /// <summary>
        /// Reads and writes vertex 0; on an empty list both throw ArgumentOutOfRangeException.
        /// </summary>
        [XmlIgnore]
        [Category("位置")]
        [DisplayName("起点X坐标")]
        [Description("X起点坐标位置")]
        public int X0
        {
            get
            {
                return PointList[0].X;
            }
            set
            {
                // Y0 is read before the write, so the other coordinate of the start point is kept.
                PointList[0] = new Point(value, Y0);
            }
        }

        [Category("位置")]
        [XmlIgnore]
        [DisplayName("起点Y坐标")]
        [Description("Y起点坐标位置")]
        public int Y0
        {
            get
            {
                return PointList[0].Y;
            }
            set
            {
                PointList[0] = new Point(X0, value);
            }
        }

        /// <summary>
        /// Uses vertex 1, not the last vertex, so on a polyline with three or more points only the
        /// second point moves.
        /// </summary>
        [DisplayName("终点X坐标")]
        [XmlIgnore]
        [Category("位置")]
        [Description("X终点位置")]
        public int X1
        {
            get
            {
                return PointList[1].X;
            }
            set
            {
                PointList[1] = new Point(value, Y1);
            }
        }

        [XmlIgnore]
        [Category("位置")]
        [DisplayName("终点Y坐标")]
        [Description("Y终点位置")]
        public int Y1
        {
            get
            {
                return PointList[1].Y;
            }
            set
            {
                PointList[1] = new Point(X1, value);
            }
        }

        [DisplayName("线宽")]
        [Category("线条")]
        [Description("线宽度")]
        public int LineWidth
        {
            get
            {
                return _lineWidth;
            }
            set
            {
                // Written to both places so the grid value and the drawn width stay equal.
                _lineWidth = value;
                _lineStyle.Width = _lineWidth;
            }
        }

        /// <summary>
        /// Changes only the drawn colour. _Color is untouched, so SingleLineColor and the saved
        /// colour strings still report the previous colour.
        /// </summary>
        public void SetLineColor(Color color)
        {
            _lineStyle.Color2 = color;
        }

        /// <summary>
        /// Excluded from XmlSerializer; the string wrapper below persists it instead.
        /// </summary>
        [XmlIgnore]
        [Category("线条")]
        [DisplayName("线色")]
        [Description("线颜色")]
        public Color SingleLineColor
        {
            get
            {
                return _Color;
            }
            set
            {
                _Color = value;
                _lineStyle.Color2 = _Color;
            }
        }

        /// <summary>
        /// ColorTranslator gives a name for known colours, e.g. "Red", and "#RRGGBB" otherwise,
        /// e.g. (0,128,255) gives "#0080FF"; alpha is dropped. The setter updates _Color only, so a
        /// deserialized colour reaches LineStyle only once SingleLineColor is set.
        /// </summary>
        [Browsable(false)]
        [XmlElement("SingleLineColor")]
        public string SingleLineColorXmlWrapper
        {
            get
            {
                return ColorTranslator.ToHtml(_Color);
            }
            set
            {
                _Color = ColorTranslator.FromHtml(value);
            }
        }

        /// <summary>
        /// XmlSerializer only writes public properties that have a setter, so the empty setter lets
        /// this be emitted. A value read back is discarded. For Color.Orange the three components
        /// give 255, 165 and 0.
        /// </summary>
        [Browsable(false)]
        [XmlElement("LineColorR")]
        public string SingleLineColorXmlWrapper1
        {
            get
            {
                return _Color.R.ToString();
            }
            set
            {
            }
        }

        /// <summary>
        /// Green component, written the same way and ignored on reading.
        /// </summary>
        [XmlElement("LineColorG")]
        [Browsable(false)]
        public string SingleLineColorXmlWrapper2
        {
            get
            {
                return _Color.G.ToString();
            }
            set
            {
            }
        }

        /// <summary>
        /// Blue component, written the same way and ignored on reading.
        /// </summary>
        [Browsable(false)]
        [XmlElement("LineColorB")]
        public string SingleLineColorXmlWrapper3
        {
            get
            {
                return _Color.B.ToString();
            }
            set
            {
            }
        }

        [Description("线风格")]
        [Browsable(false)]
        [Category("线风格")]
        public DashStyle DashStyle
        {
            get
            {
                return _dashStyle;
            }
            set
            {
                // Goes through the LineStyle property, so a null LineStyle throws here.
                _dashStyle = value;
                LineStyle.DashStyle = _dashStyle;
            }
        }

        [Category("线风格")]
        [Browsable(false)]
        [Description("Alpha")]
        public int Alpha
        {
            get
            {
                return _alpha;
            }
            set
            {
                // Draw passes LineStyle.Alpha to Color.FromArgb, which throws ArgumentException
                // for values outside 0 to 255.
                _alpha = value;
                LineStyle.Alpha = _alpha;
            }
        }

        /// <summary>
        /// Neither XmlSerializer nor WriteToXml saves the caps or the join, so after loading they
        /// keep their constructor defaults.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public LineCap StartCap
        {
            get
            {
                return _startCap;
            }
            set
            {
                _startCap = value;
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public LineCap EndCap
        {
            get
            {
                return _endCap;
            }
            set
            {
                _endCap = value;
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public CustomLineCap CustomStartCap
        {
            get
            {
                return _customStartCap;
            }
            set
            {
                _customStartCap = value;
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public CustomLineCap CustomEndCap
        {
            get
            {
                return _customEndCap;
            }
            set
            {
                _customEndCap = value;
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public LineJoin JoinStyle
        {
            get
            {
                return _joinStyle;
            }
            set
            {
                _joinStyle = value;
            }
        }

        /// <summary>
        /// Throws on a null canvas or fewer than two points; a null LineStyle draws nothing.
        /// </summary>
        public override void Draw(System.Drawing.Graphics _canvas)
        {
            // Set before the checks, so the label is assigned even when the call throws.
            SelectName = "线段";
            if (_canvas == null)
                throw new Exception("Graphics对象Canvas不能为空");
            if (PointList.Count < 2)
                throw new Exception("绘制线条的点至少需要2个");
            if (_lineStyle == null)
            {
                return;
            }
            // 根据线宽创建画笔
            Pen pen = new Pen(Color.FromArgb(_lineStyle.Alpha, _lineStyle.Color2));
            // Width, dash and alpha come from LineStyle, not from the mirrored fields.
            pen.Width = _lineStyle.Width;
            pen.DashStyle = _lineStyle.DashStyle;
            pen.StartCap = _startCap;
            pen.EndCap = _endCap;
            pen.LineJoin = _joinStyle;
            if (_customStartCap != null)
                pen.CustomStartCap = _customStartCap;
            if (_customEndCap != null)
                pen.CustomEndCap = _customEndCap;
            // DrawLines needs an array, so the list is copied first.
            Point[] points = new Point[PointList.Count];
            PointList.CopyTo(points);
            // DrawLines joins consecutive points, so a closing segment back to the first point is
            // never drawn.
            _canvas.DrawLines(pen, points);
            pen.Dispose();
        }

        public override void DrawTracker(System.Drawing.Graphics _canvas)
        {
            // Passes the base class's Lock flag along with the canvas.
            _polyObject.DrawTracker(_canvas, Lock);
        }

        /// <summary>
        /// Returns a handle index when a selected line's control point is hit, 0 when any segment
        /// is hit, and -1 otherwise.
        /// </summary>
        public override int HitTest(Point point, bool isSelected, bool _bKeyDown_Ctrl)
        {
            // Counted once; a list of 0 or 1 points skips the loop and returns -1 unless a handle
            // was hit.
            int pointCount = PointList.Count;
            if (isSelected)
            {
                // 选中状态下先判断是否点中了控制点
                int handle = _polyObject.HandleHitTest(point);
                // Any non-negative handle index from PolyObject is returned unchanged.
                if (handle >= 0)
                {
                    return handle;
                }
            }
            // Each segment is tested in turn, so the first segment that contains the point wins.
            for (int i = 0; i < pointCount - 1; i++)
            {
                Point point1 = PointList[i];
                Point point2 = PointList[i + 1];
                float angle = 0;
                int lineLength = 0;

                if (point1.X == point2.X)
                {
                    // Vertical segment: 90 when it points down the screen, -90 when it points up.
                    angle = point1.Y < point2.Y ? 90 : -90;
                    lineLength = Math.Abs(point1.Y - point2.Y);
                }
                else if (point1.Y == point2.Y)
                {
                    // Horizontal segment: 0 pointing right, 180 pointing left.
                    angle = point1.X < point2.X ? 0 : 180;
                    lineLength = Math.Abs(point1.X - point2.X);
                }
                else
                {
                    // The vertical case is handled above, so this division never divides by zero.
                    float slope = (float)(point2.Y - point1.Y) / (float)(point2.X - point1.X);
                    // For (0,0) to (10,10) the slope is 1, giving 45. For (10,0) to (0,10) the
                    // slope is -1, giving -45, which the next step turns into 135.
                    angle = (float)(Math.Atan(slope) * 180.0 / Math.PI);
                    // Atan only gives -90 to 90 degrees, so segments pointing left are turned by
                    // 180 degrees.
                    if (point2.X - point1.X < 0)
                    {
                        angle += 180;
                    }
                    // Integer squares; for a 3,4 offset intPow is 25 and lineLength is 5.
                    int intPow = (point2.Y - point1.Y) * (point2.Y - point1.Y) + (point2.X - point1.X) * (point2.X - point1.X);
                    double pow = Math.Sqrt(intPow);
                    // Rounded to the nearest integer.
                    lineLength = System.Convert.ToInt32(pow);
                }

                // 以端点为基准点构建Rectangle，高度为10
                Rectangle rect = new Rectangle(point1.X - 5, point1.Y - 5, lineLength + 10, 10);
                // A one-element array, because TransformPoints works on arrays.
                Point[] pPoints1 = new Point[1];
                pPoints1[0] = point;
                // The click point is rotated by -angle around the segment's start, which makes the
                // segment lie along the box's horizontal axis.
                if (angle != 0)
                {
                    // For the vertical segment (0,0) to (0,10), angle 90, the click (2,5) maps to
                    // (5,-2) and the end point maps to (10,0).
                    Matrix m = new Matrix();
                    m.RotateAt(-angle, point1);
                    m.TransformPoints(pPoints1);
                    m.Dispose();
                }
                // For start (0,0) and length 10 the box is (-5,-5,20,10). Contains accepts x from
                // -5 to 14 and y from -5 to 4, so the mapped click (5,-2) hits.
                if (rect.Contains(pPoints1[0]))
                {
                    // 0 marks a hit on the line body, as opposed to a control point.
                    return 0;
                }
            }
            return -1;
        }

        protected override void Translate(int offsetX, int offsetY)
        {
            // Shifts every vertex by the same offset.
            _polyObject.Translate(offsetX, offsetY);
        }

        protected override void CustomRotate(float angle, Point point)
        {
            // Rotates the vertices around the given point by the given angle.
            _polyObject.RotateAt(angle, point);
        }

        protected override void Scale(int handle, int dx, int dy, Point currentPoint)
        {
            // Resizing is handled by PolyObject for the handle being dragged.
            _polyObject.Scale(handle, dx, dy, currentPoint);
        }

        public override Region GetRedrawRegion()
        {
            return _polyObject.GetRedrawRegion();
        }

        public override void WriteToXml(XmlDocument xmlDoc, XmlElement xmlElement)
        {
            // Base fields come first, so their elements precede Points in the output.
            base.WriteToXml(xmlDoc, xmlElement);
            XmlElement childEl;
            // Each vertex is written as text, e.g. "10, 20", with the separator taken from the
            // culture in use.
            PointConverter converter = PointConverter.Default;
            // Writes one Points element with a Point child per vertex, in order, after the base
            // fields and before LineStyle; ReadFromXml expects the same order.
            XmlElement pointsEl= xmlDoc.CreateElement("Points");
            xmlElement.AppendChild(pointsEl);
            int count = PointList.Count;
            for(int i=0; i < count; i++)
            {
                childEl = xmlDoc.CreateElement("Point");
                childEl.InnerText = converter.ConvertToString(PointList[i]);
                pointsEl.AppendChild(childEl);
            }

            // LineStyle
            childEl = _lineStyle.WriteToXml(xmlDoc);
            xmlElement.AppendChild(childEl);
        }
        
        /// <summary>
        /// Points are appended to the existing list, so reading into a line that already has points
        /// keeps the old ones in front.
        /// </summary>
        public override void ReadFromXml(XmlElement xmlElement)
        {
            base.ReadFromXml(xmlElement);
            // A missing Points element throws NullReferenceException on the next line.
            XmlElement pointsEl = xmlElement["Points"];
            // Every child node is parsed, so any non-Point child or unparsable text makes
            // ConvertFrom throw.
            int count = pointsEl.ChildNodes.Count;
            for (int i = 0; i < count; i++)
            {
                XmlNode point = pointsEl.ChildNodes[i];
                string str = point.InnerText;
                Point p=(Point)PointConverter.Default.ConvertFrom(str);
                PointList.Add(p);
            }

            // LineStyle
            pointsEl = xmlElement["LineStyle"];
            // The old LineStyle is replaced, so values set through Alpha or DashStyle before
            // reading are lost.
            _lineStyle = new LineStyle();
            // The mirrored fields are not updated, so LineWidth, SingleLineColor, DashStyle and
            // Alpha keep their previous values while Draw uses the loaded style.
            _lineStyle.ReadFromXml(pointsEl);
        }

        [Browsable(false)]
        [XmlIgnore]
        public override Point RotatePoint
        {
            get
            {
                // An empty point (0,0) counts as unset, so a rotate point chosen at the origin
                // falls back to the first vertex.
                if (_rotatePoint.IsEmpty)
                    _rotatePoint = PointList[0];
                return _rotatePoint;
            }
            set
            {
                // Stored by the base class; a later read still replaces (0,0) with the first
                // vertex.
                base.RotatePoint = value;
            }
        }

        /// <summary>
        /// Copies width, colour, dash style, alpha and points; caps and join are left at their
        /// defaults.
        /// </summary>
        public object Clone()
        {
            // The constructor sets GraphType. Base-class fields such as Lock and the rotate point
            // are not copied.
            DrawLine _DrawLine = new DrawLine();
            _DrawLine.LineWidth = _lineWidth;
            _DrawLine.SingleLineColor = _Color;
            _DrawLine.DashStyle = _dashStyle;
            _DrawLine.Alpha = _alpha;
            // Point is a struct, so the clone's vertices are independent copies and moving them
            // leaves the original in place.
            _DrawLine.PointList.AddRange(PointList);
            return _DrawLine;
        }

    }
}
