/*
 * Represents a filled polygon whose vertices live in a PolyObject. Hit testing, moving, tracker
 * drawing, rotation, scaling and the redraw region are all passed straight to that object. The
 * class keeps its own fill color, edge width and edge color, and its property setters push them
 * into FillStyle and _lineStyle. WriteToXml saves the vertices as a Points element of Point
 * children, and ReadFromXml appends them back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.ComponentModel;
using System.Xml.Serialization;

namespace VisualGraph
{
    /// <summary>
    /// 多边型类
    /// </summary>
    public class DrawPolygon : BaseDrawShape
    {
        // Fields
        private PolyObject _polyObject = new PolyObject();       //多边形对象
        /// <summary>
        /// Local copies of the fill color, edge line width and edge color. The getters return these
        /// fields, not the values held in FillStyle and _lineStyle.
        /// </summary>
        private Color _fillColor = Color.LightGray;              //背景色
        private int _width = 1;                                  //线宽度
        private Color _Color = Color.Black;                      //边缘颜色
        //Properties
        [Browsable(false)]
        public List<Point> PointList
        {
            get
            {
                return _polyObject.PointList;
            }
        }

        /// <summary>
        /// Sets FillStyle.Color only, so FillColor keeps returning the old _fillColor.
        /// </summary>
        public void SetFillColor(Color color)
        {
            this.FillStyle.Color = color;
        }
        [Category("背景")]
        [XmlIgnore]
        [Description("背景填充色")]
        public Color FillColor
        {
            get
            {
                return _fillColor;
            }
            set
            {
                this._fillColor = value;
                FillStyle.Color = _fillColor;
            }
        }
        [XmlElement("FillColor")]
        [Browsable(false)]
        public String FillColorXmlWrapper
        {
            get
            {
                return ColorTranslator.ToHtml(_fillColor);
            }
            set
            {
                // Sets only _fillColor, so a color read by XmlSerializer does not reach FillStyle.
                _fillColor = ColorTranslator.FromHtml(value);
            }
        }
        [Description("边缘宽度")]
        [Category("边缘属性")]
        public int LineWidth
        {
            get
            {
                return this._width;
            }
            set
            {
                // LineWidth has no XmlIgnore, so deserializing through this setter also updates
                // _lineStyle.Width, unlike the color wrappers.
                _width = value;
                _lineStyle.Width = _width;
            }
        }
        public void SetLineColor(Color color)
        {
            // Sets _lineStyle.Color2 only, so PloyLineColor keeps returning the old _Color.
            _lineStyle.Color2 = color;
        }
        [Description("边缘颜色")]
        [Category("边缘属性")]
        [XmlIgnore]
        public Color PloyLineColor
        {
            get
            {
                return this._Color;
            }
            set
            {
                this._Color = value;
                this._lineStyle.Color2 = _Color;
            }
        }
        [XmlElement("PloyLineColor")]
        [Browsable(false)]
        public String PolyLineColorXmlWrapper
        {
            get
            {
                return ColorTranslator.ToHtml(_Color);
            }
            set
            {
                // Sets only _Color; _lineStyle.Color2 is not updated.
                _Color = ColorTranslator.FromHtml(value);
            }
        }
        /// <summary>
        /// 旋转点
        /// </summary>
        [Browsable(false)]
        public override Point RotatePoint
        {
            get
            {  
                // Point.IsEmpty is true for (0,0), so an unset rotate point, or one set to the
                // origin, falls back to the first vertex. With no vertices, PointList[0] throws
                // ArgumentOutOfRangeException.
                if(_rotatePoint.IsEmpty)
                    _rotatePoint = PointList[0];
                return _rotatePoint;
            }
            set
            {
                base.RotatePoint = value;					
            }
        }
        // Constructors
        public DrawPolygon()
        {
            GraphType = GraphTypeCode.Polygon;
        }
        public DrawPolygon(Point[] pointArray)
        {
            GraphType = GraphTypeCode.Polygon;
            // Vertices are appended in array order, and that order fixes the edges AddShapeToPath
            // draws.
            PointList.AddRange(pointArray);
        }

        // Methods

        protected override int HandleHitTest(Point point)
        {
            return _polyObject.HandleHitTest(point);
        }
        protected override void AddShapeToPath(GraphicsPath path)
        {
            int pointCount = PointList.Count;
            Point[] points = new Point[pointCount];
            // The list is copied into an array because GraphicsPath.AddPolygon takes an array; the
            // path closes the last vertex back to the first.
            PointList.CopyTo(points);
            path.AddPolygon(points);
        }
        protected override void Translate(int offsetX, int offsetY)
        {
            _polyObject.Translate(offsetX, offsetY);
        }
        public override void DrawTracker(Graphics _canvas)
        {
            _polyObject.DrawTracker(_canvas, this.Lock);
        }
        protected override void CustomRotate(float angle, Point point)
        {
            _polyObject.RotateAt(angle, point);
        }
        protected override void Scale(int handle, int dx, int dy, Point currentPoint)
        {
            _polyObject.Scale(handle, dx, dy, currentPoint);
        }
        public override Region GetRedrawRegion()
        {
            return _polyObject.GetRedrawRegion();
        }
        public override void WriteToXml(XmlDocument xmlDoc, XmlElement xmlElement)
        {
            base.WriteToXml(xmlDoc, xmlElement);
            PointConverter pointConverter = PointConverter.Default;
            // Writes one Point child per vertex in list order, each with text made by
            // PointConverter.Default.
            XmlElement xmlPoints = xmlDoc.CreateElement("Points");
            xmlElement.AppendChild(xmlPoints);
            int count = PointList.Count;
            for (int i = 0; i < count; i++)
            {
                XmlElement xmlPoint = xmlDoc.CreateElement("Point");
                xmlPoint.InnerText = pointConverter.ConvertToString(PointList[i]);
                xmlPoints.AppendChild(xmlPoint);
            }
        }
        public override void ReadFromXml(XmlElement xmlElement)
        {
            base.ReadFromXml(xmlElement);
            // Requires a Points child. Its points are appended to PointList without clearing it
            // first, so reading into a polygon that already has vertices keeps the old ones ahead
            // of the new.
            XmlElement xmlPoints = xmlElement["Points"];
            int count = xmlPoints.ChildNodes.Count;
            for (int i = 0; i < count; i++)
            {
                XmlNode xmlPoint = xmlPoints.ChildNodes[i];
                string pointString = xmlPoint.InnerText;
                Point point = (Point)PointConverter.Default.ConvertFrom(pointString);
                PointList.Add(point);
            }
        }
        public object Clone()
        {
            DrawPolygon NewItem = new DrawPolygon();
            // Only the two styles and the vertices are carried over. _fillColor, _Color and _width
            // keep their defaults, so the copy's FillColor getter returns LightGray.
            NewItem.LineStyle = this.LineStyle;
            NewItem.FillStyle = this.FillStyle;
            int count = PointList.Count;
            Point[] pointArray = new Point[count];
            // Point is a value type, so copying through an array leaves the two vertex lists
            // independent.
            PointList.CopyTo(pointArray);
            NewItem.PointList.AddRange(pointArray);
            return NewItem;
        }
    }
}
