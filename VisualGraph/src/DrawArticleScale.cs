/*
 * Draws a scale bar shape: a row of tick lines across its box, a column of them down it, or ticks
 * around a circle, depending on Style. Draw reads the tick count, pen width and colour from the
 * scale properties. It works in coordinates moved to the shape's start point and saves and
 * restores the Graphics state, so the caller's transform is the same afterward. The line and fill
 * properties are overridden to plain fields hidden from the property grid. The scale colour
 * reaches XML through string wrapper properties, and CloneArticleScale copies the geometry and
 * scale settings into a new instance.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Windows.Forms;

namespace VisualGraph
{
    public class DrawArticleScale : BaseDrawQuardShape
    {
        //线条宽度
        private int m_LineWidth;
        /// <summary>
        /// Only stores the value in its own field; Draw takes its pen width from ScaleLineWidth
        /// instead, so this setting has no effect on the ticks.
        /// </summary>
        [Category("背景与边缘"),Browsable(false), Description("边缘宽"), DisplayName("线宽")]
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
         /// <summary>
         /// Hidden and marked XmlIgnore, so this colour is neither edited in the grid nor written
         /// by XML serialization; the ticks use ScaleColor.
         /// </summary>
         [DisplayName("线色"), Description("边缘色")]
         [Category("背景与边缘"), XmlIgnore()]
        [Browsable(false)]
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
        private int _alpha;
        [Category("背景与边缘"), Browsable(false), Description("调节线的透明度，透明度的范围在：0-255"), DisplayName("线透明度")]
        public override int Alpha
        {
            get
            {
                return _alpha;
            }
            set
            {
                _alpha = value;
            }
        }

        //填充颜色
        private Color m_FillColor;
        /// <summary>
        /// Like LineColor, this fill colour is hidden, excluded from XML and not read by Draw.
        /// </summary>
        [DisplayName("背景填充色"), Category("背景与边缘"),XmlIgnore(), Description("背景填充色")]
        [Browsable(false)]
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


        	 private int _FillAlpha;
        [Category("背景与边缘"), Description("调节背景的透明度，透明度的范围在：0-255"), Browsable(false), DisplayName("背景透明度")]
        public override int FillAlpha
        {
            get
            {
                return _FillAlpha;
            }
            set
            {
                _FillAlpha = value;
            }
        }

        //刻度条的样式:水平、垂直、全圆20110530
        
        private Style mStyle = Style.水平;
        [DisplayName("样式"),Category("刻度")]
        public Style Style
        {
            get
            {
                return mStyle;
            }
            set
            {
                mStyle = value;
            }
        }

        //刻度条数:20110530
        private int mScaleNum = 8;
        /// <summary>
        /// Only 1 to 199 is accepted; 0, negatives and 200 or more leave the previous count.
        /// Keeping the count above zero also keeps the 360 / ScaleNum and width / ScaleNum
        /// divisions in Draw from dividing by zero.
        /// </summary>
        [DisplayName("刻度条"),Category("刻度")]
        public int ScaleNum
        {
            get
            {
                return mScaleNum;
            }
            set
            {
                if (value < 200 && value > 0)
                {
                    mScaleNum = value;
                }
                else
                {
                    mScaleNum = ScaleNum;
                }
            }
        }

        //刻度线宽度:20110530
        private int mScaleLineWidth = 1;
        [DisplayName("刻度线宽"),Category("刻度")]
        public int ScaleLineWidth
        {
            get
            {
                return mScaleLineWidth;
            }
            set
            {
                mScaleLineWidth = value;
            }
        }

        //刻度线颜色:20110530
        private Color mScaleColor = Color.Black;
        /// <summary>
        /// XmlIgnore keeps the Color itself out of XML; ScaleColorXmlWrapper carries it instead.
        /// </summary>
        [Category("刻度"), XmlIgnore(), DisplayName("刻度线色")]
        public Color ScaleColor
        {
            get
            {
                return mScaleColor;
            }
            set
            {
                mScaleColor = value;
            }
        }

        /// <summary>
        /// ColorTranslator.ToHtml writes a known colour by name, such as Black, and others in
        /// #RRGGBB form; FromHtml parses either form back when the XML is read.
        /// </summary>
        [XmlElement("ScaleColor")]
        [Browsable(false)]
        public string ScaleColorXmlWrapper
        {
            get
            {
                return ColorTranslator.ToHtml(mScaleColor);
            }
            set
            {
                mScaleColor = ColorTranslator.FromHtml(value);
            }
        }

        /// <summary>
        /// The R, G and B elements are written for output only: their setters are empty, so on load
        /// they are ignored and the colour comes from the ScaleColor element alone.
        /// </summary>
        [XmlElement("ScaleColorR")]
        [Browsable(false)]
        public string ScaleColorXmlWrapper1
        {
            get { return mScaleColor.R.ToString(); }
            set { }
        }

        [XmlElement("ScaleColorG")]
        [Browsable(false)]
        public string ScaleColorWrapper2
        {
            get { return mScaleColor.G.ToString(); }
            set { }
        }

        [XmlElement("ScaleColorB")]
        [Browsable(false)]
        public string ScaleColorWrapper3
        {
            get { return mScaleColor.B.ToString(); }
            set { }
        }

        public DrawArticleScale()
            : base()
        {
            // Sets the type code for this shape kind.
            GraphType = GraphTypeCode.ArticleScale;
        }

        /// <summary>
        /// The path is always the bounding rectangle at StartPoint, whatever the style, so it never
        /// follows the circle or tick layout.
        /// </summary>
        protected override void AddShapeToPath(GraphicsPath path)
        {
            Rectangle rect = new Rectangle(StartPoint, new Size(Width, Height));
            path.AddRectangle(rect);
        }

        //参加比较的应该两个数，而不是一个数20110530
        public float MIN(float Width, float Height)
        {
            // Returns the smaller value; when the two are equal Height is returned, which is the
            // same number.
            if (Width < Height)
            {
                return Width;
            }
            else
            {
                return Height;
            }
        }

        public override void Draw(System.Drawing.Graphics _canvas)
        {
            SelectName = "刻度条";
            // Each style block below is independent, and Style holds one value, so exactly one of
            // them draws for a listed style.
            Rectangle ARect = new Rectangle(new Point(0, 0), new Size(_width, _height));
            if (Style == Style.全圆)
            {
                float Wide = 90;
                // 8 ticks give 45 degrees, 7 ticks about 51.4.
                float N = 360f / ScaleNum;
                var Trans =_canvas.Save();
                // Worked example: for a 200 x 100 box MIN gives 100, so R starts at 50; L is 12.5
                // and R becomes 37.5. The circle then has radius 37.5 and each tick runs from 50
                // in to 37.5, so the ticks fill the outer quarter of the half size.
                float R = MIN(_width, _height) / 2;//外圆的半径，此时，圆是最大的，所以取的半径最大	
                //半径为：控件宽和高中，值最小的后者的一半
                float L = R / 4;//L是指：小圆点限度线到外圆的半径	R=r+L  已知r,故R可以求出来
                R = R - L;
                // Moves the origin to the centre of the box; Trans was saved first, so
                // Restore(Trans) later undoes this move.
                _canvas.TranslateTransform(StartPoint.X + _width / 2, StartPoint.Y + _height / 2);//以Canvas原点作为圆心
                SolidBrush Back = new SolidBrush(Color.White);

                Pen p = new Pen(ScaleColor, ScaleLineWidth);
                _canvas.DrawEllipse(p, -R, -R, 2 * R, 2 * R);//绘制圆心为原点的圆
                float i = 90;
                int W = -1;
                //*****重难点*****///
                //如下操作比较巧妙///
                //当定下来第一条直线的角度，只需要Canvas.RotatingTransform(双角度),就相当旋转坐标系
                //d当再进行绘制是，是在当前的坐标系上绘制
                var T = _canvas.Save();
                // In GDI+ the y axis points down, so rotating by -90 degrees turns the x axis to
                // point straight up and the first tick is drawn at the top.
                _canvas.RotateTransform(-i);
                for (int j = 0; j < ScaleNum; j++)
                {
                    
                    
                    // Draws along the current x axis from the outer radius L + R in to the circle
                    // at R.
                    _canvas.DrawLine(p, L + R, 0, R, 0);
                    // With W at -1 this rotates by +N degrees, clockwise on screen, after each
                    // tick; ScaleNum steps add up to 360, so the ticks are evenly spaced and the
                    // last rotation returns to the start.
                    _canvas.RotateTransform(-W * N);//允许有小数
                }
                // Restores in the reverse of the save order: first the rotation state T, then
                // Trans, which also removes the centre translation.
                _canvas.Restore(T);
                _canvas.Restore(Trans);
                // The pen and brush are created on every draw of this style and released here.
                p.Dispose();
                Back.Dispose();
            }

            if (Style == Style.垂直)
            {
                // The spacing is a fraction, for example 100 / 8 gives 12.5. Lines sit at 0,
                // 12.5, up to 87.5, and none is drawn at the far edge.
                float spacing = (float)_height / ScaleNum;
               var Trans = _canvas.Save();
               // Shifts the origin to the start point so the lines below use coordinates local to
               // the box; Restore(Trans) undoes it.
               _canvas.TranslateTransform(_startPoint.X, _startPoint.Y);
                using (Pen pen = new Pen(ScaleColor, ScaleLineWidth))
                for (int j = 0; j < ScaleNum; j++)
                {                            
                    // Each tick is a horizontal line across the full width at y = spacing * j.
                    _canvas.DrawLine(pen, 0, spacing * j, _width, spacing * j);
                 
                }
               _canvas.Restore(Trans);
            }
            if (Style == Style.水平)
            {
                // The spacing is a fraction, for example 100 / 8 gives 12.5. Tick x positions
                // run 0 to 87.5 with no tick at the right edge.
                float spacing = (float)_width / ScaleNum;
                var Trans =_canvas.Save();
                _canvas.TranslateTransform(_startPoint.X, _startPoint.Y);
             
                using (Pen pen = new Pen(ScaleColor, ScaleLineWidth))
                for (int j = 0; j < ScaleNum; j++)
                {
                    // Each tick is a vertical line down the full height at x = spacing * j.
                    _canvas.DrawLine(pen, spacing*j, 0, spacing * j, _height);
                 
                }
               _canvas.Restore(Trans);
            }
            
        }

        
        /// <summary>
        /// Only the size, position and the four scale settings are copied; line and fill fields
        /// keep their defaults in the copy. ScaleNum goes through its setter, which accepts it
        /// because the source value is already within 1 to 199.
        /// </summary>
        public object CloneArticleScale()
        {
            DrawArticleScale ArticleScale = new DrawArticleScale();
            ArticleScale.Width = _width;
            ArticleScale.Height = _height;
            ArticleScale.StartPoint = _startPoint;

            ArticleScale.Style = mStyle;
            ArticleScale.ScaleNum = mScaleNum;
            ArticleScale.ScaleLineWidth = mScaleLineWidth;
            ArticleScale.ScaleColor = mScaleColor;

            return ArticleScale;
        }


    }
}
