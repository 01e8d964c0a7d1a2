/*
 * Draws a semicircular gauge shape for the graph editor and holds its range, tick settings,
 * colours, font, caption and current value. The range and scale setters refuse values that would
 * make Max equal Min or leave too few divisions: they show a message box and keep the old value.
 * Draw reads these settings on every paint. It clamps the size, moves and rotates the canvas, and
 * places ticks and labels along a 120-degree arc through Trans. It then points the needle
 * according to V and restores the transform. Colour properties have HTML-string wrappers so
 * XmlSerializer can persist them.
 */
#region Using directives
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
#endregion

namespace VisualGraph
{
    public class DrawMeter : DrawRectangle
    {
        /// <summary>
        /// Current needle value, changed only through V.
        /// </summary>
        private float mV = 0.0f ;
        public DrawMeter()
            : base()
        {
            GraphType = GraphTypeCode.Meter;
            EventType  = EventTypeCode.Meter;
            // Font for the tick numbers only. Label offsets in Draw are measured with a separate
            // 16pt font, not with this one.
            numFont = new Font("幼圆", 9.0f, FontStyle.Bold) ;
        }

        [Browsable(false)]
        [Category("数字显示")]
        [Description("数字的颜色")]
        [XmlIgnore]
        public Color NumberColor
        {
            get { return numColor; }
            set
            {
                numColor = value;
            }
        }
        /// <summary>
        /// Persists numColor as an HTML colour string under the NumColor element, because XmlIgnore
        /// hides NumberColor from XmlSerializer.
        /// </summary>
        [Browsable(false)]
        [XmlElement("NumColor")]
        public string NumColorXmlWrapper
        {
            get { return ColorTranslator.ToHtml (numColor) ; }
            set { numColor = ColorTranslator.FromHtml(value); }
        }
        /// <summary>
        /// Maps to textColor, which Draw uses for the hub semicircle, the minor ticks and the
        /// caption, but not for the tick numbers.
        /// </summary>
        [Category("表盘颜色")]
        [Browsable(false)]
        [Description("文本或表盘的颜色")]
        [XmlIgnore]
        public Color MeterColor
        {
            get { return textColor; }
            set
            {
                textColor = value;
            }
        }
        /// <summary>
        /// Same HTML-string round trip as NumColorXmlWrapper, here for textColor.
        /// </summary>
        [XmlElement("MeterColor")]
        [Browsable(false)]
        public string MeterColorXmlWrapper
        {
            get { return ColorTranslator.ToHtml (textColor) ; }
            set { textColor = ColorTranslator.FromHtml(value); }
        }
        private string mUnits = "Units";
        [Category("单位名称")]
        [Browsable(false)]
        [Description("单位名称")]
        [XmlIgnore]
        public string Units
        {
            get { return mUnits; }
            set { mUnits = value; }
        }
        [Browsable(false)]
        [XmlIgnore]
        public float V
        {
            get { return mV; }
            set
            {
                // Values are dropped while Max equals Min, when the gauge has no range.
                if (this.mV == value) return;
                if (Max == Min) return;
                mV = value;
            }
        }
        private float PI = 3.1415925f;
        /// <summary>
        /// Recomputed as Max - Min on every Draw before the needle angle is derived.
        /// </summary>
        private int range = 0;
        #region 仪表量程与分度
        /// <summary>
        /// Upper end of the scale. A value equal to Min is refused with a message box and the old
        /// maximum is kept, so through this setter Draw's range (Max - Min) never becomes zero.
        /// </summary>
        [DisplayName("表盘的最大值")]
        [Category("仪表量程与分度")]
        public int Max
        {
            get { return mMaxMain; }
            set {
                if (value != this.Min)
                {
                    if (mMaxMain == value) return;
                    mMaxMain = value;
                }
                else
                {
                    mMaxMain = this.Max;
                    MessageBox.Show("最大刻度 不等于 最小刻度");
                }



            }
        }
        [DisplayName("表盘的最小值")]
        [Category("仪表量程与分度")]
        public int Min
        {
            get { return mMinMain; }
            set {
                if (this.Max != value)
                {
                    if (mMinMain == value && Max != Min) return;
                    mMinMain = value;
                }
                else
                {
                    mMinMain = this.Min;
                    MessageBox.Show("最小刻度 不等于 最大刻度");
                }
            }
        }
        /// <summary>
        /// Number of main divisions on the arc. Draw makes MainScale + 1 labelled main ticks and
        /// sizes its label array from this value. Values of 1 or less are refused with a message
        /// box.
        /// </summary>
        [DisplayName("主分度值")]
        [Category("仪表量程与分度")]
        public int MainScale
        {
            get { return mMainScale; }
            set {
                if (value > 1)
                {
                    if (mMainScale == value) return;
                    mMainScale = value;
                }
                else
                {
                    mMainScale = this.MainScale;
                    MessageBox.Show("主分度值 大于 1");
                }
          
            }
        }
        
