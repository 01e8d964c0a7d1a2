/*
 * Builds a clickable button shape on top of DrawRectangle: an optional picture scaled to the
 * button's size, centred text in a chosen font and colour, optional rounded corners, and a
 * transparent mode. The mImage setter loads a picture from _buttonPath into _originalImage, and
 * ResizeImage keeps a scaled copy in _image that Draw paints before the text. FontSize and
 * MFontTc55 keep each other in step through their setters. Colours are saved both through
 * XmlSerializer wrapper properties and through WriteToXml/ReadFromXml attributes. CloneButton
 * copies the visible settings into a new instance through the public setters, so their checks run
 * again.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
namespace VisualGraph
{
    [Serializable]
    public class DrawButton : DrawRectangle
    {
        /// <summary>
        /// Static, so one working folder is shared by every button; the mImage setter keeps only
        /// the file name of whatever it is given and joins it to this folder with a backslash.
        /// </summary>
        public static string _buttonPath = "";//按钮所在工作路径
        /// <summary>
        /// _mImage holds the composed folder-plus-name path, while _mPicture holds only the bare
        /// file name taken from it.
        /// </summary>
        string _mImage;
        string _mPicture;
        /// <summary>
        /// Size the scaled _image was last built for; Draw compares it with the current width and
        /// height to decide when to rebuild the scaled picture.
        /// </summary>
        private Rectangle rectangle;
        private System.Drawing.Bitmap _originalImage;//原始图像
        private System.Drawing.Bitmap _image = null;//按比例调整过的图像
        private string _path = "";
        private Font _font = null;
        private FontTC55C mFontTc55 = FontTC55C.字体16;
        private int _FontSize = 12;
        private ButtonStyle mButtonStyle = ButtonStyle.不透明;
        private bool mTransparent = false;
        private Color _fillColorPressed = Color.LightSkyBlue;
        private int _cornerRadius = 0;
        private StringFormat _stringFormat = null;
        protected string _text = "按钮";
        private Color _foreColor = Color.Black;
        protected ButtonPermissionType _buttonPermissionTypeName = ButtonPermissionType.无;
        private int _permissionTimes = 1;
        /// <summary>
        /// Marks the shape as a button that reacts to clicks; every other setting starts from the
        /// field initialisers above.
        /// </summary>
        public DrawButton()
            : base()
        {
            this.GraphType = GraphTypeCode.Button;
            this.EventType = EventTypeCode.Click;
        }

        [Browsable(false)]
        [DisplayName("图片")]
        [Editor(typeof(PropertyGridFileItem), typeof(UITypeEditor))]
        [Category("选择一个图片")]
        public String mImage
        {
            get { return _mImage; }
            // Any path is reduced to its file name and looked up in _buttonPath, so a picture
            // outside that folder fails to load even if the given full path exists.
            set
            {
                try
                {
                    string fileName = System.IO.Path.GetFileName(value);
                    _mImage = _buttonPath + @"\" + fileName;
                    _mPicture = System.IO.Path.GetFileName(_mImage);
                    // The bytes are read first and wrapped in a MemoryStream, so the Bitmap is
                    // built from memory rather than from the file path.
                    this.TheImage = new Bitmap(new MemoryStream(File.ReadAllBytes(_mImage)), false);
                }
                catch
                {
                    // The failure is only reported and cleared when a picture was already shown;
                    // on a first failed load nothing is shown, _image stays null and _mImage keeps
                    // the composed path.
                    if (this._image != null)
                    {
                        MessageBox.Show("图片打开路径无效,请把图片放在工程目录中");
                        _mImage = "";
                        _image = null;
                    }
                }
            }
        }
        [Browsable(false)]
        public string mPicture
        {
            get { return _mPicture; }
            set { _mPicture = value; }
        }
        [System.Xml.Serialization.XmlIgnore()]
        [Browsable(false)]
        public System.Drawing.Bitmap TheImage
        {
            // Every read rescales _originalImage to the stored rectangle, so each access rebuilds
            // the scaled bitmap.
            get
            {
                ResizeImage(this.rectangle.Width, this.rectangle.Height);
                return _image;
            }
            set
            {
                // Rect is first set from the current start point and size, so the scaled copy made
                // next matches the button as it is now.
                this.Rect = new Rectangle(new Point(this.StartPoint.X, this.StartPoint.Y), new Size(this.Width, this.Height));
                this._originalImage = value;
                ResizeImage(this.rectangle.Width, this.rectangle.Height);
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        [Browsable(false)]
        public Rectangle Rect
        {
            get { return this.rectangle; }
            set { this.rectangle = value; }
        }
        [Browsable(false)]
        [System.Xml.Serialization.XmlIgnore()]
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }
        /// <summary>
        /// Scales _originalImage to width by height into _image and records the full path. Any
        /// failure, such as a zero size, is swallowed and leaves _image unchanged.
        /// </summary>
        protected void ResizeImage(int width, int height)
        {
            try
            {
                // With no original picture loaded, _image and Path are left as they are.
                if (this._originalImage != null)
                {
                    Bitmap bmp = new Bitmap(_originalImage, new Size(width, height));
                    _image = (Bitmap)bmp.Clone();
                    bmp.Dispose();
                    // Path records the full form of _mImage only after a successful scale.
                    Path = System.IO.Path.GetFullPath(_mImage);
                }
            }
            catch
            {
            }
        }

        [DisplayName("文本字体")]
        [Category("文本")]
        [Description("文本字体")]
        [System.Xml.Serialization.XmlIgnore()]
        [Browsable(false)]
        public Font Font
        {
            get { return _font; }
            set { _font = value; }
        }

        [Category("文本")]
        [DisplayName("字体大小")]
        [System.Xml.Serialization.XmlIgnore()]
        [Description("字体大小")]
        public FontTC55C MFontTc55
        {
            get { return mFontTc55; }
            // Each choice maps to a point size through the FontSize setter, for example 字体32 gives
            // 24, and that setter writes mFontTc55 back with the same value; any other member
            // leaves the size as it is.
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

        [Category("文本")]
        [Browsable(false)]
        [Description("字体大小")]
        [DisplayName("字体大小")]
        public Int32 FontSize
        {
            get { return _FontSize; }
            // Sizes from 6 to 400 are stored and build a new 幼圆 font; out-of-range values keep the
            // old size and font.
            set
            {
                if (value >= 6 && value <= 400)
                {
                    _FontSize = value;
                    _font = new Font(@"幼圆", (float)_FontSize);
                }
                else
                {
                    // The property returns _FontSize, so this line leaves the stored size as it
                    // was.
                    _FontSize = this.FontSize;
                }
                //下面是换算字体大小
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
                    // A size outside the four known ones is snapped back to 12 and 字体16 here; for
                    // example 20 first builds a 20-point font above, then ends with _FontSize 12
                    // while _font stays at 20.
                    default:
                        mFontTc55 = FontTC55C.字体16;
                        _FontSize = 12;
                        break;
                }
            }
        }
        //负责按钮透明
        [Description("按钮分为两种1-透明;2-不透明")]
        [DisplayName("按钮类型")]
        [Category("是否透明")]
        public bool Transparent
        {
            get
            {
                return mTransparent;
            }
            // Turning transparency on always applies the dashed line and zero fill alpha; turning
            // it off restores a solid line and full alpha only when the style was 透明, so other
            // styles are left untouched.
            set
            {
                mTransparent = value;
                if (mTransparent == true)
                {
                    this.mButtonStyle = ButtonStyle.透明;
                    this.LineStyle.DashStyle = DashStyle.Dash;
                    this.FillStyle.FillAlpha = 0;
                }
                else
                {
                    if (this.mButtonStyle == ButtonStyle.透明)
                    {
                        this.LineStyle.DashStyle = DashStyle.Solid;
                        this.FillStyle.FillAlpha = 255;
                        this.mButtonStyle = ButtonStyle.不透明;
                    }
                }
            }
        }

        [Category("背景与边缘")]
        [System.Xml.Serialization.XmlIgnore()]
        [DisplayName("按下时的背景色")]
        [Description("背景填充色")]
        public Color FillColorPressed
        {
            get { return _fillColorPressed; }
            set { _fillColorPressed = value; }
        }
        [Browsable(false)]
        [System.Xml.Serialization.XmlElement("FillColorPressed")]
        public string FillColorPressedXmlWrapper
        {
            // XmlSerializer stores the pressed colour through this HTML-form string;
            // ColorTranslator turns it back into a Color when read.
            get { return ColorTranslator.ToHtml(_fillColorPressed); }
            set { _fillColorPressed = ColorTranslator.FromHtml(value); }
        }
        [System.Xml.Serialization.XmlElement("FillColorPressedR")]
        [Browsable(false)]
        public string FillColorPressedXmlWrapper1
        {
            // The R, G and B elements are written on save, but their setters do nothing, so on
            // load the colour comes only from the HTML element.
            get { return _fillColorPressed.R.ToString(); }
            set { }
        }
        [Browsable(false)]
        [System.Xml.Serialization.XmlElement("FillColorPressedG")]
        public string FillColorXmlPressedWrapper2
        {
            get { return _fillColorPressed.G.ToString(); }
            set { }
        }
        [Browsable(false)]
        [System.Xml.Serialization.XmlElement("FillColorPressedB")]
        public string FillColorXmlPressedWrapper3
        {
            get { return _fillColorPressed.B.ToString(); }
            set { }
        }

        [Description("4个圆形倒角的半径，有圆角就不能有边线，无圆角才能有边线")]
        [Category("背景与边缘")]
        [DisplayName("圆角半径")]
        public int CornerRadius
        {
            get
            {
                return _cornerRadius;
            }
            set
            {
                // The limit is half the shorter side of the inherited Rectangle; for a 40 by 100
                // shape R is 40, so 0 and 2 to 20 are accepted, while 1 and anything else keep the
                // old radius.
                int R = Rectangle.Height;
                if (Rectangle.Width < R) R = Rectangle.Width;
                if ((value >= 0 && value <= R / 2) && value != 1)
                {
                    _cornerRadius = value;
                }
                else

                    _cornerRadius = this.CornerRadius;
            }
        }

        [Browsable(false)]
        public StringFormat StringFormat
        {
            get { return _stringFormat; }
            set { _stringFormat = value; }
        }
        [Category("文本")]
        [DisplayName("文本内容")]
        [Description("文本内容")]
        public virtual string Text
        {
            get { return _text; }
            set { _text = value; }
        }
        [DisplayName("文本颜色")]
        [System.Xml.Serialization.XmlIgnore()]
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
        [System.Xml.Serialization.XmlElement("ForeColor")]
        [Browsable(false)]
        public string ForeColorXmlWrapper
        {
            // Same scheme as the pressed colour: the HTML string is what XmlSerializer restores,
            // and the R, G and B elements below are written only.
            get { return ColorTranslator.ToHtml(_foreColor); }
            set { _foreColor = ColorTranslator.FromHtml(value); }
        }
        [Browsable(false)]
        [System.Xml.Serialization.XmlElement("ForeColorR")]
        public string ForeColorXmlWrapper1
        {
            get { return _foreColor.R.ToString(); }
            set { }
        }
        [System.Xml.Serialization.XmlElement("ForeColorG")]
        [Browsable(false)]
        public string ForeColorXmlWrapper2
        {
            get { return _foreColor.G.ToString(); }
            set { }
        }
        [System.Xml.Serialization.XmlElement("ForeColorB")]
        [Browsable(false)]
        public string ForeColorXmlWrapper3
        {
            get { return _foreColor.B.ToString(); }
            set { }
        }

        /// <summary>
        /// 形成按钮的路径
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="radius"></param>
        /// <returns></returns>
        private GraphicsPath GetRoundedRectPath(Rectangle rect, int radius, GraphicsPath path)
        {
            // Each corner gets a 90-degree arc in a square of side twice the radius, moved to each
            // corner in turn clockwise from the top-left.
            int diameter = 2 * radius;
            Rectangle arc = new Rectangle(rect.Location, new Size(diameter, diameter));

            // Top-left arc
            path.AddArc(arc, 180, 90);

            // Top-right arc
            arc.X = rect.Right - diameter;
            path.AddArc(arc, 270, 90);

            // Bottom-right arc
            arc.Y = rect.Bottom - diameter;
            path.AddArc(arc, 0, 90);

            // Bottom-left arc
            arc.X = rect.Left;
            path.AddArc(arc, 90, 90);
            // Closing the figure adds the straight edges that join the four arcs into one outline.
            path.CloseFigure();

            return path;
        }
        protected override void AddShapeToPath(GraphicsPath path)
        {
            //判断按钮是不是超出了图层范围
            if (this.X + _width >= SysPara.Width)
            {
                // Moves the shape back inside the layer; with SysPara.Width 800 and _width 100, X
                // 750 becomes 699, and the bottom edge is treated the same way.
                this.X = SysPara.Width - _width - 1;
            }
            if ((this.Y + this._height)  >= SysPara.Height)
            {
                this.Y = SysPara.Height - _height - 1;
            }
            // The outline uses _startPoint and the current size, so it is rounded only when
            // _cornerRadius is above zero.
            Rectangle rect = new Rectangle(_startPoint, new Size(_width, _height));
            //如果定义了圆角就按钮赋予圆形按钮绘制路径，没有圆角的按屋原始矩形绘制
            if (_cornerRadius > 0)
                GetRoundedRectPath(rect, _cornerRadius, path);
            else path.AddRectangle(rect);
            this.SelectName = "矩形";
        }

        public override void Draw(Graphics _canvas)
        {
            // Zeroing LineWidth before base.Draw keeps rounded buttons free of a border.
            if (_cornerRadius > 0)
            {
                this.LineWidth = 0;//一旦设计为圆角，不允许有边框
            }
            base.Draw(_canvas);
            this.SelectName = "按钮";
            if (_font == null)
            {
                _font = new Font(@"幼圆", 12.0f);
            }
            // The rectangle sits at the origin because the canvas is moved to the start point
            // before the picture is painted.
            Rectangle rect=new Rectangle(new Point(0,0),new Size(_width,_height));
            // Built once and kept, centring the text on both axes at the point given to
            // DrawString.
            if (_stringFormat == null)
            {
                _stringFormat = new StringFormat();
                _stringFormat.Alignment = StringAlignment.Center;
                _stringFormat.LineAlignment = StringAlignment.Center;
            }
            int uppercase = 0;
            for (int i = 0; i < Text.Length;i++ )
            {
                string s = Text.Substring(i, 1);
                if ( System.Text.RegularExpressions.Regex.IsMatch(s.Trim(), "^[A-Z]+$"))
                {
                    uppercase++;
                }
            }
            // The converted text is written back through the Text property, so the stored text
            // changes on each draw.
            Text = BasicFun.QuanJiaoZhuanHuan(Text);
            SolidBrush font_brush = new SolidBrush(_foreColor);
            SolidBrush back_brush = new SolidBrush(FillColor);
            // Translating first and rotating second makes the button turn about its own start
            // point; the two transforms are undone in reverse order after drawing.
            _canvas.TranslateTransform(this._startPoint.X, this._startPoint.Y);
            _canvas.RotateTransform(this._angle);
            if (this._image==null)
            {
            }
            else
            {
                _canvas.DrawImage(this._image, new Point(rect.X, rect.Y));
                // The picture is painted at its old size first; if the button was resized, the
                // scaled copy is rebuilt here and shows on the next draw.
                if (this.Rect.Height != rect.Height || this.Rect.Width != rect.Width)
                {
                    this.Rect = rect;
                    ResizeImage(this.Rect.Width, this.Rect.Height);
                }
            }
            // Drawn after the picture so the text stays on top, at the button's centre in the
            // translated and rotated space.
            _canvas.DrawString(_text, _font, font_brush, _width / 2, _height/2, _stringFormat);
            _canvas.RotateTransform(-_angle);
            _canvas.TranslateTransform(-this._startPoint.X, -this._startPoint.Y);
            font_brush.Dispose();
            back_brush.Dispose();
        }

        public override void WriteToXml(XmlDocument xmlDoc, XmlElement xmlElement)
        {
            // Adds the text colour and the text as attributes to whatever the base shape writes.
            base.WriteToXml(xmlDoc, xmlElement);
            xmlElement.SetAttribute("ForeColor", ColorConverter.SerializeColor(this._foreColor));
            xmlElement.SetAttribute("Text", this._text);
        }
        public override void ReadFromXml(XmlElement xmlElement)
        {
            base.ReadFromXml(xmlElement);
            this._foreColor = ColorConverter.DeserializeColor(xmlElement.GetAttribute("ForeColor"));
            // GetAttribute returns an empty string when the attribute is absent, so such a file
            // gives an empty button text.
            this._text = xmlElement.GetAttribute("Text");
        }
        public static string ImageToString(Image img)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // Every image is re-encoded as JPEG before the base64 step, whatever format it
                // had.
                img.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                return Convert.ToBase64String(ms.ToArray());
            }
        }
        public Object CloneButton()
        {
            DrawButton objectClone = new DrawButton();
            // Going through the mImage setter reloads the picture from _buttonPath by file name
            // instead of sharing the loaded bitmap.
            objectClone.mImage = this._mImage;
            objectClone.Font = this._font;
            objectClone.ForeColor = this._foreColor;
            // FontSize runs after Font, so for a size from 6 to 400 the setter replaces the copied
            // Font with a new 幼圆 font at that size.
            objectClone.FontSize = this._FontSize;
            objectClone.FillColorPressed = this._fillColorPressed;
            // The same StringFormat object is shared by the original and the clone.
            objectClone.StringFormat = this._stringFormat;
            objectClone.Text = this._text;
            objectClone.StartPoint = this._startPoint;
            objectClone.Width = this._width;
            objectClone.Height = this._height;
            objectClone.FillColor = this._fillColor;
            objectClone.LineWidth = this.LineWidth;
            // Set last and passed through the CornerRadius check, so a radius is kept only if it
            // fits the clone's bounds at this point.
            objectClone.CornerRadius = this._cornerRadius;
            return objectClone;
        }

        [Browsable(false)]
        public ButtonPermissionType ButtonPermissionTypeName
        {
            get { return _buttonPermissionTypeName; }
            set { _buttonPermissionTypeName = value; }
        }
        [Browsable(false)]
        public int PermissionTimes
        {
            get
            {
                return _permissionTimes;
            }
            set
            {
                // Accepts 1 to 99998; any other value keeps the current count.
                if (value > 0 && value < 99999)
                {
                    _permissionTimes = value;
                }
                else
                {
                    _permissionTimes = PermissionTimes;
                }
            }
        }
    }
}
