/*
 * Draws a boxed table with four underlined column headers and stores its colours and font size in
 * XML as strings. The inherited line and fill properties are moved onto private fields and hidden
 * from the property grid, while the list and text colours are Color properties that XML skips and
 * saves through HTML-string wrappers instead. AddToList keeps a separate in-memory list of entries
 * keyed by ID. Draw builds the grid from the current bounds, then checks whether the header text
 * fits and otherwise puts width and font size back to the last layout that fit.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Xml.Serialization;


namespace VisualGraph
{
    public class DrawList : BaseDrawQuardShape
    {

        /// <summary>
        /// These five fields back the overridden line and fill properties below; Draw reads none of
        /// them and outlines the table with listlineColors instead.
        /// </summary>
        private int lineWidth;

        private Color lineColor;

        private int lineAlpha;

        private Color fillColor;

        private int fillAlpha;


        /// <summary>
        /// Hidden from the property grid, but unlike LineColor and FillColor this value is still
        /// written by XmlSerializer.
        /// </summary>
        [Description("边缘宽")]

        [Browsable(false)]

        [Category("背景与边缘")]

        [DisplayName("线宽")]

        public override int LineWidth
        {

            get
            {

                return this.lineWidth;

            }

            set
            {

                this.lineWidth = value;

            }

        }

        [Category("背景与边缘")]

        [Description("边缘色")]

        [Browsable(false)]

        [XmlIgnore]

        [DisplayName("线色")]

        public override Color LineColor
        {

            get
            {

                return this.lineColor;

            }

            set
            {

                this.lineColor = value;

            }

        }

        [Browsable(false)]

        [Description("调节线的透明度，透明度的范围在：0-255")]

        [DisplayName("线透明度")]

        [Category("背景与边缘")]

        public override int Alpha
        {

            get
            {

                return this.lineAlpha;

            }

            set
            {

                this.lineAlpha = value;

            }

        }

        [Description("背景填充色")]

        [Category("背景与边缘")]

        [Browsable(false)]

        [XmlIgnore]

        [DisplayName("背景填充色")]

        public override Color FillColor
        {

            get
            {

                return this.fillColor;

            }

            set
            {

                this.fillColor = value;

            }

        }

        [Description("调节背景的透明度，透明度的范围在：0-255")]

        [DisplayName("背景透明度")]

        [Category("背景与边缘")]

        [Browsable(false)]

        public override int FillAlpha
        {

            get
            {

                return this.fillAlpha;

            }

            set
            {

                this.fillAlpha = value;

            }

        }

        /// <summary>
        /// The shape added to the path is only the bounding rectangle, without the inner grid
        /// lines.
        /// </summary>
        protected override void AddShapeToPath(GraphicsPath path)
        {
            Rectangle rect = new Rectangle(_startPoint, new Size(_width, _height));
            path.AddRectangle(rect);
        }

        private Color _linecolor = Color.Black;

        public struct Info
        {
            public string ID;
            public string Name;
            public string Time;
            public string Comment;
            public string Content;
        }

        List<Info> list = new List<Info>();

        /// <summary>
        /// With bAlert true, adds the entry unless one with the same ID is already stored, in which
        /// case the call does nothing and the stored fields stay as they were. With bAlert false,
        /// removes the first entry with that ID and does nothing when none matches. IDs are
        /// compared as ordinal strings.
        /// </summary>
        public void AddToList(string id, string name, string time, string comment, string content, bool bAlert)
        {
            if (bAlert)
            {
                Info info = new Info();
                info.ID = id;
                info.Name = name;
                info.Time = time;
                info.Comment = comment;
                info.Content = content;
                foreach (var v in list)
                {
                    if (v.ID == id) return;
                }
                list.Add(info);
            }
            else
            {
                foreach (var v in list)
                {
                    if (v.ID == id)
                    {
                        // Breaking right after Remove is required, because changing the list
                        // inside foreach would make the next iteration throw.
                        list.Remove(v);
                        break;
                    }
                }
            }        
        }



        Color listlineColors = Color.Blue;
        [DisplayName("前景色")]
        [Category("报警列表")]
        [XmlIgnore]
        public Color ListLineColor
        {
            get { return listlineColors; }
            set { listlineColors = value; }
        }

        /// <summary>
        /// XmlSerializer stores ListLineColor through this string: ColorTranslator.ToHtml writes it
        /// and FromHtml parses it back on load.
        /// </summary>
        [Browsable(false)]
        [XmlElement("ListLineColor")]
        public string ListLineColorXmlWrapper
        {
            get { return ColorTranslator.ToHtml(listlineColors); }
            set { listlineColors = ColorTranslator.FromHtml(value); }
        }

        /// <summary>
        /// The R, G and B wrappers only output a channel as a decimal string; their setters discard
        /// input, so loading restores the colour only through ListLineColorXmlWrapper.
        /// </summary>
        [XmlElement("ListLineColorR")]
        [Browsable(false)]
        public string ListLineColorXmlWrapper1
        {
            get { return ListLineColor.R.ToString(); }
            set { }
        }

        [Browsable(false)]
        [XmlElement("ListLineColorG")]
        public string ListLineColorWrapper2
        {
            get { return ListLineColor.G.ToString(); }
            set { }
        }

        [Browsable(false)]
        [XmlElement("ListLineColorB")]
        public string ListLineColorWrapper3
        {
            get { return ListLineColor.B.ToString(); }
            set { }
        }

        /// <summary>
        /// Point size for both header fonts in Draw, which may overwrite it with _LastFontSize.
        /// </summary>
        int fontsize=10;
        [DisplayName("列表的字体大小")]
        [Category("报警列表")]
        public int FontSize
        {
            get { return fontsize; }
            set { fontsize=value; }
        }

        
        Color clrTextColor=Color.Red;

        [DisplayName("列表的字体颜色")]
        [Category("报警列表")]
        [XmlIgnore]
        public Color TextColor
        {
            get { return clrTextColor; }
            set { clrTextColor = value; }
        }

        [XmlElement("TextColor")]
        [Browsable(false)]
        public string TextColorXmlWrapper
        {
            get { return ColorTranslator.ToHtml(clrTextColor); }
            set { clrTextColor = ColorTranslator.FromHtml(value); }
        }

        /// <summary>
        /// Output-only like the ListLineColor channels; for the default Color.Red the three
        /// wrappers write 255, 0 and 0.
        /// </summary>
        [XmlElement("TextColorR")]
        [Browsable(false)]
        public string TextColorrXmlWrapper1
        {
            get { return clrTextColor.R.ToString(); }
            set { }
        }

        [XmlElement("TextColorG")]
        [Browsable(false)]
        public string TextColorWrapper2
        {
            get { return clrTextColor.G.ToString(); }
            set { }
        }

        [Browsable(false)]
        [XmlElement("TextColorB")]
        public string TextColorWrapper3
        {
            get { return clrTextColor.B.ToString(); }
            set { }
        }

        int _LastWidth=380;
        int _LastFontSize=10;
        public bool WarningMark = false;
        public DrawList()
        {
            this.GraphType = 10;
        }

        public override void Draw(Graphics _canvas)
        {
            base.Draw(_canvas);
            // SelectName is reassigned on every draw, so a value set elsewhere is replaced
            // whenever the table is painted.
            SelectName = "报警";
            Pen pen = new Pen(listlineColors);
            _canvas.DrawRectangle(pen,_startPoint.X,_startPoint.Y,this._width,this._height);
            Point[] p1 = new Point[4];
            Point[] p2 = new Point[4];
            Point[] p3 = new Point[3];
            Point[] p4 = new Point[3];
            // Column dividers stop at the top of the fifth row, leaving the bottom row undivided;
            // with height 200 they run from y to y+160.
            int dividerLength = _height - _height / 5;
            int[] dividerPercents = new int[3] { 25, 50, 75 };
            for (int i = 0; i < 3; i++)
            {
                // Integer math: for width 380 the dividers sit at x+95, x+190 and x+285.
                p3[i].X = _startPoint.X + _width * dividerPercents[i] / 100;
                p3[i].Y = _startPoint.Y;
                p4[i].X = _startPoint.X + _width * dividerPercents[i] / 100;
                p4[i].Y = _startPoint.Y + dividerLength;
            }
            for (int i = 0; i < 4; i++)
            {
                p1[i].X = _startPoint.X;
                // Four full-width lines at 1/5 to 4/5 of the height split the box into five rows;
                // height 200 gives y+40, y+80, y+120 and y+160.
                p1[i].Y = _startPoint.Y + (i + 1) * _height / 5;

                p2[i].X = _startPoint.X + _width;
                p2[i].Y = _startPoint.Y + (i + 1) * _height / 5;
            }
            for (int i = 0; i < 3; i++)
            {
                _canvas.DrawLine(pen, p3[i], p4[i]);
            }
            for (int i = 0; i < 4; i++)
            {
                _canvas.DrawLine(pen, p1[i], p2[i]);
            }
            Point[] p5 = new Point[3];
            Point[] p6 = new Point[3];
            // Two triangles in the bottom row: p5 has its upright side at a quarter of the width
            // and its tip to the left, p6 has its upright side at three quarters and its tip to
            // the right. Each division truncates, so at 380 by 200 the left one spans x+62 to x+95
            // and y+173 to y+193, with the tip at y+183.
            p5[0].X = _startPoint.X + _width / 4;
            p5[0].Y = _startPoint.Y + _height / 5 * 4 + _height / 5 / 4 + 3;
            p5[1].X = _startPoint.X + _width / 4;
            p5[1].Y = _startPoint.Y + _height / 5 * 4 + _height / 5 / 4 * 3 + 3;
            p5[2].X = _startPoint.X + _width / 4 / 3 * 2;
            p5[2].Y = _startPoint.Y + _height / 5 * 4 + _height / 5 / 4 * 2 + 3;

            p6[0].X = _startPoint.X + _width / 4 * 3;
            p6[0].Y = _startPoint.Y + _height / 5 * 4 + _height / 5 / 4 + 3;
            p6[1].X = _startPoint.X + _width / 4 * 3;
            p6[1].Y = _startPoint.Y + _height / 5 * 4 + _height / 5 / 4 * 3 + 3;
            p6[2].X = _startPoint.X + _width / 4 * 3 + _width / 4 / 3;
            p6[2].Y = _startPoint.Y + _height / 5 * 4 + _height / 5 / 4 * 2 + 3;
            _canvas.DrawPolygon(pen, p5);
            _canvas.DrawPolygon(pen, p6);
            int nHeiShift = 10;
            Font TabHeadFont = new Font("幼圆", FontSize, FontStyle.Underline, GraphicsUnit.Point);
            SolidBrush THFBrush = new SolidBrush(clrTextColor);
            // 10*97/72 truncates to 13, so the offset is 14 and headers are drawn 12 pixels below
            // the top edge.
            nHeiShift = nHeiShift * 97 / 72 + 1;
            Font SizeFont = new Font("幼圆", FontSize);
            // Measured with a plain font of the same size; the underlined font is used only for
            // drawing.
            SizeF sz = _canvas.MeasureString("报警日期", SizeFont);
            SizeFont.Dispose();
            // Fit test: a measured width of 64 gives 64/4*6 + 64/8 = 104, so each column must be
            // at least 104 wide, i.e. a total width of at least 416.
            if (((int)sz.Width) / 4 * 6 + ((int)sz.Width) / 8 <= _width / 4)
            {
                // Recording the fitting layout gives the else branch a width and size to fall back
                // to.
                _LastWidth = _width;
                _LastFontSize = FontSize;
                _canvas.DrawString("报警日期", TabHeadFont, THFBrush, _startPoint.X + 1, _startPoint.Y + nHeiShift - 2);
                _canvas.DrawString("报警时刻", TabHeadFont, THFBrush, p3[0].X + 1, _startPoint.Y + nHeiShift - 2);
                _canvas.DrawString("报警变量", TabHeadFont, THFBrush, p3[1].X + 1, _startPoint.Y + nHeiShift - 2);
                _canvas.DrawString("报警内容", TabHeadFont, THFBrush, p3[2].X + 1, _startPoint.Y + nHeiShift - 2);
            }
            else
            {
                // When the header no longer fits, width and font size go back to the last good
                // layout. Before any fitting draw has happened, that is a new list's 380 and 10.
                if (6 * (int)sz.Width < SysPara.Width)
                {
                    // The headers below still use TabHeadFont and p3, both built before this
                    // reset, so the restored width and size show only from the next Draw.
                    _width = _LastWidth;
                    FontSize = _LastFontSize;
                    _canvas.DrawString("报警日期", TabHeadFont, THFBrush, _startPoint.X + 1, _startPoint.Y + nHeiShift - 2);
                    _canvas.DrawString("报警时刻", TabHeadFont, THFBrush, p3[0].X + 1, _startPoint.Y + nHeiShift - 2);
                    _canvas.DrawString("报警变量", TabHeadFont, THFBrush, p3[1].X + 1, _startPoint.Y + nHeiShift - 2);
                    _canvas.DrawString("报警内容", TabHeadFont, THFBrush, p3[2].X + 1, _startPoint.Y + nHeiShift - 2);
                }
                else
                {
                    _width = SysPara.Width;
                    _width = _LastWidth;
                    FontSize = _LastFontSize;
                    _canvas.DrawString("报警日期", TabHeadFont, THFBrush, _startPoint.X + 1, _startPoint.Y + nHeiShift - 2);
                    _canvas.DrawString("报警时刻", TabHeadFont, THFBrush, p3[0].X + 1, _startPoint.Y + nHeiShift - 2);
                    _canvas.DrawString("报警变量", TabHeadFont, THFBrush, p3[1].X + 1, _startPoint.Y + nHeiShift - 2);
                    _canvas.DrawString("报警内容", TabHeadFont, THFBrush, p3[2].X + 1, _startPoint.Y + nHeiShift - 2);
                }
            }          
            // Pen, font and brush are created on each draw and released here.
            pen.Dispose();
            TabHeadFont.Dispose();
            THFBrush.Dispose();
        }
    }
}
