/*
 * A text label on the canvas that resizes its box to fit the text it holds. Each Draw passes Text
 * through BasicFun.QuanJiaoZhuanHuan and measures it at FontSize. It then sets the width and
 * height from that measurement, using rules that depend on the product type and SysPara.Width, and
 * paints the text at the object's start point and angle. MFontTc55 and FontSize keep each other in
 * step, and Aligment and LineAlignment are mirrored into the held StringFormat. WriteToXml saves
 * the text and foreground colour as XML attributes and ReadFromXml reads them back; the colour
 * also has XmlSerializer forms.
 */
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System;
namespace VisualGraph
{
    public class DrawText : DrawRectangle
    {
        #region field

        private Color _linecolor = Color.Black;
        private int _alpha = 0;
        private int _FillAlpha = 0;
        private Font _font = null;
        private FontTC55C mFontTc55 = FontTC55C.字体16;
        private int _FontSize = 12;
        /// <summary>
        /// The default format aligns Near horizontally and Far vertically, matching _alignment and
        /// _lineAlignment below.
        /// </summary>
        private StringFormat _stringFormat = new StringFormat { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Far };
        private string _text = "文本 标签";
        private string _MonitorValues = "";
        private int _zhengshu = 5;
        private int _xiaoshu = 0;
        private Color _foreColor = Color.Black;
        private StringAlignment _alignment = StringAlignment.Near;
        private StringAlignment _lineAlignment = StringAlignment.Far;

        #endregion
        #region property
        #region line properties
        public DrawText()
        {
            GraphType = GraphTypeCode.Text;

        }
        /// <summary>
        /// LineWidth and LineColor are auto-property overrides hidden from the property grid, so
        /// each holds its own value instead of running the base implementation.
        /// </summary>
        [Browsable(false)]
        public override int LineWidth { get; set; }

        [Browsable(false)]
        [XmlIgnore, Description("边缘色"), Category("背景与边缘"), DisplayName("线色")]
        public override Color LineColor { get; set; }

        [DisplayName("线透明度"), Description("调节线的透明度，透明度的范围在：0-255"),
       Category("背景与边缘"),
       Browsable(false)]
        public override int Alpha
        {
            get
            {
                return _alpha;
            }
            set
            {
                // A value from 0 to 255 is stored in _alpha, and any other value is ignored. Each
                // accepted value also forces LineStyle.Alpha to 0, so Alpha reports the stored
                // number while the line style keeps 0.
                if (value <= 255 && value >= 0)
                {

                    _alpha = value;
                    this.LineStyle.Alpha = 0;
                }
            }
        }
        #endregion
        #region brush properties

        /// <summary>
        /// FillColor is hidden and left out of XML, and as an auto-property override it holds its
        /// own value instead of running the base implementation.
        /// </summary>
        [DisplayName("背景填充色"), Description("背景填充色"),
       Category("背景与边缘"),
       Browsable(false)]
        [XmlIgnore]
        public override Color FillColor { get; set; }

        [DisplayName("背景透明度"), Description("调节背景的透明度，透明度的范围在：0-255"),
       Category("背景与边缘"),
       Browsable(false)]
        public override int FillAlpha
        {
            get
            {
                return _FillAlpha;
            }
            set
            {
                // FillAlpha works like Alpha: an accepted value from 0 to 255 goes to _FillAlpha
                // while FillStyle.FillAlpha is forced to 0, and an out-of-range value is ignored.
                if (value <= 255 && value >= 0)
                {
                    _FillAlpha = value;
                    this.FillStyle.FillAlpha = 0;
                }
            }
        }
        #endregion
        #region Text Properties
        /// <summary>
        /// Draw paints with this font but measures the box with a FontSize font in 幼圆. A font of
        /// another size or face therefore gets a box that does not match the painted text.
        /// </summary>
        [XmlIgnore, Description("字体"), Category("文本"),
       Browsable(false)]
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

