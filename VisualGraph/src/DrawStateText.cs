/*
 * Draws a single line of label text and resizes its box to the measured text on every draw. The
 * font size is picked from four preset choices through MFontTc55, which sets FontSize; FontSize
 * maps the size back to the choice and rebuilds the font, so the two stay in step. Draw measures
 * the text and adjusts _width and _height by rules that depend on the product type and
 * SysPara.Width. It then draws after translating and rotating to the start point, and undoes both.
 * WriteToXml and ReadFromXml add the text and its colour as attributes on top of the base fields,
 * and CloneStateText builds a copy.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Windows.Forms;

namespace VisualGraph
{
    /// <summary>
    /// 状态文本
    /// </summary>
    public class DrawStateText : DrawRectangle
    {
      
      
        public DrawStateText()
            : base()
        {
            // Sets the type code for this shape kind.
            GraphType = GraphTypeCode.StateText;
        }

        //线条宽度
        private int m_LineWidth;
        [Browsable(false)]
        public override int LineWidth
        {
            get
            {
                return m_LineWidth;
            }
            set
            {
                m_LineWidth = value;

            }
        }

        //边线颜色
        private Color m_LineColor;
        [Description("边缘色")]
        [DisplayName("线色")]
        [Category("背景与边缘")]
        [Browsable(false)]
        [XmlIgnore]
        public override Color LineColor
        {
            get
            {
                return m_LineColor;
            }
            set
            {
                m_LineColor = value;
            }
        }

        /** 边缘颜色 */
        private Color _linecolor = Color.Black;
        /** 透明度，默认值为0 */
        private int _alpha = 0;//线透明度为0，表示不透明，当为255时候，表示透明
        [Category("背景与边缘"), DisplayName("线透明度"), Browsable(false), Description("调节线的透明度，透明度的范围在：0-255")]
        public override int Alpha
        {
            get
            {
                return _alpha;
            }
            set
            {
                // A value outside 0 to 255 is ignored and the field keeps its old value.
                if (value <= 255 && value >= 0)
                {
                    _alpha = value;
                    LineStyle.Alpha = 0;
                }
            }
        }

        //填充颜色
        private Color m_FillColor;
        [DisplayName("背景填充色")]
        [Description("背景填充色")]
        [Category("背景与边缘")]
        [Browsable(false)]
        [XmlIgnore]
        public override Color FillColor
        {
            get
            {
                return m_FillColor;
            }
            set
            {
                m_FillColor = value;
            }
        }


        /** 填充颜色 */
        private int _FillAlpha = 0;
        [Category("背景与边缘"), Description("调节背景的透明度，透明度的范围在：0-255"), DisplayName("背景透明度"), Browsable(false)]
        public override int FillAlpha
        {
            get
            {
                return _FillAlpha;
            }
            set
            {
                // A value outside 0 to 255 is ignored, as with Alpha.
                if (value <= 255 && value >= 0)
                {
                    _FillAlpha = value;
                    FillStyle.FillAlpha = 0;
                }
            }
        }


        //20110730文本格式
        //字体
        Font _font = null;
        /// <summary>
        /// Not serialized; the font is rebuilt from FontSize when that is set, or in Draw if it is
        /// still null.
        /// </summary>
        [Category("文本"), XmlIgnore(),Browsable(false), Description("字体")]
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
        private FontTC55C mFontTc55 = FontTC55C.字体16;
        [XmlIgnore()]
        [Category("文本"), DisplayName("字体大小"), Description("字体大小")]
        public FontTC55C MFontTc55
        {
            get { return mFontTc55; }
            set {
                mFontTc55 = value;
                // Matches on the enum member's name. Each listed case sets FontSize, whose setter
                // maps the size back to this same choice; a member not listed leaves FontSize
                // unchanged.
                switch (mFontTc55.ToString())
                {
                    case "字体16" :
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

        private int _FontSize = 12;
        [Browsable(false),DisplayName("字体大小"), Description("字体大小"), Category("文本")]
        public int FontSize
        {
            get
            {
                return _FontSize;
            }
            set
            {
                // Sizes from 6 to 400 are stored and rebuild the font; any other value keeps the
                // previous size, and the switch below then runs on that size.
                if (value >= 6 && value <= 400)
                {
                    _FontSize = value;
                    _font = new System.Drawing.Font("幼圆", _FontSize);
                }
                else
                {
                    _FontSize = FontSize;
                }
                // Only 12, 18, 24 and 36 are kept. Any other size, for example 20, snaps back to
                // 12 with the 16 choice, and the font with it.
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
                        _font = new System.Drawing.Font("幼圆", _FontSize);
                        break;

                }
            }
        }
        /// <summary>
        /// Defaults to Near / Far. The Aligment and LineAlignment setters write into whatever
        /// object this field holds at the time.
        /// </summary>
        private StringFormat _stringFormat = new StringFormat { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Far };//文本
        [Browsable(false)]
        public StringFormat StringFormat
        {
            get
            {
                return _stringFormat;
            }
            // Replacing the format does not update _alignment or _lineAlignment, so those getters
            // can then differ from the format that is drawn.
            set
            {
                _stringFormat = value;
            }
        }
        private string _text = "状态文本";
        [Description("文本内容")]
        [Category("文本")]
        [DisplayName("文本内容")]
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
        /// Stored and returned only; nothing in this class reads it.
        /// </summary>
        private string _MonitorValues ="";
        [Browsable(false)]
        public override string MonitorValues
        {
            get { return _MonitorValues; }
            set { _MonitorValues = value; }
        }
        private Color _foreColor =  Color.Black;
        [Description("文本颜色")]
        [Category("文本")]
        [XmlIgnore()]
        [DisplayName("文本颜色")]
        public  Color ForeColor
        {
            get { return _foreColor; }
            set { _foreColor = value; }
        }
     


        /// <summary>
        /// ForeColor is XmlIgnore, so this string is what XML serialization writes and reads, in
        /// the same named or #RRGGBB form.
        /// </summary>
        [XmlElement("ForeColor")]
        [Browsable(false)]
        public string ForeColorXmlWrapper
        {
            get { return ColorTranslator.ToHtml(_foreColor); }
            set { _foreColor = ColorTranslator.FromHtml(value); }
        }

        /// <summary>
        /// R, G and B are output only; their empty setters mean they are ignored on load.
        /// </summary>
        [XmlElement("ForeColorR")]
        [Browsable(false)]
        public string ForeColorXmlWrapper1
        {
            get { return _foreColor.R.ToString(); }
            set { }
        }

        [XmlElement("ForeColorG")]
        [Browsable(false)]
        public string ForeColorXmlWrapper2
        {
            get { return _foreColor.G.ToString(); }
            set { }
        }

        [XmlElement("ForeColorB")]
        [Browsable(false)]
        public string ForeColorXmlWrapper3
        {
            get { return _foreColor.B.ToString(); }
            set { }
        }

        System.Drawing.StringAlignment _alignment = StringAlignment.Near;
        [Browsable(false)]
        [Description("垂直面对齐方式")]
        [Category("文本对齐")]
        public StringAlignment Aligment
        {
            get
            {
                return _alignment;
            }
            set
            {
                _alignment = value;
                // Writes the choice straight into the current StringFormat, so the next Draw uses
                // it.
                _stringFormat.Alignment = _alignment;
            }
        }

        System.Drawing.StringAlignment _lineAlignment = StringAlignment.Far;
        [Description("水平面对齐方式")]
        [Browsable(false)]
        [Category("文本对齐")]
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


        public override void Draw(System.Drawing.Graphics _canvas)
        {
            SelectName = "状态文本";
            System.Drawing.Rectangle ARect = new System.Drawing.Rectangle(new Point(0, 0), new Size(_width, _height));
            // The font is created lazily here, in case nothing set it before the first draw, and
            // the format in case it was set to null.
            if (_font == null)
            {
                _font = new System.Drawing.Font("幼圆", _FontSize);
            }
            if (_stringFormat == null)
            {
                _stringFormat = new StringFormat();
                _stringFormat.Alignment = System.Drawing.StringAlignment.Near;
                _stringFormat.LineAlignment = System.Drawing.StringAlignment.Far;
            }
            // The brush is created per draw and disposed after DrawString.
            Brush _brush = new SolidBrush(_foreColor);
            // The result of BasicFun.QuanJiaoZhuanHuan is stored back into Text, so the stored
            // text changes to the converted form on the first draw.
            Text = BasicFun.QuanJiaoZhuanHuan(Text);
            // The text is measured with a fresh font built from FontSize rather than with _font,
            // and that font is disposed right after measuring.
            System.Drawing.Font SizeFont = new System.Drawing.Font("幼圆", FontSize);
            SizeF s = _canvas.MeasureString(Text, SizeFont);
            SizeFont.Dispose();
            // For a product type starting with "M", the width equals the measured width. It is
            // clamped to SysPara.Width only when it exceeds SysPara.Width + 1, so exactly
            // SysPara.Width + 1 is kept. The height is 90 percent of the measured height, so 20
            // becomes 18.
            if (ProductType_Select.ProductType.StartsWith("M"))
            {
                
                _width =(int)s.Width;
                if (_width > SysPara.Width+1)
                {
                    _width = SysPara.Width;
                }

                _height = (int)(s.Height * 0.9);

            }
            else
            {
                // Small fonts in a box narrower than SysPara.Width get padding: a measured 80 x 20
                // becomes 85 x 23, with the width clamped to SysPara.Width. The test uses the
                // width from the previous draw, so once the box reaches SysPara.Width, later draws
                // take the unpadded branch.
                if (FontSize < 25 && _width < SysPara.Width)
                {
                    _width =  (int)s.Width +5;
                    if (_width > SysPara.Width)
                    {
                        _width = SysPara.Width;
                    }
                    _height = (int)s.Height+3;
                }
                else
                {
                    _width = (int)s.Width;
                    if (_width > SysPara.Width+1)
                    {
                        _width = SysPara.Width;
                    }
                    _height = (int)s.Height;
                }
            }
            _canvas.TranslateTransform((float)_startPoint.X, (float)_startPoint.Y);
            _canvas.RotateTransform(_angle);
            _canvas.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // Draws _text with _font at y = s.Height; with the default Far line alignment the text
            // is placed above that point, within the measured height below the start point.
            _canvas.DrawString(_text, _font, _brush, 0, (float)s.Height, _stringFormat);
            _brush.Dispose();
            // Undoes the rotation and then the translation, in reverse order of applying them, to
            // return the canvas to the caller's transform.
            _canvas.RotateTransform(-_angle);
            _canvas.TranslateTransform(-_startPoint.X, -_startPoint.Y);
        }

        public override void WriteToXml(System.Xml.XmlDocument xmlDoc, XmlElement xmlElement)
        {
            base.WriteToXml(xmlDoc, xmlElement);


            // Adds the text colour and text as attributes after the base class has written its own
            // fields.
            xmlElement.SetAttribute("ForeColor", ColorConverter.SerializeColor(_foreColor));//文本颜色
            xmlElement.SetAttribute("Text", _text);
        }

        public override void ReadFromXml(XmlElement xmlElement)
        {
            base.ReadFromXml(xmlElement);

            string colorString = xmlElement.GetAttribute("ForeColor");//文本颜色
            _foreColor = ColorConverter.DeserializeColor(colorString);

            // XmlElement.GetAttribute returns an empty string when the attribute is missing, so an
            // element without Text loads with empty text.
            _text = xmlElement.GetAttribute("Text");
        }


        /// <summary>
        /// The copy gets its own StringFormat, so changing the alignment of one label leaves the other.
        /// </summary>
        public object CloneStateText()
        {
            DrawStateText stateText = new DrawStateText();
            stateText.Font = _font;
            // _FontSize always holds 12, 18, 24 or 36, so setting FontSize here rebuilds the
            // copy's font and replaces the Font reference assigned on the line before.
            stateText.FontSize = _FontSize;
            stateText.ForeColor = _foreColor;
            stateText.StringFormat = (StringFormat)_stringFormat.Clone();
            stateText.Text = _text;
            stateText.Width = _width;
            stateText.Height = _height;
            // X, Y and StartPoint are copied separately, each through its own property.
            stateText.X = _X;
            stateText.Y = _Y;
            stateText.StartPoint = _startPoint;
            return stateText;
        }
    }
}
