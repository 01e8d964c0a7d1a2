/*
 * Draws a grid of numbered I/O indicator lamps on a canvas, sized and placed from the port count,
 * lamps per row, spacing and diameter. The property setters bound each layout value against
 * SysPara limits. Choosing input or output mode resets the port count to that mode's local maximum
 * and sets which maximum later counts are capped by. Draw works out the grid's width and height
 * from these values on every call, shrinking the spacing and moving X or Y when the grid would
 * leave the SysPara area, so drawing rewrites Width, Height, the spacings and the position.
 * Colours are also exposed as XML string elements for serialization, and CloneText copies the
 * settings into a new instance.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.ComponentModel;

namespace VisualGraph
{
    //I/O指示灯类
    public class DrawMixInput : DrawRectangle
    {
        int mLineWidth;
        Color mFillColor;
        /// <summary>
        /// Off colour. Draw fills the first half of the lamps with it and the rest with
        /// mFillColor1.
        /// </summary>
        Color mFillColor0 = Color.LightGray;
        Color mFillColor1 = Color.GreenYellow;
        /// <summary>
        /// Draw creates this when it is still null, and the FontSize setter replaces it whenever a
        /// size from 6 to 400 is set.
        /// </summary>
        Font mFont = null;
        /// <summary>
        /// FontSize and MFontTc55 keep these two in step: sizes 10, 18, 24 and 36 pair with 字体16,
        /// 字体24, 字体32 and 字体48.
        /// </summary>
        FontTC55C mFontTc55 = FontTC55C.字体16;
        int mFontSize = 10;
        Color mForeColor = Color.Black;

        public DrawMixInput()
        {
            this.GraphType = GraphTypeCode.MixInput;
        }
        [Description("边缘宽")]
        [DisplayName("线宽")]
        [Category("背景与边缘")]
        [Browsable(false)]
        [XmlIgnore]
        public override int LineWidth { get => mLineWidth; set => mLineWidth = value; }
        [DisplayName("X向宽度")]
        [Description("X向宽度")]
        [Category("控件尺寸")]
        [Browsable(true)]
        [ReadOnly(true)]
        public override int Width {
            get {
                return _width;
            } 
            set { 
                // Values outside 1 to SysPara.Width_kuang are ignored and the current width is
                // kept. Draw overwrites _width directly from the layout, so this bound applies
                // only to assignments made through the property.
                if(value>0&&value<=SysPara.Width_kuang)
                {
                    _width = value;
                }
                else
                {
                    _width = Width;
                }
            } }
        [Browsable(true)]
        [ReadOnly(true)]
        [DisplayName("Y向高度")]
        [Description("Y向高度")]
        [Category("控件尺寸")]
        public override int Height {
            get {
                return _height;
            } 
            set { 
                // Same rule as Width, bounded by SysPara.Height_kuang. Draw recomputes _height on
                // each call.
                if(value>0&&value<=SysPara.Height_kuang)
                {
                    _height = value;
                }
                else
                {
                    _height = Height;
                }
            } 
        }
        [Description("背景填充色")]
        [DisplayName("背景填充色")]
        [XmlIgnore]
        [Category("背景与边缘")]
        [Browsable(false)]
        public override Color FillColor { get => mFillColor; set => mFillColor = value; }
        [Category("通和断的颜色")]
        [XmlIgnore]
        [DisplayName("断时的填充色")]
        [Description("输入口、输出口断时的小灯填充色")]
        public Color FillColor0 { get { return mFillColor0; } set { mFillColor0 = value; } }
        [Browsable(false)]
        [XmlElement("FillColor0")]
        public string FillColor0XmlWrapper
        {
            // Stores the colour as an HTML colour string. This is the only form read back on
            // deserialization.
            get { return System.Drawing.ColorTranslator.ToHtml(mFillColor0); }
            set { mFillColor0 = System.Drawing.ColorTranslator.FromHtml(value); }
        }
        /// <summary>
        /// The R, G and B elements are written out, but their setters discard the input. Editing
        /// one of them in the XML has no effect when loading.
        /// </summary>
        [XmlElement("FillColor0R")]
        [Browsable(false)]
        public string FillColor0XmlWrapper1
        {
            get { return mFillColor0.R.ToString(); }
            set { }
        }
        [XmlElement("FillColor0G")]
        [Browsable(false)]
        public string FillColor0XmlWrapper2
        {
            get { return mFillColor0.G.ToString(); }
            set { }
        }
        [XmlElement("FillColor0B")]
        [Browsable(false)]
        public string FillColor0XmlWrapper3
        {
            get { return mFillColor0.B.ToString(); }
            set { }
        }
        [XmlIgnore]
        [Category("通和断的颜色")]
        [DisplayName("通时的填充色")]
        [Description("输入口、输出口通时的小灯填充色")]
        public Color FillColor1 { get { return mFillColor1; } set { mFillColor1 = value; } }
        [XmlElement("FillColor1")]
        [Browsable(false)]
        public string FillColor1XmlWrapper
        {
            // Same HTML string round trip as FillColor0; the R, G and B elements below are
            // likewise output only.
            get { return System.Drawing.ColorTranslator.ToHtml(mFillColor1); }
            set { mFillColor1 = System.Drawing.ColorTranslator.FromHtml(value); }
        }
        [XmlElement("FillColor1R")]
        [Browsable(false)]
        public string FillColor1XmlWrapper1
        {
            get { return mFillColor1.R.ToString(); }
            set { }
        }
        [Browsable(false)]
        [XmlElement("FillColor1G")]
        public string FillColor1XmlWrapper2
        {
            get { return mFillColor1.G.ToString(); }
            set { }
        }
        [Browsable(false)]
        [XmlElement("FillColor1B")]
        public string FillColor1XmlWrapper3
        {
            get { return mFillColor1.B.ToString(); }
            set { }
        }
        [XmlIgnore]
        [Description("字体")]
        [Category("文本")]
        [Browsable(false)]
        public Font Font { get { return mFont; } set { mFont = value; } }
        [DisplayName("字体大小")]
        [Description("字体大小")]
        [Category("文本")]
        [XmlIgnore]
        public FontTC55C MFontTc55
        {
            get { return mFontTc55; }
            set
            {
                mFontTc55 = value;
                // Each enum value is mapped to a point size through FontSize, whose setter also
                // rebuilds mFont. For example, 字体32 gives FontSize 24, which the FontSize setter
                // maps straight back to 字体32.
                switch(mFontTc55.ToString())
                {
                    case "字体16":FontSize = 10;break;
                    case "字体24":FontSize = 18; break;
                    case "字体32":FontSize = 24; break;
                    case "字体48":FontSize = 36; break;
                    default:break;
                }
            }
        }
        [DisplayName("字体大小")]
        [Description("字体大小")]
        [Category("文本")]
        [Browsable(false)]
        public int FontSize { get { return mFontSize; }
            set
            {
                // Only sizes from 6 to 400 are stored and rebuild the font. Anything else keeps
                // the current size.
                if (value >= 6 && value <= 400)
                {
                    mFontSize = value;
                    mFont = new Font("幼圆", mFontSize);
                }
                else
                {
                    mFontSize = FontSize;
                }
                // The enum is synced afterwards. A size with no enum match falls back to 字体16 and
                // a size of 10, so setting 12 leaves mFontSize at 10.
                switch (mFontSize)
                {
                    case 10: mFontTc55 = FontTC55C.字体16; break;
                    case 18: mFontTc55 = FontTC55C.字体24; break;
                    case 24: mFontTc55 = FontTC55C.字体32; break;
                    case 36: mFontTc55 = FontTC55C.字体48; break;
                    default:mFontTc55 = FontTC55C.字体16;
                        mFontSize = 10;break;
                }
            }
        }
        [Category("文本")]
        [DisplayName("文本颜色")]
        [XmlIgnore]
        [Description("文本颜色")]
        public Color ForeColor { get { return mForeColor; } set { mForeColor = value; } }
        [Browsable(false)]
        [XmlElement("ForeColor")]
        public string ForeColorXmlWrapper
        {
            // Same HTML string round trip as the fill colours; the component elements below are
            // output only.
            get { return System.Drawing.ColorTranslator.ToHtml(mForeColor); }
            set { mForeColor = System.Drawing.ColorTranslator.FromHtml(value); }
        }
        [Browsable(false)]
        [XmlElement("ForeColorR")]
        public string ForeColorXmlWrapper1
        {
            get { return mForeColor.R.ToString(); }
            set { }
        }
        [XmlElement("ForeColorG")]
        [Browsable(false)]
        public string ForeColorXmlWrapper2
        {
            get { return mForeColor.G.ToString(); }
            set { }
        }
        [XmlElement("ForeColorB")]
        [Browsable(false)]
        public string ForeColorXmlWrapper3
        {
            get { return mForeColor.B.ToString(); }
            set { }
        }
        InOutMonitorValuesType _MonitorInOrOut = InOutMonitorValuesType.输入;
        [DisplayName("IO口数据源")]
        [Description("需要显示的是输入还是输出")]
        [Category("输入输出端口的显示方式")]
        public InOutMonitorValuesType MonitorInOrOut
        {
            get { return _MonitorInOrOut; }
            set
            {
                // Switching mode resets the port count to that mode's local maximum and discards
                // any count set earlier, so sumIO must be set after the mode.
                _MonitorInOrOut = value;
                if (_MonitorInOrOut == InOutMonitorValuesType.输入)
                {
                    _sumIO = SysPara.N_MAX_LOCAL_XIN;
                }
                else
                {
                    _sumIO = SysPara.N_MAX_LOCAL_XOUT;
                }
            }
        }
        int _sumIO = SysPara.N_MAX_LOCAL_XIN;
        [Category("输入输出端口的显示方式")]
        [DisplayName("IO口显示数量")]
        [Description("需要显示的IO口数量")]
        public int sumIO
        {
            get { return _sumIO; }
            set {
                // Capped at the current mode's overall maximum, with no lower bound. The cap
                // depends on the mode at the time of the call.
                _sumIO = value;
                if(_MonitorInOrOut == InOutMonitorValuesType.输入)
                {
                    if (value > SysPara.N_MAX_XIN)
                        _sumIO = SysPara.N_MAX_XIN;
                }

                if (_MonitorInOrOut == InOutMonitorValuesType.输出)
                {
                    if (value > SysPara.N_MAX_XOUT)
                        _sumIO = SysPara.N_MAX_XOUT;
                }
            }
        }

        HorizontalOrVerticalType _HorizontalOrVertical = HorizontalOrVerticalType.横向圆形;
        [DisplayName("排列方向和形状")]
        [Description("IO口的显示排列方向和显示形状")]
        [Category("输入输出端口的显示方式")]
        public HorizontalOrVerticalType HorizontalOrVertical
        {
            get { return _HorizontalOrVertical; }
            set { _HorizontalOrVertical = value; }
        }

        int _sumIOperHori = 4;
        [Description("一横排的IO口数量")]
        [Category("输入输出端口的显示方式")]
        [DisplayName("一横排的IO数量")]
        public int sumIOperHori
        {
            get { return _sumIOperHori; }
            set {
                // Clamped against the same port maxima as sumIO. A value below 1 keeps the old
                // count, as the row arithmetic in Draw divides by it.
                if (value < 1)
                    return;
                _sumIOperHori = value;
                if (_MonitorInOrOut == InOutMonitorValuesType.输入)
                {
                    if (value > SysPara.N_MAX_XIN)
                        _sumIOperHori = SysPara.N_MAX_XIN;
                }

                if (_MonitorInOrOut == InOutMonitorValuesType.输出)
                {
                    if (value > SysPara.N_MAX_XOUT)
                        _sumIOperHori = SysPara.N_MAX_XOUT;
                }
            }
        }

        int _spaceHorizontal = 20;
        [Category("输入输出端口的显示方式")]
        [DisplayName("各IO横向间距")]
        [Description("相邻IO口的横向距离")]
        public int spaceHorizontal
        {
            get { return _spaceHorizontal; }
            set { _spaceHorizontal = value;
                // Capped at half the SysPara width. Draw may lower it further when the grid would
                // not fit.
                if (value > SysPara.Width / 2)
                    _spaceHorizontal = SysPara.Width / 2;
            }
        }
        int _spaceVertical = 20;

        [Description("相邻IO口的竖向距离")]
        [DisplayName("各IO竖向间距")]
        [Category("输入输出端口的显示方式")]
        public int spaceVertical
        {
            get { return _spaceVertical; }
            set { _spaceVertical = value;
                // Capped at half the SysPara height. Draw may also lower it.
                if (value > SysPara.Height / 2)
                    _spaceVertical = SysPara.Height / 2;
            }
        }
        int _diameter = 20;
        [DisplayName("直径")]
        [Description("圆形直径或正方形边长")]
        [Category("输入输出端口的显示方式")]
        public int diameter
        {
            get
            {
                return _diameter;
            }
            set
            {
                // Capped at half the SysPara height, the same bound as the vertical spacing.
                _diameter = value;
                if (value > SysPara.Height / 2)
                    _diameter = SysPara.Height / 2;
            }
        }

        //以下是绘图部分
        override public void Draw(Graphics _canvas)
        {
            SelectName = "输入输出";
            if (_canvas == null)
            {
                throw new Exception("Graphics对象Canvas不能为空");
            }
            if (mFont == null)
                mFont = new Font("幼圆", mFontSize);
            // Without a line style there is no outline pen, so the method returns before any
            // layout or drawing. The font has already been created by then.
            if (_lineStyle == null)
            {
                return;
            }
            SizeF fontSizeF;
            using (Font measureFont = new Font("幼圆", FontSize))
                fontSizeF = _canvas.MeasureString("示例文本", measureFont);
            //设置文本格式 
            StringFormat _FormatText = new StringFormat();
            _FormatText.Alignment = StringAlignment.Near; //水平方向
            _FormatText.LineAlignment = StringAlignment.Far;//垂直方向
            SolidBrush lampBrush = new SolidBrush(mFillColor0),textBrush;
            textBrush = new SolidBrush(ForeColor);
            Pen pen = new Pen(Color.FromArgb(_lineStyle.Alpha, _lineStyle.Color2));
            pen.Width = _lineStyle.Width;
            pen.DashStyle = _lineStyle.DashStyle;
            pen.StartCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
            pen.EndCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
            // Grid width is (lamps in a row - 1) * spacing + diameter + 1, and a row holds fewer
            // than sumIOperHori lamps only when sumIO is smaller. For example, 4 per row with
            // spacing 20 and diameter 20 gives 20*4 - 0 + 1 = 81.
            if (_sumIO < _sumIOperHori)
                _width = _spaceHorizontal * _sumIO - (_spaceHorizontal - _diameter)+1;
            else
                _width = _spaceHorizontal * _sumIOperHori - (_spaceHorizontal - _diameter)+1;
            // When the grid reaches the SysPara width, the spacing is cut to an even share of that
            // width, the shape moves to the left edge and the width is recomputed. The reduced
            // spacing stays in the field for later calls.
            if(_width >= SysPara.Width)
            {
                _spaceHorizontal = SysPara.Width / _sumIOperHori;
                X = 0;
                if (_sumIO < _sumIOperHori)
                    _width = _spaceHorizontal * _sumIO - (_spaceHorizontal - _diameter) + 1;
                else
                    _width = _spaceHorizontal * _sumIOperHori - (_spaceHorizontal - _diameter) + 1;
            }
            // Row count is sumIO divided by the lamps per row, rounded up: 10 ports at 4 per row
            // give (9 / 4) + 1 = 3. With sumIO 0, -1 / n truncates to 0, so h is 1 and the loop
            // draws nothing.
            int h = ((_sumIO - 1) / _sumIOperHori) + 1;
            _height =  _spaceVertical *h- (_spaceVertical - _diameter) + 1;
            // Same shrink as for the width, sharing the height among the h rows and moving the
            // shape to the top edge.
            if(_height >= SysPara.Height)
            {
                _spaceVertical = SysPara.Height / h;
                Y = 0;
                _height = _spaceVertical * h - (_spaceVertical - _diameter) + 1;
            }
            // The shape is then pulled back so its right and bottom edges stay one pixel inside
            // the SysPara area.
            if((X + _width)>= SysPara.Width)
            {
                X = SysPara.Width - _width-1;
            }
            if ((Y + _height) >= SysPara.Height)
            {
                Y = SysPara.Height - _height-1;
            }
            // All lamp coordinates below are relative to _startPoint. The opposite translate after
            // the loop restores the canvas for later drawing.
            _canvas.TranslateTransform(this._startPoint.X, this._startPoint.Y);
            _canvas.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            int draw_x = 0, draw_y=0, z=0;
            lampBrush.Color = mFillColor0;
            textBrush.Color = ForeColor;
            StringFormat _FormatWrite = new StringFormat();
            _FormatWrite.LineAlignment = StringAlignment.Center;
            _FormatWrite.Alignment = StringAlignment.Center;
            for (int i = 0; i < h; i++)
            {
                for (int m = 0; m < _sumIOperHori; m++)
                {
                    // z is the 1-based drawing order. The break ends the short last row, and since
                    // that is the final row, the outer loop ends as well.
                    z++;
                    if (z > _sumIO)
                        break;
                    // The brush switches to the on colour once past half the count and is never
                    // switched back. With 5 ports, 5 / 2 = 2, so lamps 3 to 5 use FillColor1.
                    if (z > _sumIO / 2)
                        lampBrush.Color = mFillColor1;
                    // Both circle layouts draw ellipses; every other value draws squares of the
                    // same size.
                    if (_HorizontalOrVertical == HorizontalOrVerticalType.横向圆形 || _HorizontalOrVertical == HorizontalOrVerticalType.竖向圆形)
                    {
                        _canvas.FillEllipse(lampBrush, draw_x, draw_y, _diameter, _diameter);
                        _canvas.DrawEllipse(pen, draw_x, draw_y, _diameter, _diameter);
                    }
                    else
                    {
                        _canvas.FillRectangle(lampBrush, draw_x, draw_y, _diameter, _diameter);
                        _canvas.DrawRectangle(pen, draw_x, draw_y, _diameter, _diameter);
                    }
                    RectangleF textRectangle = new RectangleF(draw_x, draw_y, _diameter, _diameter);
                    int lampNumber;
                    // Horizontal layouts number row by row. With 4 per row, the lamp at zero-based
                    // row 1, column 2 is 2 + 1 + 1*4 = 7.
                    if (_HorizontalOrVertical == HorizontalOrVerticalType.横向圆形 || _HorizontalOrVertical == HorizontalOrVerticalType.横向正方形)
                    {
                        lampNumber = m + 1 + i * _sumIOperHori;
                    }
                    else
                    {
                        // Vertical layouts number column by column; only the first lamps of the
                        // last row make full columns of h, the rest hold h - 1. With 10 ports and 4
                        // per row the columns hold 1-3, 4-6, 7-8 and 9-10.
                        lampNumber = i + 1 + m * h - Math.Max(0, m - (_sumIO - (h - 1) * _sumIOperHori));
                    }
                    // The number is centred in the lamp's own square.
                    _canvas.DrawString((lampNumber).ToString(), mFont, textBrush, textRectangle, _FormatWrite);
                    // Each lamp steps right by the horizontal spacing. Each row restarts at x 0
                    // and steps down by the vertical spacing.
                    draw_x += _spaceHorizontal;
                }
                draw_x = 0;
                draw_y += _spaceVertical;
            }
            _canvas.TranslateTransform(-this._startPoint.X, -this._startPoint.Y);
            // The pen, brushes and string formats are created on each call and released here.
            pen.Dispose();
            lampBrush.Dispose();
            textBrush.Dispose();
            _FormatText.Dispose();
            _FormatWrite.Dispose();
        }

        /// <summary>
        /// Both XML methods only call the base class. The lamp settings are not added to the
        /// element here; they carry XmlSerializer attributes instead.
        /// </summary>
        override public void WriteToXml(System.Xml.XmlDocument xmlDoc, System.Xml.XmlElement xmlElement)
        {
            base.WriteToXml(xmlDoc, xmlElement);
        }
        override public void ReadFromXml(System.Xml.XmlElement xmlElement)
        {
            base.ReadFromXml(xmlElement);
        }
        /// <summary>
        /// 复制功能
        /// </summary>
        /// <returns></returns>
        public object CloneText()
        {
            // Builds a separate shape with the same settings. Font is assigned first, but the
            // FontSize setter then replaces it with a new font for any size from 6 to 400. Width
            // and Height are not copied because Draw recomputes them.
            DrawMixInput clonedItem = new DrawMixInput();
            clonedItem.Font = mFont;
            clonedItem.FontSize = mFontSize;
            clonedItem.LineColor = LineColor;
            clonedItem.X = _X;
            clonedItem.Y = _Y;
            clonedItem.StartPoint = _startPoint;
            clonedItem.FillColor0 = mFillColor0;
            clonedItem.FillColor1 = mFillColor1;
            clonedItem.diameter = _diameter;
            clonedItem.spaceVertical = _spaceVertical;
            clonedItem.spaceHorizontal = _spaceHorizontal;
            // The mode goes before the counts: its setter resets sumIO to the local maximum, and
            // the counts are capped by that mode's maximum.
            clonedItem.MonitorInOrOut = _MonitorInOrOut; 
            clonedItem.sumIOperHori = _sumIOperHori;
            clonedItem.HorizontalOrVertical = _HorizontalOrVertical;
            clonedItem.sumIO = _sumIO;
            return clonedItem;
        }
    }
}