        /// <summary>
        /// Maps 字体16, 字体24, 字体32 and 字体48 by member name to sizes 12, 18, 24 and 36 through
        /// FontSize, whose switch then sets this field again. An entry with no case is stored
        /// without changing the size.
        /// </summary>
        [DisplayName("字体大小"),
       XmlIgnore, Description("字体大小"), Category("文本")]
        public FontTC55C MFontTc55
        {
            get
            {
                return mFontTc55;
            }
            set
            {
                mFontTc55 = value;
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
                    default:
                        break;
                }
            }
        }
        [DisplayName("字体大小"),
       Category("文本"),
       Browsable(false),
       Description("字体大小")]
        public int FontSize
        {
            get
            {
                return _FontSize;
            }
            set
            {
                // A size outside 6 to 400 keeps the current one. A size inside the range rebuilds
                // _font first, so setting 20 builds a 20-point font that the switch below replaces
                // with a 12-point one.
                if (value >= 6 && value <= 400)
                {

                    _FontSize = value;
                    _font = new Font("幼圆", (float)_FontSize);
                }
                else
                {
                    _FontSize = this.FontSize;
                }
                // Only 12, 18, 24 and 36 are kept. Any other size resets FontSize to 12 and
                // selects 字体16, and _font is rebuilt at 12.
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
                        mFontTc55 = FontTC55C.字体16; _FontSize = 12; _font = new Font("幼圆", (float)_FontSize); break;
                }
            }
        }

        [Browsable(false)]
        public StringFormat StringFormat
        {
            get
            {
                return _stringFormat;
            }
            set
            {
                _stringFormat = value;
            }
        }

        /// <summary>
        /// Draw rewrites this value through BasicFun.QuanJiaoZhuanHuan on every paint, so a value
        /// read after drawing can differ from the one that was set.
        /// </summary>
        [Category("文本"),
       DisplayName("文本内容"),
       Description("文本内容")]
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
        private void _WriteTextValue()
        {
            this.Text = " 1";
            for (int i = 0; i < ZhengShu - 1; i++)
            {
                this.Text += "0";
            }
            if (XiaoShu > 0)
                this.Text += ".";
            for (int i = 0; i < XiaoShu; i++)
            {
                this.Text += "0";
            }
        }
        [Browsable(false)]
        public override string MonitorValues
        {
            get
            {
                return _MonitorValues;
            }
            set
            {
                _MonitorValues = value;
            }
        }
        /// <summary>
        /// Accepts 0 to 9, but only while its sum with XiaoShu stays at most 9; any other value
        /// keeps the old one. Each setter checks against the other's current value, so order
        /// matters. Going from 8 and 1 to 6 and 3 needs ZhengShu set first, because setting XiaoShu
        /// to 3 first gives a sum of 11 and is refused.
        /// </summary>
        [Browsable(false)]
        public int ZhengShu
        {
            get
            {
                return _zhengshu;
            }
            set
            {
                if (value >= 0 && value <= 9 && value + _xiaoshu <= 9)
                {
                    _zhengshu = value;
                }
                else
                {
                    _zhengshu = this.ZhengShu;
                }
            }
        }
        /// <summary>
        /// Accepts 0 to 3 under the same shared sum limit of 9; a rejected value leaves the old one
        /// in place.
        /// </summary>
        [Browsable(false)]
        public int XiaoShu
        {
            get
            {
                return _xiaoshu;
            }
            set
            {
                if (value >= 0 && value <= 3 && value + _zhengshu <= 9)
                {
                    _xiaoshu = value;
                }
                else
                {
                    _xiaoshu = this.XiaoShu;
                }
            }
        }
        [XmlIgnore, Description("文本颜色"), Category("文本"), DisplayName("文本颜色")]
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
        /// <summary>
        /// ForeColor is marked XmlIgnore, so this HTML colour string is the form XmlSerializer
        /// writes and reads back.
        /// </summary>
        [XmlElement("ForeColor"), Browsable(false)]
        public string ForeColorXmlWrapper
        {
            get
            {
                return ColorTranslator.ToHtml(_foreColor);
            }
            set
            {
                this._foreColor = ColorTranslator.FromHtml(value);
            }
        }
       /// <summary>
       /// Writes the red component as a decimal string. The empty setter lets XmlSerializer write
       /// the element, and a value read back is discarded. The G and B wrappers below work the same
       /// way.
       /// </summary>
       [Browsable(false)]//消息机制处理
        [XmlElement("ForeColorR")]
        public string ForeColorXmlWrapper1
        {
            get
            {
                return (this._foreColor.R.ToString());
            }
            set
            {
            }
        }
        [XmlElement("ForeColorG")]
        [Browsable(false)]//消息机制处理
        public string ForeColorXmlWrapper2
        {
            get
            {
                return (this._foreColor.G.ToString());
            }
            set
            {
            }
        }
        [XmlElement("ForeColorB")]
        [Browsable(false)]//消息机制处理
        public string ForeColorXmlWrapper3
        {
            get
            {
                return (this._foreColor.B.ToString());
            }
            set
            {
            }
        }

        /// <summary>
        /// Besides storing the field, the setter writes the value into the held StringFormat, which
        /// Draw uses directly. LineAlignment below does the same for the other axis.
        /// </summary>
        [Category("文本对齐"), Description("垂直面对齐方式"),
       Browsable(false)]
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
        [Description("水平面对齐方式"),
       Category("文本对齐"),
       Browsable(false)]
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
        #endregion
        #region Methods
       
        
        /// <summary>
        /// Draw changes state as well as painting. On every paint it rewrites Text and recomputes
        /// _width and _height from the measured text, so a size set from outside is overwritten at
        /// the next repaint.
        /// </summary>
        public override void Draw(System.Drawing.Graphics _canvas)
        {
            SelectName = "文本";
     
            // When no font has been set, one is built here at the current FontSize.
            if (_font == null)
            {
                _font = new System.Drawing.Font("幼圆",(float)_FontSize);
            }
           
            Rectangle rect = new Rectangle(new Point(0, 0), new Size(_width, _height));

            // A format set to null defaults to Near horizontally and Far vertically, matching the
            // field defaults.
            if (_stringFormat == null)
            {
                _stringFormat = new StringFormat();
                _stringFormat.Alignment = StringAlignment.Near;
                _stringFormat.LineAlignment = StringAlignment.Far;
            }
            SolidBrush sb = new SolidBrush(this._foreColor);

            Text = BasicFun.QuanJiaoZhuanHuan(Text);
            // The measurement uses a temporary 幼圆 font at FontSize, which is disposed straight
            // away, rather than _font.
            System.Drawing.Font SizeFont = new System.Drawing.Font("幼圆", (float)FontSize);
            System.Drawing.SizeF Text_Size = _canvas.MeasureString(Text, SizeFont);
            SizeFont.Dispose();
            // For product types starting with "M", the box takes the measured width and 90% of the
            // measured height. The width is capped at SysPara.Width only once it passes
            // SysPara.Width + 1, so a 120.7 by 20.4 measurement gives 120 by 18.
            if (ProductType_Select.ProductType.StartsWith("M"))//M
            {
                _width =  (int)Text_Size.Width;
                if (_width > SysPara.Width + 1)
                {
                    _width = SysPara.Width;
                }
                _height = (int)(Text_Size.Height*0.9);
             }
            else
            {
                // For other types, a font below 25 on a box narrower than SysPara.Width gets
                // padding: 5 pixels of width, capped at SysPara.Width, and 3 of height. A 120.7 by
                // 20.4 measurement then gives 125 by 23. A larger font, or a box already at full
                // width, takes the truncated measurement with the same cap as above.
                if (FontSize < 25 && _width < SysPara.Width)
                {
                    _width = (int)Text_Size.Width + 5;
                    if (_width > SysPara.Width)
                    {
                        _width = SysPara.Width;
                    }
                    _height = (int)Text_Size.Height + 3;
                }
                else
                {
                    _width = (int)Text_Size.Width;
                    if (_width > SysPara.Width + 1)
                    {
                        _width = SysPara.Width;
                    }
                    _height = (int)Text_Size.Height;
                }

            }
           
            _canvas.TranslateTransform(_startPoint.X, _startPoint.Y);
            _canvas.RotateTransform(_angle);
            _canvas.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // The text is anchored at the point (0, measured height) rather than in a rectangle,
            // so the StringFormat alignments apply around that point. With the default Far line
            // alignment, the text sits above the point and inside the box.
            _canvas.DrawString(_text, _font, sb, 0,Text_Size.Height, _stringFormat);
            sb.Dispose();
            // The rotation is undone before the translation, the reverse of the order they were
            // applied in, leaving the Graphics as it came in for the next object.
            _canvas.RotateTransform(-_angle);
            _canvas.TranslateTransform(-_startPoint.X, -_startPoint.Y);
            
        }

        /// <summary>
        /// reload
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="xmlElement"></param>
        public override void WriteToXml(XmlDocument xmlDoc,XmlElement xmlElement)
        {
            // The base attributes are written first, then ForeColor and Text. ReadFromXml reads
            // the same attribute names, so renaming one here needs the same change there.
            base.WriteToXml (xmlDoc,xmlElement);
            xmlElement.SetAttribute("ForeColor",ColorConverter.SerializeColor(_foreColor));
            xmlElement.SetAttribute("Text",_text);
        }

        public override void ReadFromXml(XmlElement xmlElement)
        {
            // Mirrors WriteToXml by reading the base attributes first. The text is assigned to
            // _text directly rather than through the Text property.
            base.ReadFromXml (xmlElement);
            string colorString=xmlElement.GetAttribute("ForeColor");
            _foreColor=ColorConverter.DeserializeColor(colorString);
            _text=xmlElement.GetAttribute("Text");
        }

        #endregion
        #region clone method

        /// <summary>
        /// get a drawtext for clone
        /// </summary>
        /// <returns></returns>
        public object CloneText()
        {
            DrawText drawText = new DrawText();
            drawText.Font = this._font;
            // The FontSize setter only keeps 12, 18, 24 or 36, so this assignment always builds a
            // new font. It replaces the reference copied just above, leaving the clone with its
            // own font object.
            drawText.FontSize = this._FontSize;
            drawText.ForeColor = this._foreColor;
            // The clone gets its own copy of the StringFormat, so alignment changes stay apart.
            drawText.StringFormat = (StringFormat)this._stringFormat.Clone();
            drawText.Text = this._text;
            // The size and position are copied, but the clone's next Draw recomputes its width and
            // height from its text.
            drawText.Width = this._width;
            drawText.Height = this._height;
            drawText.X = this._X;
            drawText.Y = this._Y;
            drawText.StartPoint = this._startPoint;
            return drawText;
        }
        #endregion
    }
}
