/*
 * Shows the current time as text at the control's start point. The rectangle's border and fill
 * properties are hidden, and the size is recomputed from the measured text on every Draw. Font
 * size is kept in two linked forms: the MFontTc55 choice and the point size FontSize, and each
 * setter updates the other. Persistence runs through two paths: WriteToXml/ReadFromXml store the
 * color and display format as attributes, while the XmlSerializer attributes on the properties
 * decide which members a serializer writes. CloneRTC builds a copy through the public setters, so
 * the font is rebuilt on the copy.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;

namespace VisualGraph
{
    /// <summary>
    /// 实时时钟：按显示格式显示当前时间
    /// </summary>
    public class DrawRTC : DrawRectangle
    {
        private Font _font = null;
        private FontTC55C mFontTc55 = FontTC55C.字体16;
        private int _FontSize = 12;
        private Color _foreColor = Color.Black;
        private RTC_Format _rtcFormat = RTC_Format.年月日时分秒;

        public DrawRTC()
        {
            GraphType = GraphTypeCode.RTC;
        }

        #region 时钟不画边缘和背景
        /// <summary>
        /// These overrides are hidden from the property grid. The two colors are also excluded from
        /// XmlSerializer output, because the clock draws only text.
        /// </summary>
        [Browsable(false)]
        public override int LineWidth { get; set; }
        [Browsable(false)]
        [XmlIgnore]
        public override Color LineColor { get; set; }
        [Browsable(false)]
        public override int Alpha { get; set; }
        [Browsable(false)]
        [XmlIgnore]
        public override Color FillColor { get; set; }
        [Browsable(false)]
        public override int FillAlpha { get; set; }
        #endregion

        [XmlIgnore, Browsable(false), Description("字体"), Category("文本")]
        public Font Font
        {
            get { return _font; }
            set { _font = value; }
        }

        /// <summary>
        /// This property and FontSize mirror each other. Setting 字体16, 字体24, 字体32 or 字体48 sets
        /// FontSize to 12, 18, 24 or 36, and that setter writes the same choice back to mFontTc55.
        /// </summary>
        [XmlIgnore]
        [Category("文本"), DisplayName("字体大小"), Description("字体大小")]
        public FontTC55C MFontTc55
        {
            get { return mFontTc55; }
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
                }
            }
        }

        [Browsable(false), DisplayName("字体大小"), Description("字体大小"), Category("文本")]
        public int FontSize
        {
            get { return _FontSize; }
            set
            {
                // A value from 6 to 400 rebuilds _font with the 幼圆 face at that size.
                if (value >= 6 && value <= 400)
                {
                    _FontSize = value;
                    _font = new Font("幼圆", _FontSize);
                }
                else
                {
                    _FontSize = FontSize;
                }
                // Only 12, 18, 24 and 36 are kept as they are. Any other value, for example 20,
                // ends with _FontSize at 12 and the 字体16 choice.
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
                        break;
                }
            }
        }

        [Category("时钟"), DisplayName("显示格式"), Description("年月日时分秒 或 时分秒")]
        public RTC_Format RTCFormat
        {
            get { return _rtcFormat; }
            set { _rtcFormat = value; }
        }

        [Description("文本颜色"), Category("文本"), XmlIgnore, DisplayName("文本颜色")]
        public Color ForeColor
        {
            get { return _foreColor; }
            set { _foreColor = value; }
        }
        /// <summary>
        /// The XML copy of the color uses ColorTranslator's HTML form: a name for named colors,
        /// otherwise #RRGGBB without alpha.
        /// </summary>
        [XmlElement("ForeColor"), Browsable(false)]
        public string ForeColorXmlWrapper
        {
            get { return ColorTranslator.ToHtml(_foreColor); }
            set { _foreColor = ColorTranslator.FromHtml(value); }
        }
        /// <summary>
        /// The R, G and B elements are written for output only; their setters ignore the value, so
        /// reading restores the color from ForeColor alone.
        /// </summary>
        [XmlElement("ForeColorR"), Browsable(false)]
        public string ForeColorXmlWrapper1
        {
            get { return _foreColor.R.ToString(); }
            set { }
        }
        [XmlElement("ForeColorG"), Browsable(false)]
        public string ForeColorXmlWrapper2
        {
            get { return _foreColor.G.ToString(); }
            set { }
        }
        [XmlElement("ForeColorB"), Browsable(false)]
        public string ForeColorXmlWrapper3
        {
            get { return _foreColor.B.ToString(); }
            set { }
        }

        /// <summary>
        /// 按显示格式得到的当前时间文本
        /// </summary>
        [Browsable(false), XmlIgnore]
        public string TimeText
        {
            get
            {
                // 时分秒 gives only the time, such as 14:05:09. Any other format gives the date as
                // well.
                if (_rtcFormat == RTC_Format.时分秒)
                    return DateTime.Now.ToString("HH:mm:ss");
                return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }

        public override void Draw(Graphics _canvas)
        {
            SelectName = "时钟";
            // A clock that was never given a font size gets one here from _FontSize, which starts
            // at 12.
            if (_font == null)
            {
                _font = new Font("幼圆", _FontSize);
            }
            string text = TimeText;
            // 控件大小随时间文本的大小
            SizeF s = _canvas.MeasureString(text, _font);
            // The width follows the text but is capped at the screen width SysPara.Width, 800 by
            // default. The height is not capped.
            _width = (int)s.Width;
            if (_width > SysPara.Width)
            {
                _width = SysPara.Width;
            }
            _height = (int)s.Height;
            Brush _brush = new SolidBrush(_foreColor);
            // Text is drawn at the origin of a moved and rotated canvas. The rotation and the move
            // are then undone in reverse order so that later drawing on the same Graphics uses the
            // original coordinates.
            _canvas.TranslateTransform(_startPoint.X, _startPoint.Y);
            _canvas.RotateTransform(_angle);
            _canvas.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            _canvas.DrawString(text, _font, _brush, 0, 0);
            _canvas.RotateTransform(-_angle);
            _canvas.TranslateTransform(-_startPoint.X, -_startPoint.Y);
            _brush.Dispose();
        }

        public override void WriteToXml(XmlDocument xmlDoc, XmlElement xmlElement)
        {
            base.WriteToXml(xmlDoc, xmlElement);
            // The base writes its own attributes first. The color is stored in ColorConverter's
            // tagged form and the format as its enum name.
            xmlElement.SetAttribute("ForeColor", ColorConverter.SerializeColor(_foreColor));
            xmlElement.SetAttribute("RTCFormat", _rtcFormat.ToString());
        }

        public override void ReadFromXml(XmlElement xmlElement)
        {
            base.ReadFromXml(xmlElement);
            // A missing ForeColor attribute reads as "" and gives Color.Empty. A missing RTCFormat
            // makes Enum.Parse throw, and the parse here is case-sensitive.
            _foreColor = ColorConverter.DeserializeColor(xmlElement.GetAttribute("ForeColor"));
            _rtcFormat = (RTC_Format)Enum.Parse(typeof(RTC_Format), xmlElement.GetAttribute("RTCFormat"));
        }

        public object CloneRTC()
        {
            DrawRTC rtc = new DrawRTC();
            // Going through the FontSize setter also rebuilds the copy's font. Only the listed
            // values are copied; other base members keep the new object's defaults.
            rtc.FontSize = _FontSize;
            rtc.ForeColor = _foreColor;
            rtc.RTCFormat = _rtcFormat;
            rtc.Width = _width;
            rtc.Height = _height;
            rtc.StartPoint = _startPoint;
            return rtc;
        }
    }
}