        /// <summary>
        /// Number of minor steps per main division. It must stay above 0 because Draw uses it as a
        /// divisor in i % DeputyScale and i / DeputyScale.
        /// </summary>
        [DisplayName("副分度值")]
        [Category("仪表量程与分度")]
        public int DeputyScale
        {
            get { return mDeputyScale; }
            set {
                if (value > 0)
                {
                    if (mDeputyScale == value) return;
                    mDeputyScale = value;
                }
                else
                {
                    mDeputyScale = this.DeputyScale;
                    MessageBox.Show("副分度值 大于 0");
                }
            }
        }
        /// <summary>
        /// Caption drawn near the bottom centre of the dial. It is hidden from the property grid
        /// and from XML.
        /// </summary>
        [DisplayName("仪表")]
        [Category("仪表量程与分度")]
        [Browsable(false)]
        [XmlIgnore]
        public string MeterText
        {
            get { return mMeterText; }
            set {
                    if (mMeterText == value) return;
                    mMeterText = value;
            }
        }
        #endregion

        private Color textColor = Color.Black;
        private Color numColor = Color.Blue;
        private int mMaxMain = 100;
        private int mMinMain = 0;
        private int mMainScale = 10;
        private int mDeputyScale = 5;
        private string mMeterText = "";


        Font numFont ;
        [Category("数字显示")]
        [Description("数字字体")]
        [Browsable(false)]
        [XmlIgnore]
        public Font NumberFont
        {
            get { return numFont; }
            set { numFont = value; }
        }
        /// <summary>
        /// The getter returns an empty FontInfo when numFont is null. The setter rebuilds the font
        /// from family name and size only, so the bold style set in the constructor is not carried
        /// over.
        /// </summary>
        [XmlElement("NumberFont")]
        [XmlIgnore]
        [Browsable(false)]
        public FontInfo NumberFontXmlWrapper
        {
            get
            {
                FontInfo fontInfo = new FontInfo();
                if (numFont != null)
                {
                    fontInfo.Size = numFont.Size;
                    fontInfo.FontFamilyName = numFont.Name;
                }
                return fontInfo;
            }
            set { numFont = new Font(value.FontFamilyName, value.Size); }
        }
        /// <summary>
        /// Paints in local coordinates: the canvas is translated to _startPoint and rotated by
        /// _angle, and both are undone at the end in reverse order so later shapes are unaffected.
        /// Angles run counter-clockwise from the right, and the scale spans 30 to 150 degrees.
        /// </summary>
        public override void Draw(Graphics _canvas)
        {
            base.Draw(_canvas);
            this.SelectName = "仪表";

            // Width is forced to at least 300 and height to half the width, so the inset
            // rectangles below, which subtract up to 180 pixels in total, keep positive sizes.
            if (this._width < 300) this._width = 300 ;



            this._height = this._width / 2;
            _canvas.TranslateTransform(_startPoint.X, _startPoint.Y);
            _canvas.RotateTransform(_angle);
            // Hub: a square of width/6 centred horizontally near the bottom; only its upper half
            // is drawn, as a filled semicircle.
            Rectangle rfSmall = new Rectangle(new Point(_width / 2 - _width / 6 / 2, _height * 5 / 6), new Size(_width / 6, _width / 6));
            // rfMeter sets the outer end of the main ticks, rfMeter1 the minor ticks and the inner
            // end of the main ticks, and rfMeter2 the needle tip. Their half-widths serve as radii
            // in Trans.
            Rectangle rfMeter = new Rectangle(new Point(0, 0), new Size(_width, _height));
            Rectangle rfMeter1 = new Rectangle(new Point(0, 0), new Size(_width, _height));
            rfMeter.Y += 15;
            rfMeter.Height = rfMeter.Width;
            rfMeter1.Y += 3;
            rfMeter1.X += 15;
            rfMeter1.Y += 15;
            rfMeter1.Width -= 30;
            rfMeter1.Height = rfMeter1.Width;
            Rectangle rfMeter1_sub = rfMeter1;
            rfMeter1_sub.X += 70;
            rfMeter1_sub.Y += 70;
            rfMeter1_sub.Width -= 150;
            rfMeter1_sub.Height -= 150;
            Rectangle rfMeter2 = rfMeter1;
            rfMeter2.X += 10;
            rfMeter2.Y += 10;
            rfMeter2.Width -= 20;
            rfMeter2.Height -= 20;
            // Dial centre for all Trans calls. With _width 300, x1 = 152 and y1 = 300/2 + 15 =
            // 165. That is below the 150-pixel height, so the 30 to 150 degree arc sits above the
            // centre.
            int x1 = rfMeter.Width / 2 + 2;
            int y1 = rfMeter.Height / 2 + rfMeter.Top;
            double rad = 0;
            Point point = new Point(0, 0);
            Point point1 = new Point(0, 0);
            // Holds one label position per main tick.
            Point[] points = new Point[MainScale + 1];
            Point root = new Point(0, 0);
            SolidBrush solidBrush = new SolidBrush(textColor);
            SolidBrush solidBrush1 = new SolidBrush(this.NumberColor);
            int pS = 120 / MainScale;//主分度数量，大径向线
            int rS = DeputyScale * MainScale;//分度总数，小径向线
            Point dPoint1 = new Point();
            dPoint1.X = _width / 2;
            dPoint1.Y = _height;
            List<int> num = new List<int>();
            // The caption is centred using a width measured at 16pt, is drawn at 15pt, and sits at
            // two thirds of the height.
            SizeF mTSize = _canvas.MeasureString(MeterText, new Font("幼圆", 16));
            Point mT1 = new Point();
            mT1.X = _width / 2 - (int)mTSize.Width / 2;
            mT1.Y = _height * 2 / 3;
            _canvas.DrawString(MeterText, new Font("幼圆", 15), solidBrush, mT1);
            //绘制表盘
            range = Max - Min;
            // Needle angle is 120 degrees scaled by where V sits in Min..Max, then offset by 30
            // degrees. With Min 0, Max 100 and V 25: 120 / 100 * 25 = 30, so rad is 60 degrees and
            // PI - rad is 120 degrees, which puts the tip left of the top.
            double needleAngle = 120;
            needleAngle /= range;
            needleAngle *= (V - Min);
            rad = PI / 180 * needleAngle + PI / 180 * 30;
            // PI - rad mirrors the angle so the needle is measured from the left end, where Min
            // is labelled.
            point = Trans(rfMeter1.Width / 2, PI - rad, x1, y1);
            point1 = Trans(rfMeter2.Width / 2, PI - rad, x1, y1);
            // The needle runs from the tip on rfMeter2's radius to the middle of the bottom edge
            // (_width / 2, _height), not to the dial centre x1, y1.
            _canvas.DrawLine(new Pen(Color.Red, 3), point1, dPoint1);
            point = Trans(rfMeter1_sub.Width / 2 - 5, PI / 180 * 50, x1, y1);
            point1 = Trans(rfMeter1_sub.Width / 2 - 5, PI / 180 * 130, x1, y1);
            Rectangle rfRMeter1 = new Rectangle(point1, new Size(point.X - point1.X, 15));
            _canvas.DrawArc(new Pen(solidBrush, 2), rfSmall, 180, 180);
            _canvas.FillPie(solidBrush, rfSmall, 180, 180);
            // Spreads rS + 1 minor ticks evenly over 120 degrees. Every DeputyScale-th tick is
            // also a main tick, with a red line, a label value and a label position. With
            // MainScale 10 and DeputyScale 5, rS is 50, each step is 2.4 degrees, and i = 0, 5,
            // ..., 50 gives the 11 main ticks.
            for (int i = 0; i < rS + 1; i++)
            {
                double ad = PI / 180 * 120 / rS;
                rad = ad * i + PI / 180 * 30;
                point = Trans(rfMeter1.Width / 2, rad, x1, y1);
                point1 = Trans(rfMeter1.Width / 2 - 5, rad, x1, y1);
                _canvas.DrawLine(new Pen(solidBrush, 1), point, point1);
                if (i % DeputyScale == 0)
                {
                    point = Trans(rfMeter.Width / 2, rad, x1, y1);
                    point1 = Trans(rfMeter1.Width / 2, rad, x1, y1);
                    _canvas.DrawLine(new Pen(Color.Red, 1), point, point1);
                    // Label value for main tick i / DeputyScale is that index times the integer
                    // step (Max - Min) / MainScale, plus Min. With 0..100 and MainScale 10 the
                    // values are 0, 10, ..., 100.
                    num.Add(i / DeputyScale * ((mMaxMain - mMinMain) / MainScale) + Min);
                    SizeF snum = _canvas.MeasureString(num[num.Count - 1].ToString(), new Font("幼圆", 16));
                    // Label anchor is the outer tick end, moved up by three fifths of the text
                    // height and left by a third of its width so the number sits above the tick.
                    points[i / DeputyScale] = point;
                    points[i / DeputyScale].Y -= (int)(snum.Height * 3.0f / 5.0f);
                    points[i / DeputyScale].X -= (int)snum.Width / 3;
                }
            }
            
            // Labels were collected starting at the 30-degree end on the right. Sorting then
            // reversing puts the largest value first, so num[0] lands on points[0] at the right
            // and Min at the left, matching the needle's mirrored angle.
            num.Sort();
            num.Reverse();
            for (int i = 0; i < MainScale + 1; i++)
            {
                _canvas.DrawString(num[i].ToString(), numFont, solidBrush1, points[i]);
            }

            
            solidBrush.Dispose();
            solidBrush.Dispose();
            solidBrush1.Dispose();
            _canvas.RotateTransform(-_angle);
            _canvas.TranslateTransform(-_startPoint.X, -_startPoint.Y);
        }
        /// <summary>
        /// [转换为坐标来]
        /// </summary>
        private Point Trans(int r, double rad, int ox, int oy)
        {

            // Polar to screen: x = r·cos(rad) and y = -r·sin(rad), negated because screen y grows
            // downward. Both are truncated to int and then offset by the centre (ox, oy). For
            // example, r 150, rad PI/2 and centre (152, 165) give (152, 15).
            Point point = new Point(0, 0);
            int x = (int)(r * Math.Cos(rad));
            int y = (int)(r * Math.Sin(rad));
            point.Y = -y;
            point.X = x;
            point.X+=ox;
            point.Y+=oy;
            return point;
        }
        public  Object CloneMeter()
        {
            // Size, position, range and scales are copied. Colours and texts keep their defaults.
            DrawMeter drawMeter1 = new DrawMeter();
            drawMeter1.Width = _width;
            drawMeter1.Height = _height;
            drawMeter1.StartPoint = _startPoint;
            // Private fields are assigned directly, so the Max/Min and scale setters, with their
            // checks and message boxes, do not run.
            drawMeter1.mMaxMain = mMaxMain;
            drawMeter1.mMinMain = mMinMain;
            drawMeter1.mMainScale = mMainScale;
            drawMeter1.mDeputyScale = mDeputyScale;

            return drawMeter1;
        }

    }
}
