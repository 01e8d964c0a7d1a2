/*
 * Represents a program-information text block drawn inside a rectangle, with text color,
 * alignment, font size and a row count. The font size is kept in step with the FontTC55C enum
 * through the MFontTc55 and FontSize setters, which settle only on 12, 18, 24 or 36. Draw measures
 * the text, resizes the box for product types whose name starts with "M", clamps the position into
 * the SysPara area, and paints under a translate-then-rotate transform that it undoes afterwards.
 * The color is persisted through XmlSerializer wrappers, and color and text are persisted through
 * WriteToXml and ReadFromXml.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;

namespace VisualGraph
{
    /// <summary>
    /// 程序信息图元
    /// </summary>
    public class DrawMixProginfo : DrawRectangle
    {
        /// <summary>
        /// Backing fields for the overridden LineWidth, LineColor and FillColor. They start at 0
        /// and Color.Empty.
        /// </summary>
        private int _borderWidth;
        private Color _borderColor;
        private Color _backFillColor;

        private Color _linecolor = Color.Black;     //线颜色
        /// <summary>
        /// Stays null until FontSize is set or Draw runs; both of these build it.
        /// </summary>
        private Font _font = null;                    //字体
        private FontTC55C mFontTc55 = FontTC55C.字体16;
        private int _FontSize = 12;                 //字体大小 
        private StringFormat _stringFormat = new StringFormat { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Far };  //文本格式
        private string _text = "N001 联动相对(等待)";                    //文本内容
        private int _nTaskDis = 0;                   // 栏目显示方式设置 名称 目标 单位  
        private int _sumRowDis = 3;                 // 行显示数目
        private Color _foreColor = Color.Black;//内容颜色 
        private StringAlignment _alignment = StringAlignment.Near; //横向排序
        private StringAlignment _lineAlignment = StringAlignment.Far;      //纵向排序 

        public DrawMixProginfo()
        {
            GraphType = GraphTypeCode.MixProginfo;
        }

        #region 重写基类属性

        [Description("边缘宽")]
        [DisplayName("线宽")]
        [XmlIgnore]
        [Category("背景与边缘")]
        [Browsable(false)]
        public override int LineWidth
        {
            get { return _borderWidth; }
            set { _borderWidth = value; }
        }
        [DisplayName("线色")]
        [XmlIgnore]
        [Description("边缘色")]
        [Category("背景与边缘")]
        [Browsable(false)]
        public override Color LineColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }
        [DisplayName("背景填充色")]
        [XmlIgnore]
        [Description("背景填充色")]
        [Category("背景与边缘")]
        [Browsable(false)]
        public override Color FillColor
        {
            get { return _backFillColor; }
            set { _backFillColor = value; }
        }
        #endregion

        #region 文本属性

        /// <summary>
        /// 字体
        /// </summary>
         [XmlIgnore]
        [Browsable(false)]
        [Category("文本")]
        [Description("字体")]
        public Font Font
        {
            get
            {
                return _font;
            }
            set
            {
                _font = value;
            }
        }
         [XmlIgnore]
         [DisplayName("字体大小")]
         [Description("字体大小")]
         [Category("文本")]
        public FontTC55C MFontTc55
         {
             get { return mFontTc55; }
             set
             {
                 mFontTc55 = value;
                 // Matches on the enum name text, so each case string must equal the member name
                 // exactly. An unmatched name stores the enum but leaves FontSize and _font
                 // unchanged. Setting 字体32 calls FontSize with 24, and that setter sets the enum
                 // back to 字体32.
                 switch (mFontTc55.ToString())
                 {
                     case "字体16":
                         FontSize = 12;
                         break;
                     case "字体24":
                         FontSize = 18;
                         break;
                     case "字体32":
                         FontSize = 24;
                         break;
                     case "字体48":
                         FontSize = 36;
                         break;
                 }
             }
         }
        /// <summary>
        /// 字体大小
        /// </summary>
        [Description("字体大小")]
        [Browsable(false)]
        [DisplayName("字体大小")]
        [Category("文本")]
        public int FontSize
        {
            set
            {
                // Accepts 6 to 400. A value such as 5 or 401 skips this branch and leaves
                // _FontSize and _font as they were before the switch below runs.
                if ((value >= 6) && (value <= 400))
                {
                    _FontSize = value;
                    _font = new Font("幼圆", _FontSize);
                }
                else
                {
                    // Reading FontSize returns _FontSize, so this keeps the old size.
                    _FontSize = this.FontSize;  //如果超出处理范围 保留原来值不变
                }

                // Only 12, 18, 24 and 36 are kept, each paired with its enum. Any other size, e.g.
                // 20, is reset to 12 with 字体16, and _font is rebuilt at 12.
                switch (_FontSize)
                {
                    case 12:
                        mFontTc55 = FontTC55C.字体16;
                        break;
                    case 18:
                        mFontTc55 = FontTC55C.字体24;
                        break;
                    case 24:
                        mFontTc55 = FontTC55C.字体32;
                        break;
                    case 36:
                        mFontTc55 = FontTC55C.字体48;
                        break;
                    default:
                        mFontTc55 = FontTC55C.字体16;
                        _FontSize = 12;
                        _font = new Font("幼圆", _FontSize);
                        break;
                }

            }

            get
            {
                return _FontSize;
            }
        }
        /// <summary>
        /// 文本格式
        /// </summary>
        [Browsable(false)]
        public StringFormat StringFormat
        {
            // Aligment and LineAlignment write into it.
            get { return _stringFormat; }
            // Assigning a new StringFormat leaves _alignment and _lineAlignment as they were.
            // After that, the Aligment and LineAlignment getters can differ from the format Draw
            // uses.
            set { _stringFormat = value; }
        }
        /// <summary>
        /// 文本内容
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        [DisplayName("文本内容")]
        [Category("文本")]
        [Description("文本内容")]
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        }
        /// <summary>
        /// 栏目显示方式设置 名称 目标 单位  
        /// </summary>
        [Browsable(false)]
        public int nTaskDis
        {
            set
            {
                // Accepts 0 to 20; any other value leaves the stored mode unchanged.
                if ((value >= 0) && (value <= 20))
                {
                    _nTaskDis = value;
                }
                else
                {
                    _nTaskDis = this.nTaskDis;  //如果超出处理范围 保留原来值不变
                }
            }
            get
            {
                return _nTaskDis;
            }

        }
        /// <summary>
        /// 行显示数目
        /// </summary>
        [Browsable(false)]
        public int sumRowDis
        {
            set
            {
                // No range check. On "M" products Draw multiplies the box height by this count,
                // and it paints the sample lines only when the count equals 3.
                _sumRowDis = value;
            }
            get
            {
                return _sumRowDis;
            }

        }
        /// <summary>
        /// 内容颜色
        /// </summary>
        [XmlIgnore]
        [DisplayName("文本颜色")]
        [Description("文本颜色")]
        [Category("文本")]
        public Color ForeColor
        {
            get
            {
                return _foreColor;
            }
            set
            {
                _foreColor = value;
            }
        }
        [XmlElement("ForeColor")]
        [Browsable(false)]
        public String ForeColorXmlWrapper
        {
            get
            {
                // XmlSerializer writes ForeColor as an HTML color string and reads it back through
                // FromHtml. This is the only element that restores the color.
                return ColorTranslator.ToHtml(_foreColor);
            }
            set
            {
                _foreColor = ColorTranslator.FromHtml(value);
            }
        }

        [XmlElement("ForeColorR")]
        [Browsable(false)]
        public String ForeColorXmlWrapper1
        {
            get
            {
                return _foreColor.R.ToString();
            }
            // The setter is empty, so the ForeColorR, ForeColorG and ForeColorB elements are
            // written on output and ignored when deserializing.
            set
            {
            }
        }
        [XmlElement("ForeColorG")]
        [Browsable(false)]
        public String ForeColorXmlWrapper2
        {
            get
            {
                return _foreColor.G.ToString();
            }
            set
            {
            }
        }
        [XmlElement("ForeColorB")]
        [Browsable(false)]
        public String ForeColorXmlWrapper3
        {
            get
            {
                return _foreColor.B.ToString();
            }
            set
            {
            }
        }
        /// <summary>
        /// 文字对齐方式
        /// </summary>
        [Category("文本对齐")]
        [Description("垂直面对齐方式")]
        [Browsable(false)]
        public StringAlignment Aligment
        {
            get
            {
                return _alignment;
            }
            set
            {
                _alignment = value;
                _stringFormat.Alignment = _alignment;
            }
        }
        /// <summary>
        /// 文字对齐方式
        /// </summary>
        [Description("水平面对齐方式")]
        [Category("文本对齐")]
        [Browsable(false)]
        public StringAlignment LineAlignment
        {
            get
            {
                return _lineAlignment;
            }
            set
            {
                _lineAlignment = value;
                _stringFormat.LineAlignment = _lineAlignment;
            }
        }

        #endregion

        /// <summary>
        /// 描述数据自己的绘制  
        /// </summary>
        /// <param name="_canvas"></param>
        public override void Draw(Graphics _canvas)
        {
            SelectName = "程序信息";
            Rectangle r = new Rectangle(new Point(0, 0), new Size(_width, _height));

            if (_font == null)//一定要判断字体存在，否则静态绘制没法出图。
            {
                _font = new Font("幼圆", _FontSize);
            }

            // A null StringFormat can occur after the setter; it is rebuilt with Near horizontal
            // and Far vertical alignment, matching the field's initial value.
            if (_stringFormat == null)
            {
                _stringFormat = new StringFormat();
                _stringFormat.Alignment = StringAlignment.Near;  //横向
                _stringFormat.LineAlignment = StringAlignment.Far;//纵向
            }
            SolidBrush foreBrush = new SolidBrush(_foreColor);
            // Text is passed through BasicFun.QuanJiaoZhuanHuan, and the result is stored back
            // into Text before measuring.
            Text = BasicFun.QuanJiaoZhuanHuan(Text);


            // Measures with a temporary font built from FontSize and disposes it right away, so a
            // Font assigned directly does not change the computed size.
            Font mSizeFont = new Font("幼圆", FontSize);
            SizeF mSize = _canvas.MeasureString(Text, mSizeFont);
            mSizeFont.Dispose();
            // Only product types whose name starts with "M" have the box resized to the text. A
            // measured width of 130.7 gives _width 130, capped at SysPara.Width once it exceeds
            // SysPara.Width + 1. A measured height of 20 with 3 rows gives _height (int)(20 × 0.9
            // × 3) = 54.
            if (ProductType_Select.ProductType.StartsWith("M"))
            {
                _width = (int)(double)mSize.Width;
                if (_width > SysPara.Width + 1)
                {
                    _width = SysPara.Width;
                }
                _height = (int)(mSize.Height * 0.9 * this._sumRowDis);
            }
            // Pulls the origin back so the box ends inside the screen. With SysPara.Height 64,
            // _height 54 and Y 20, 74 >= 64, so Y becomes 9. A box as wide as the screen sets X to
            // -1.
            if (X + _width >= SysPara.Width)
                X = SysPara.Width - _width - 1;
            if (Y + _height >= SysPara.Height)
                Y = SysPara.Height - _height - 1;
            // Translating to _startPoint and then rotating by _angle lets the strings below be
            // drawn in the shape's own coordinates, with (0,0) at its corner.
            _canvas.TranslateTransform(_startPoint.X, _startPoint.Y);
            _canvas.RotateTransform(_angle);
            _canvas.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // With three rows, three fixed lines are drawn at y = h, 2h and 3h, where h is the
            // measured text height. Under the default Far line alignment, each y marks the bottom
            // of its line. Any other row count draws no text.
            if (_sumRowDis == 3)
            {
                _canvas.DrawString("N001 联动相对(等待)", _font, foreBrush, 0, mSize.Height, _stringFormat);
                _canvas.DrawString("N002 联动绝对(等待)", _font, foreBrush, 0, mSize.Height * 2f, _stringFormat);
                _canvas.DrawString("N003 输出", _font, foreBrush, 0, mSize.Height * 3f, _stringFormat);

            }
            foreBrush.Dispose();

            // The transforms are undone in reverse order, rotation before translation, so the
            // canvas transform is back to what it was for the next shape.
            _canvas.RotateTransform(-_angle);
            _canvas.TranslateTransform(-_startPoint.X, -_startPoint.Y);

        }
        public override void WriteToXml(XmlDocument xmlDoc, XmlElement xmlElement)
        {
            // The base writes its own attributes first, and only ForeColor and Text are added
            // here. Font size, row count and column mode are not saved by this path.
            base.WriteToXml(xmlDoc, xmlElement);

            xmlElement.SetAttribute("ForeColor", ColorConverter.SerializeColor(_foreColor));
            xmlElement.SetAttribute("Text", _text);
        }
        public override void ReadFromXml(XmlElement xmlElement)
        {
            base.ReadFromXml(xmlElement);
            string colorString;

            colorString = xmlElement.GetAttribute("ForeColor");
            _foreColor = ColorConverter.DeserializeColor(colorString);

            // GetAttribute returns an empty string when Text is missing, so the text becomes empty
            // rather than keeping the sample value.
            _text = xmlElement.GetAttribute("Text");
        }
        /// <summary>
        /// 克隆文本
        /// </summary>
        /// <returns></returns> 
        public object CloneText()
        {
            // StringFormat is copied, so alignment changes on one leave the other. The
            // Font assigned first is replaced when the FontSize setter rebuilds it. Angle, row
            // count and column mode are not copied.
            DrawMixProginfo newitem = new DrawMixProginfo();
            newitem.Font = this._font;
            newitem.FontSize = this._FontSize;
            newitem.ForeColor = this._foreColor;
            newitem.StringFormat = (StringFormat)this._stringFormat.Clone();
            newitem.Text = this._text;
            newitem.Width = this._width;
            newitem.Height = this._height;
            // X and Y are set before StartPoint, so the StartPoint assignment is applied last.
            newitem.X = this._X;
            newitem.Y = this._Y;
            newitem.StartPoint = this._startPoint;
            return newitem;
        }
    }
}
