/*
 * A canvas object that paints a sample value for a chosen data type, centred inside its own
 * rectangle. Setting EditDateTypeName replaces Text with a sample of that type. The MFontTc55 and
 * FontSize setters keep each other in step, so the size always ends at one of four values. Draw
 * creates the font and a centred format only when they are missing, then paints Text after moving
 * and rotating the Graphics to the object's start point and angle. The foreground colour goes to
 * XML as an HTML colour string that reads back, and again as separate R, G and B values that are
 * write-only.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing.Printing;

using System.Xml;
using System.Windows.Forms;
using System.Drawing;
namespace VisualGraph
{
   public  class DrawLineEdit: DrawRectangle
    {
        private Color _linecolor = Color.Black;
        private Font _font = null;
        private FontTC55C mFontTc55 = FontTC55C.字体16;
        private int _FontSize = 12;
        private EditDateType _editDateTypeName = EditDateType.整数5位;
        private StringFormat _stringFormat = null;
        private string _text = "10000";
        private Color _foreColor = Color.Black;
        /// <summary>
        /// Tags the object with the LineEdit graph type and event type 2. The starting text
        /// "10000", size 12 and type 整数5位 already agree with one another.
        /// </summary>
        public DrawLineEdit()
        { 
            GraphType = GraphTypeCode.LineEdit;
            EventType = 2;
        }
              
        #region line properties
    
        /// <summary>
        /// This property and the next three are auto-property overrides hidden from the property
        /// grid, so each holds its own value instead of running the base implementation.
        /// </summary>
        [DisplayName("线宽"),
       Description("边缘宽"),
       Category("背景与边缘")]
        [Browsable(false)]
        public override int LineWidth { get; set; }

        /// <summary>
        /// XmlIgnore keeps the line colour out of XML serialization.
        /// </summary>
        [DisplayName("边框颜色"),
       Description("边缘颜色"),
       Category("背景与边缘")]
        [Browsable(false)]
        [XmlIgnore]
        public override Color LineColor { get; set; }
    
        [DisplayName("线透明度"), 
       Description("调节线的透明度，透明度的范围在：0-255"),
       Category("背景与边缘")]
        [Browsable(false)]
        public override int Alpha { get; set; }

        [DisplayName("背景透明度"),
       Description("调节背景的透明度，透明度的范围在：0-255"),
       Category("背景与边缘")]
        [Browsable(false)]
        public override int FillAlpha { get; set; }
        #endregion
        #region Brush properties
        /// <summary>
        /// Assigning a font here changes what Draw paints with but leaves FontSize alone, so the
        /// two can disagree until FontSize is next set to a value from 6 to 400, which rebuilds the
        /// font.
        /// </summary>
        [XmlIgnore]
        [DisplayName("字体"), 
       Description("字体"),
       Category("文本")]
        [Browsable(false)]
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
        /// 字体16, 字体24, 字体32 and 字体48 map to sizes 12, 18, 24 and 36 through the FontSize setter,
        /// whose switch then sets this field again to the same entry. An entry with no case is
        /// stored without changing the size.
        /// </summary>
        [DisplayName("字体大小"),
       Category("文本")]
        [XmlIgnore]
        [Description("字体大小")]
        public FontTC55C MFontTc55
        {
            get
            {
                return mFontTc55;
            }
            set
            {
                mFontTc55 = value;
                // The match is on the enum member's name as text, so a renamed member falls
                // through to the default case.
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
                // A size outside 6 to 400 keeps the current one; with the size at 18, setting 500
                // leaves 18 and 字体24. A size inside the range rebuilds _font first, so setting 20
                // builds a 20-point font that the switch below then replaces with a 12-point one.
                if (value >= 6 && value <= 400)
                {

                    _FontSize = value;
                    _font = new Font("幼圆",(float)_FontSize);
                }
                else
                {
                    _FontSize = this.FontSize;
                }
                // Only 12, 18, 24 and 36 are kept, each paired with its FontTC55C entry. Any other
                // size falls back to 12 with 字体16, and _font is rebuilt at 12.
                switch(_FontSize)
                {
                    case 12:
                        mFontTc55= FontTC55C.字体16;break;
                    case 18:
                        mFontTc55 = FontTC55C.字体24; break;
                    case 24:
                        mFontTc55 = FontTC55C.字体32; break;
                    case 36:
                        mFontTc55 = FontTC55C.字体48; break;
                    default:
                        mFontTc55 = FontTC55C.字体16;_FontSize = 12;_font = new Font("幼圆",(float)_FontSize);break; 
                }
            }
        }

        /// <summary>
        /// Setting the type overwrites Text with a sample of that type, such as "1000" for 整数4位 or
        /// "10000.000" for 浮点53, and a type with no case gives "0". Any other text has to be
        /// assigned after this property.
        /// </summary>
        [Browsable(false)]//界面设计改变
        public EditDateType EditDateTypeName
        {
            get
            {
                return _editDateTypeName;
            }
            set
            {
                _editDateTypeName = value;
                switch(_editDateTypeName)
                {
                    case EditDateType.整数1位:
                        this.Text = "1";break;
                    case EditDateType.整数2位:
                        this.Text = "10"; break;
                    case EditDateType.整数3位:
                        this.Text = "100"; break;
                    case EditDateType.整数4位:
                        this.Text = "1000"; break;
                    case EditDateType.整数5位:
                        this.Text = "10000"; break;
                    case EditDateType.整数6位:
                        this.Text = "100000"; break;
                    case EditDateType.整数7位:
                        this.Text = "1000000"; break;
                    case EditDateType.整数8位:
                        this.Text = "10000000"; break;
                    case EditDateType.有效_禁止:
                        this.Text = "有效"; break;
                    case EditDateType.常开_常闭:
                        this.Text = "常开"; break;
                    case EditDateType.通_断:
                        this.Text = "通"; break;
                    case EditDateType.轴类型:
                        this.Text = "Ｘ"; break;
                    case EditDateType.浮点53:
                        this.Text = "10000.000"; break;
                    case EditDateType.过开关_不过开关:
                        this.Text = "过开关"; break;
                    case EditDateType.连续_单步:
                        this.Text = "连续"; break;
                    case EditDateType.连续_点动:
                        this.Text = "连续"; break;
                    case EditDateType.高速_低速:
                        this.Text = "高速"; break;
                    case EditDateType.开启_关闭:
                        this.Text = "关闭"; break;
                    default:
                        this.Text = "0";break;
                }
            }
        }
       
        /// <summary>
        /// Setting this to null makes the next Draw build a fresh format centred both ways.
        /// </summary>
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

        [Description("文本内容"),
       Category("文本"),
       DisplayName("文本内容"),
       Browsable(false)]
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

        [XmlIgnore]
        [Description("文本颜色"),
       Category("文本"),
       DisplayName("文本颜色")]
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
        /// ForeColor is marked XmlIgnore, so this HTML colour string is the form the XML serializer
        /// writes and reads back.
        /// </summary>
        [XmlElement("ForeColor")]
        [Browsable(false)]
        public string ForeColorXmlWrapper
        {
            get
            {
                return ColorTranslator.ToHtml(this._foreColor);
            }
            set
            {
                this._foreColor = ColorTranslator.FromHtml(value);
            }
        }

        /// <summary>
        /// Writes the red component as a decimal string. The empty setter lets the XML serializer
        /// still write the element, and a value read back is discarded. The G and B wrappers below
        /// work the same way.
        /// </summary>
        [Browsable(false)]//交互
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
        [Browsable(false)]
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
        [Browsable(false)]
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
        #endregion
        #region Methods

        /// <summary>
        /// base.Draw runs first, so the text is painted over whatever the base class draws. A Font
        /// or StringFormat assigned from outside is kept, because each is created here only when it
        /// is null.
        /// </summary>
        public override void Draw(System.Drawing.Graphics _canvas)
        {
            base.Draw(_canvas);
            SelectName = "数据编辑";
            
            if (_font == null)
                _font = new System.Drawing.Font("幼圆", (float)12);
            // The rectangle is in local coordinates because the Graphics is moved to _startPoint
            // and rotated before drawing. The text therefore centres in the object's box and turns
            // with it.
            Rectangle rect = new Rectangle(new Point(0, 0), new Size(_width, _height));
          
            if (_stringFormat == null)
            {
                _stringFormat = new StringFormat();
                _stringFormat.Alignment = StringAlignment.Center;
                _stringFormat.LineAlignment = StringAlignment.Center;
            }
            SolidBrush sb = new SolidBrush(this._foreColor);


            _canvas.TranslateTransform(_startPoint.X, _startPoint.Y);
            _canvas.RotateTransform(_angle);
            _canvas.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            _canvas.DrawString(_text, _font, sb, rect, _stringFormat);
            sb.Dispose();
            // The rotation is undone before the translation, the reverse of the order they were
            // applied in. This leaves the Graphics as it came in for the next object drawn on it.
            _canvas.RotateTransform(-_angle);
            _canvas.TranslateTransform(-_startPoint.X, -_startPoint.Y);

        }
        #endregion
        #region clone method

        /// <summary>
        /// get a lineedit for clone
        /// </summary>
        /// <returns></returns>
        public object CloneLineEdit()
        {
            DrawLineEdit lineEdit = new DrawLineEdit();
            lineEdit.Width = this._width;
            lineEdit.Height = this._height;
            lineEdit.StartPoint = this._startPoint;
            lineEdit.FillColor = this._fillColor;
            // Because the size is always one of the four kept values, this assignment builds the
            // clone its own font rather than sharing this object's.
            lineEdit.FontSize = this._FontSize;
            lineEdit.ForeColor = this._foreColor;
            lineEdit.Text = this.Text;
            // EditDateTypeName is assigned after Text, and its setter replaces Text with the
            // sample for that type, so the clone's Text ends up as that sample.
            lineEdit.EditDateTypeName = this.EditDateTypeName;
            return lineEdit;
        }
        #endregion
    }
}
