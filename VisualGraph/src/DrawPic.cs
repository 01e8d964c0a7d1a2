/*
 * A canvas element that shows a bitmap picked from disk. PropertyGridFileItem opens a modal file
 * dialog, and the mImage setter rebuilds the path under _picPath and loads the bitmap. It then
 * hands the bitmap to TheImage, which sets Rect and scales _originalImage into _image. Draw moves
 * and rotates the canvas to the element's start point and angle, paints _image, then undoes both
 * transforms. When ProductType starts with "M", the element takes the bitmap's own size and is
 * pushed back inside SysPara's bounds. Line and fill styling are hidden from the grid and from
 * XML, and static helpers convert images to and from Base64 JPEG.
 */
using System;
using System.Drawing;
using System.Text;
using System.ComponentModel;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace VisualGraph
{
    public class DrawPic : DrawRectangle
    {
        string _mImage;
        string _mPicture;
        Rectangle rectangle;
        private int lineWidth;
        private Color lineColor;
        private int lineAlpha;
        private Color fillColor;
        private int fillAlpha;
        /// <summary>
        /// Folder put in front of every chosen file name. The chosen file's own folder is dropped,
        /// so a picture outside this folder fails to load and falls into the setter's catch block.
        /// </summary>
        public static string _picPath = "";


        [Category("背景与边缘")]
        [Description("边缘宽")]
        [DisplayName("线宽")]
        [Browsable(false)]
        [XmlIgnore]
        public override int LineWidth
        {
            get { return lineWidth; }
            set { lineWidth = value; }
        }
        [DisplayName("线色")]
        [Category("背景与边缘")]
        [Browsable(false)]
        [XmlIgnore]
        [Description("边缘色")]
        public override Color LineColor
        {
            get { return lineColor; }
            set { lineColor = value; }
        }
        [XmlIgnore]
        [Category("背景与边缘")]
        [DisplayName("线透明度")]
        [Browsable(false)]
        [Description("调节线的透明度，透明度的范围在：0-255")]
        public override int Alpha
        {
            get { return lineAlpha; }
            set { lineAlpha = value; }
        }

        [Description("背景填充色")]
        [DisplayName("背景填充色")]
        [Category("背景与边缘")]
        [Browsable(false)]
        [XmlIgnore]
        public override Color FillColor
        {
            get { return fillColor; }
            set { fillColor = value; }
        }
        [Category("背景与边缘")]
        [Browsable(false)]
        [XmlIgnore]
        [DisplayName("背景透明度")]
        [Description("调节背景的透明度，透明度的范围在：0-255")]
        public override int FillAlpha
        {
            get { return fillAlpha; }
            set { fillAlpha = value; }
        }

        public DrawPic() 
        {
            GraphType = GraphTypeCode.Pic;
        }

        [Editor(typeof(PropertyGridFileItem), typeof(UITypeEditor)),
        DisplayName("图片"),
        Category("选择一个图片")]
        public string mImage
        {
            get
            {
                return _mImage;
            }
            set
            {
                try
                {
                    // Only the bare file name is kept and is joined to _picPath below.
                    string filename = System.IO.Path.GetFileName(value);

                    // Counts bytes in the system default encoding, not characters. For example,
                    // "abcdefghi.bmp" is 13 bytes and is rejected in "M" mode, leaving _mImage
                    // unchanged.
                    int length = System.Text.Encoding.Default.GetByteCount(filename);

                    if (length > 12 && ProductType_Select.ProductType.StartsWith("M"))
                    {
                        MessageBox.Show("图片文件名长度不能够超过12个字符");
                    }
                    else
                    {
                        _mImage = _picPath + "\\" + filename;
                        _mPicture = System.IO.Path.GetFileName(_mImage);
                        // Reading the bytes first means the Bitmap is built on a MemoryStream
                        // rather than on the file path.
                        Bitmap bitmap = new Bitmap(new MemoryStream(File.ReadAllBytes(_mImage)), false);

                        if (ProductType_Select.ProductType.StartsWith("M"))
                        {
                            rectangle.Width = bitmap.Width;
                            rectangle.Height = bitmap.Height;
                            _width = bitmap.Width;
                            _height = bitmap.Height;

                            int x = StartPoint.X;
                            int y = StartPoint.Y;

                            // Shifts the element back so it ends at the canvas edge. For example,
                            // SysPara.Width 800, bitmap 300 and X 600 give x = 500. A bitmap wider
                            // than the canvas gives a negative x.
                            if (x + bitmap.Width > SysPara.Width)
                            {
                                x = SysPara.Width - bitmap.Width;
                            }

                            if (y + bitmap.Height > SysPara.Height)
                            {
                                y = SysPara.Height - bitmap.Height;
                            }

                            StartPoint = new Point(x, y);
                        }

                        // This must come after the size and StartPoint updates, because the
                        // TheImage setter builds Rect from StartPoint, Width and Height.
                        TheImage = bitmap;
                    }
                }
                catch
                {
                    // Any load failure lands here. The message is skipped when the file name was
                    // empty, so the path is only the folder and separator. Either way the element
                    // falls back to the placeholder.
                    if (_mImage != _picPath + "\\")
                    {
                        MessageBox.Show("图片打开路径无效,请把图片放在工程目录中");
                    }
                    _mImage = "";
                    _image = Resource1.ELTARA;
                }
            }
        }

        [Browsable(false)]
        public string mPicture
        {

            get
            {
                return _mPicture;
            }
            set
            {
                _mPicture = value;
            }
        }

        [Browsable(false), XmlIgnore]
        public Bitmap TheImage
        {
            get
            {
                // Each read rescales from _originalImage to the current Rect size.
                ResizeImage(rectangle.Width, rectangle.Height);
                return _image;
            }
            set
            {
                // Rect must be set before the images, because the image is scaled to Rect.
                Rect = new Rectangle(new Point(StartPoint.X, StartPoint.Y), new Size(Width, Height));
                // Keeping the unscaled source means every later resize starts from it and not from
                // an earlier scaled copy.
                _originalImage = value;
                ResizeImage(rectangle.Width, rectangle.Height);
                Path = System.IO.Path.GetFullPath(_mImage);
            }
        }
        [Browsable(false), XmlIgnore]
        public Rectangle Rect
        {
            get { return rectangle; }
            set { rectangle = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        /// <summary>
        /// Scales _originalImage to the given size and stores a clone in _image. Errors, such as a
        /// zero width or height, are swallowed and leave _image as it was.
        /// </summary>
        protected void ResizeImage(int width, int height)
        {
            try
            {
                if (_originalImage != null)
                {
                    Bitmap resized = new Bitmap(_originalImage, new Size(width, height));
                    _image = (Bitmap)resized.Clone();
                    resized.Dispose();
                    Path = System.IO.Path.GetFullPath(_mImage);
                }
            }
            catch
            {
            }
        }

        Color _linecolor = Color.Black;
        /// <summary>
        /// Both bitmaps start as the Resource1.ELTARA placeholder until a picture is loaded.
        /// </summary>
        Bitmap _image = Resource1.ELTARA;
        Bitmap _originalImage = Resource1.ELTARA;
        string _path = "";

        public override void Draw(Graphics _canvas)
        {
            SelectName = "图片";
            if (ProductType_Select.ProductType.StartsWith("M"))
            {
                // In "M" mode the drawn size always follows the source bitmap, which overrides any
                // Width or Height set elsewhere.
                rectangle.Width = _originalImage.Width;
                rectangle.Height = _originalImage.Height;

                _width = _originalImage.Width;
                _height = _originalImage.Height;

            }

            // The rectangle sits at the origin because the canvas is translated to the start point
            // first. Rotation then turns about that point.
            Rectangle rect = new Rectangle(new Point(0, 0), new Size(_width, _height));

            _canvas.TranslateTransform(_startPoint.X, _startPoint.Y);
            _canvas.RotateTransform(_angle);
            // Without an image name the element shows the placeholder; mImage's setter sets both
            // together.
            if (string.IsNullOrEmpty(_mImage))
            {
                
                Pen p = new Pen(Color.Black, 1);
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

                // The placeholder is stretched to fill the element's rectangle.
                _canvas.DrawImage(_image, rect);
            }
            else
            {
                // A loaded picture is drawn at _image's own size. If Rect lags behind the element
                // size, Rect is updated and _image rescaled, so the next draw uses the new size.
                _canvas.DrawImage(_image, new Point(rect.X, rect.Y));
                if (Rect.Height != rect.Height || Rect.Width != rect.Width)
                {
                    Rect = rect;
                    ResizeImage(Rect.Width, Rect.Height);

                }
            }
            // Undoing in reverse order restores the Graphics transform for whatever is drawn after
            // this element.
            _canvas.RotateTransform(-_angle);
            _canvas.TranslateTransform(-_startPoint.X, -_startPoint.Y);
        }


        #region 图片转换为字符串转换

        public static string ImageToString(Image img)
        {
            using (MemoryStream ms = new MemoryStream())
            {

                // JPEG encoding is lossy and has no alpha channel, so a round trip through these
                // helpers changes the image.
                img.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);//将图片存储到内存【ms】中

                return Convert.ToBase64String(ms.ToArray());

            }
        }

        /// <summary>
        /// 根据字符串获得图片
        /// </summary>
        /// <param name="sz"></param>
        /// <returns></returns>
        public static Image StringToImage(string sz)
        {
            // Invalid Base64 throws FormatException. The stream stays open because an image made
            // by Image.FromStream keeps reading from it.
            byte[] arrayBase = Convert.FromBase64String(sz);

            MemoryStream ms = new MemoryStream();
            ms.Write(arrayBase, 0, arrayBase.Length);
            return Image.FromStream(ms);
        }

        public object ClonePic()
        {
            DrawPic d = new DrawPic();
            // Setting mImage reloads the file and applies the same name and bounds rules as a user
            // pick. Without an image the clone keeps its own placeholder.
            if (!string.IsNullOrEmpty(_mImage))
            {
                d.mImage = _mImage;
            }
            // These overwrite any size the mImage setter took from the bitmap.
            d.Width = _width;
            d.Height = _height;
            if (!string.IsNullOrEmpty(_mImage))
            {
                // The clone's source becomes this element's already scaled _image, not this
                // element's _originalImage.
                d.TheImage = _image;
            }
            d.Angle = _angle;
            // Set last without the edge clamping, so the clone keeps this element's position
            // exactly.
            d.StartPoint = _startPoint;
            return d;
        }
        #endregion

    }

    /// <summary>
    /// Property grid editor for mImage that opens a file dialog and returns the full path of the
    /// chosen file.
    /// </summary>
    public class PropertyGridFileItem : UITypeEditor
    {

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }


        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without the editor service, or when the dialog is cancelled, the old value is
            // returned unchanged.
            IWindowsFormsEditorService svc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (svc != null)
            {

                OpenFileDialog ofile = new OpenFileDialog();
                ofile.AddExtension = false;

                // Only "M" products limit the choice to BMP files. Other products get no filter.
                if (ProductType_Select.ProductType.StartsWith("M"))
                {
                    ofile.Filter = "图片文件|*.BMP";
                }
                if (ofile.ShowDialog().Equals(DialogResult.OK))
                {
                    //传入文件的全路径
                    return ofile.FileName;
                }
            }
            return value;
        }

    }
}
