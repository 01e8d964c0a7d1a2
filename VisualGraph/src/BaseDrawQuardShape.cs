/*
 * Provides the shared geometry for shapes defined by a top-left start point, a width, a height and
 * a rotation angle about the start point. Property setters range-check the position and size, and
 * push line and fill settings into the inherited LineStyle and FillStyle objects, while the XML
 * wrapper properties carry colors as HTML strings. DrawTracker, HandleHitTest and Scale all
 * rebuild the same four corners in the order top-left, top-right, bottom-right, bottom-left, so
 * handle numbers 1 to 4 match that order. Translate keeps a moved shape inside SysPara.Width and
 * SysPara.Height, and WriteToXml and ReadFromXml store the geometry as attributes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Xml.Serialization;

namespace VisualGraph
{
	/// <summary>
	/// 一类有四个角的控件基类
	/// </summary>
	public abstract class BaseDrawQuardShape : BaseDrawShape
	{
        /// <summary>
        /// Display-only name shown read-only in the property grid; DrawRectangle assigns it while
        /// building its path.
        /// </summary>
        private string _SelectName = "";

		/// <summary>
		/// _X and _Y mirror _startPoint and are refreshed from it whenever X or Y is read;
		/// _startPoint is the value that drawing, hit testing and serialization use.
		/// </summary>
		protected int _X = 0;
		protected int _Y = 0;
		protected Point _startPoint = Point.Empty;
		protected int _width = 0;
		protected int _height = 0;
		int _lineWidth = 1;
		Color _linecolor = Color.Black;
		int _alpha = 255;
        /// <summary>
        /// Colors from SetEdgeColor and SetFillColor are kept apart from _linecolor and _fillColor,
        /// so those calls change the drawn style without changing the LineColor or FillColor
        /// properties or their XML.
        /// </summary>
        Color _SetEdgeColor;
        Color _SetfillColor;

		protected Color _fillColor = Color.PaleGreen;
		int _FillAlpha = 255;

		DashStyle _dashStyle = DashStyle.Solid;

		protected float _angle = 0;

		protected abstract override void AddShapeToPath(GraphicsPath path);

		[ReadOnly(true)]
		[Description ("选择当前控件的名称"), Browsable(true)]
		[DisplayName("控件类型"), Category("0基本"), XmlIgnore()]
		public string SelectName
		{
			get { return _SelectName; }
			set
			{
				_SelectName = value;
			}

		}
		[DisplayName("X")]
		[Category("控件位置")]
		[Description("左上点X坐标")]
		public virtual int X
		{
			get { _X = _startPoint.X; return _X; }
			set
			{
                // Values outside 0 to 795 are ignored: reading X returns the current
                // _startPoint.X, so the position stays as it was. Y is bounded by
                // SysPara.Height_kuang instead.
                if (value < 0 || value > 795)
                {
                    _X = X;
                    _startPoint.X = _X;
                }
				else
				{
					_X = value;
					_startPoint.X = _X;
				}
			
			}
		}

		[DisplayName("Y")]
		[Description("左上点Y坐标")]
		[Category("控件位置")]
		public virtual int Y
		{
			get { _Y = _startPoint.Y; return _Y; }
			set
			{
                if (value < 0 || value > SysPara.Height_kuang)
                {
                    _Y = Y;
                    _startPoint.Y = _Y;
                }
				else
				{
					_Y = value;
					_startPoint.Y = _Y;
				}
			}
		}
		[XmlIgnore()]
		[Browsable(false)]
		public Point StartPoint
		{
			get { return _startPoint; }
			set { _startPoint = value; }
		}
		[ Description("X向宽度")]
		[Category("控件尺寸")]
		[DisplayName("X向宽度")]
		public virtual int Width
		{
			get { return _width; }
			set
			{
                // A width of zero or less, or one above SysPara.Width_kuang, is ignored and the
                // old width is kept; Height does the same against SysPara.Height_kuang.
                if (value <= 0 || value > SysPara.Width_kuang)
                {
                    _width = Width;
                }
				else
                {
					_width = value;
                }
			}
		}
		[DisplayName("Y向高度")]
		[Category("控件尺寸")]
		[Description("Y向高度")]
		public virtual int Height
		{
			get { return _height; }
			set
			{
                if (value <= 0 || value > SysPara.Height_kuang)
                {
                    _height = Height;
                }
				else
                {
					_height = value;
                }
			}
		}

		[DisplayName("线宽")]
		[Category("背景与边缘")]
		[Description("边缘宽为0，即不显示边缘")]
		public virtual int LineWidth
		{
			get { return _lineWidth; }
			set
			{
				// The width is stored only when a LineStyle exists and the value is not negative,
				// so the field and the pen width stay in step.
				if (LineStyle != null && value >= 0)
				{
					_lineWidth = value;
					LineStyle.Width = _lineWidth;
				}
			}
		}

		[Description("边缘色")]
		[Category("背景与边缘")]
		[XmlIgnore()]
		[DisplayName("线色")]
		public virtual Color LineColor
		{
			get { return _linecolor; }
			set
			{
				_linecolor = value;
				LineStyle.Color2 = _linecolor;
			}
		}

		[XmlElement("LineColor")]
		[Browsable(false)]
		public string LineColorXmlWrapper
		{

			// This is the serialized form of LineColor; its setter restores only _linecolor and
			// does not touch LineStyle.
			get { return ColorTranslator.ToHtml(_linecolor); }
			set { _linecolor = ColorTranslator.FromHtml(value); }

		}
		[XmlElement("LineColorR")]
		[Browsable(false)]
		public string LineColorXmlWrapper1
		{
			// The R, G and B wrappers are output only: the empty setter lets XmlSerializer write
			// the element, and any value read back is discarded.
			get { return _linecolor.R.ToString(); }
			set { }
		}
		[XmlElement("LineColorG")]
		[Browsable(false)]
		public string LineColorXmlWrapper2
		{
			get { return _linecolor.G.ToString(); }
			set { }
		}
		[XmlElement("LineColorB")]
		[Browsable(false)]
		public string LineColorXmlWrapper3
		{
			get { return _linecolor.B.ToString(); }
			set { }
		}

		[Description("调节线的透明度，透明度的范围在：0-255")]
		[Category("背景与边缘")]
		[Browsable(false)]
		[DisplayName("线透明度")]
		public virtual int Alpha
		{
			get { return _alpha; }
			set
			{
				// Out-of-range alpha values are dropped rather than clamped, leaving both the
				// field and LineStyle.Alpha unchanged.
				if (value <= 255 && value >= 0)
				{
					_alpha = value;
					LineStyle.Alpha = _alpha;
				}
			}
		}

		[Description("背景填充色")]
		[XmlIgnore()]
		[DisplayName("背景填充色")]
		[Category("背景与边缘")]
		public virtual Color FillColor
		{
			get { return _fillColor; }
			set
			{
				_fillColor = value;
				FillStyle.Color = _fillColor;
			}
		}

		[XmlElement("FillColor")]
		[Browsable(false)]
		public string FillColorXmlWrapper
		{

			// As with LineColorXmlWrapper, deserializing sets only _fillColor and not
			// FillStyle.Color.
			get { return ColorTranslator.ToHtml(_fillColor); }
			set { _fillColor = ColorTranslator.FromHtml(value); }
		}
		[XmlElement("FillColorR")]
		[Browsable(false)]
		public string FillColorXmlWrapper1
		{
			get { return _fillColor.R.ToString(); }
			set { }
		}
		[XmlElement("FillColorG")]
		[Browsable(false)]
		public string FillColorXmlWrapper2
		{
			get { return _fillColor.G.ToString(); }
			set { }
		}
		[XmlElement("FillColorB")]
		[Browsable(false)]
		public string FillColorXmlWrapper3
		{
			get { return _fillColor.B.ToString(); }
			set { }
		}

		[DisplayName("背景透明度")]
		[Browsable(false)]
		[Description("调节背景的透明度，透明度的范围在：0-255")]
		[Category("背景与边缘")]
		public virtual int FillAlpha
		{

			get { return _FillAlpha; }

			set
			{
				if (value <= 255 && value >= 0)
				{
					_FillAlpha = value;
					FillStyle.FillAlpha = _FillAlpha;
				}

			}


		}
		[XmlIgnore()]
		[Description("边缘风格")]
		[Category("边缘")]
		[Browsable(false)]

		public DashStyle DashStyle
		{

			get { return _dashStyle; }

			set
			{
				_dashStyle = value;
				LineStyle.DashStyle = _dashStyle;
			}


		}

		[Browsable(false)]
		[Description("旋转角度")]
		[Category("旋转角度")]
		[XmlIgnore()]
		public float Angle
		{
			get { return _angle; }
			set { _angle = value; }
		}

		[XmlIgnore()]
		public override Point RotatePoint
		{
			// Reads always return _startPoint, the same pivot DrawTracker and HandleHitTest use;
			// writes go to the base property.
			get { return _startPoint; }
			set { base.RotatePoint = value; }
		}

		[Browsable(false)]
		[XmlIgnore()]
		public Rectangle Rectangle
		{
			get
			{
				return new Rectangle(_startPoint, new Size(_width, _height));
			}
		}

        public void SetEdgeColor(Color f)
        {

            _SetEdgeColor = f;
            LineStyle.Color2 = _SetEdgeColor;
        }

        public void SetFillColor(Color f)
        {

            _SetfillColor = f;
            FillStyle.Color = _SetfillColor;
        }
       

		public BaseDrawQuardShape()
		{
			GraphType = GraphTypeCode.Rectangle;
		}


		/// <summary>
		/// Stores the supplied styles and geometry directly, without the setter range checks, and
		/// leaves fields such as _lineWidth and _linecolor at their defaults whatever the styles
		/// hold.
		/// </summary>
		public BaseDrawQuardShape(LineStyle lineStyle, Point startPoint, int width, int height, FillStyle fillStyle)
		{
			GraphType = GraphTypeCode.Rectangle;
			_lineStyle = lineStyle;
			_startPoint = startPoint;
			_width = width;
			_height = height;
			_fillStyle = fillStyle;
		}

		public override void DrawTracker(Graphics _canvas)
		{
			if (_canvas == null) throw new Exception("Graphics对象Canvas不能为空");
			Pen pen = new Pen(Color.Black, 2);
			SolidBrush brush = new SolidBrush(Color.White);
			Point[] parray = new Point[4];

			// Corners in handle order: top-left, top-right, bottom-right, bottom-left.
			parray[0] = _startPoint;
			parray[1] = new Point(_startPoint.X + _width, _startPoint.Y);
			parray[2] = new Point(_startPoint.X + _width, _startPoint.Y + _height);
			parray[3] = new Point(_startPoint.X, _startPoint.Y + _height);

			// When the shape is rotated, the corners are turned about the start point so the
			// handles follow the drawn outline.
			if (_angle != 0)
			{
				Matrix matrix = new Matrix();
				matrix.RotateAt(_angle, _startPoint);
				matrix.TransformPoints(parray);
				matrix.Dispose();
			}

			// A locked shape gets a diagonal cross drawn over each 6x6 handle, which sets it apart
			// visually from an unlocked one.
			if (Lock)
			{
				for (int i = 0; i < 4; i++)
				{
					Pen pen1 = new Pen(Color.Black, 1);
					Rectangle r = new Rectangle(parray[i].X - 3, parray[i].Y - 3, 6, 6);
					_canvas.DrawRectangle(pen, r);
					_canvas.FillRectangle(brush, r);
					Point[] p = new Point[2];
					p[0] = new Point(parray[i].X - 3, parray[i].Y - 3);
					p[1] = new Point(parray[i].X + 2, parray[i].Y + 2);
					_canvas.DrawLines(pen1, p);
					p[0] = new Point(parray[i].X - 3, parray[i].Y + 2);
					p[1] = new Point(parray[i].X + 2, parray[i].Y - 3);
					_canvas.DrawLines(pen1, p);
					pen1.Dispose();
				}
			
			}
			else
			{
				for (int i = 0; i < 4; i++)
				{
					Rectangle r = new Rectangle(parray[i].X - 3, parray[i].Y - 3, 6, 6);
					_canvas.DrawRectangle(pen, r);
					_canvas.FillRectangle(brush, r);
				}
			}
			
			pen.Dispose();
			brush.Dispose();
		}

		protected override int HandleHitTest(Point point)
		{
			// Returns 1-4 for the corner whose 6x6 box contains the point, or -1. While
			// ReleaseFlag is set, every hit test returns -1.
			Point[] parray = new Point[4];
			parray[0] = _startPoint;
			parray[1] = new Point(_startPoint.X + _width, _startPoint.Y);
			parray[2] = new Point(_startPoint.X + _width, _startPoint.Y + _height);
			parray[3] = new Point(_startPoint.X, _startPoint.Y + _height);

			// The rotation matches DrawTracker, so the hit boxes sit on the drawn handles.
			if (_angle != 0)
			{
				Matrix matrix = new Matrix();
				matrix.RotateAt(_angle, _startPoint);
				matrix.TransformPoints(parray);
				matrix.Dispose();
			}

			for (int i = 0; i < 4; i++)
			{
				Point p = parray[i];

				Rectangle r = new Rectangle(p.X - 3, p.Y - 3, 6, 6);
				if (ReleaseFlag)
				{
					return -1;
				}
				if (r.Contains(point)) return i + 1;
			}
			return -1;
		}


		protected override void CustomRotate(float angle, Point point)
		{
			_angle = angle;
			_rotatePoint = point;
		}

		/// <summary>
		/// Clamps a negative start to zero, offsets all four corners by offsetX and offsetY, and
		/// shifts the whole set back as one block if any corner would leave the area. Example with
		/// SysPara.Width 800: start X 700, width 50 and offsetX 100 give corner X values 800 and
		/// 850. The maximum of 850 yields a correction of 51, so the corners land on 749 and 799
		/// and the width is kept.
		/// </summary>
		protected override void Translate(int offsetX, int offsetY)
		{
			int x = _startPoint.X;
			int y = _startPoint.Y;

			if (x < 0) x = 0;
			if (y < 0) y = 0;

			_startPoint = new Point(x, y);

			List<Point> pointList1 = new List<Point>(2);
			pointList1.Add(_startPoint);
			pointList1.Add(new Point(_startPoint.X + _width, _startPoint.Y));
			pointList1.Add(new Point(_startPoint.X + _width, _startPoint.Y + _height));
			pointList1.Add(new Point(_startPoint.X, _startPoint.Y + _height));


			//为是的图型进行整体移位
			uint resultflag = 0;
			List<int> listx = new List<int>();
			List<int> listy = new List<int>();
			listx.Clear();
			listy.Clear();
			int count = pointList1.Count;
			if (count >= 2)
			{
				for (int i = 0; i < count; i++)
				{
					int tempX = pointList1[i].X + offsetX;
					if (tempX >= SysPara.Width)
					{
						resultflag = 1;
					}
					if (tempX < 0)
					{
						resultflag = 2;
					}
					listx.Add(tempX);
				}

				// Overflow on the right pulls the largest X back to SysPara.Width - 1, and
				// overflow on the left pushes the smallest X up to 0. Either way every corner
				// moves by the same amount.
				if (resultflag == 1)
				{
					int tempmax = BasicFun.Max(listx);
					int newoffset = tempmax - SysPara.Width + 1;
					for (int i = 0; i < count; i++)
					{
						pointList1[i] = new Point(listx[i] - newoffset, pointList1[i].Y);
					}
				}
				else if (resultflag == 2)
				{
					int tempmin = BasicFun.Min(listx);
					int newoffset = -tempmin;
					for (int i = 0; i < count; i++)
					{
						pointList1[i] = new Point(listx[i] + newoffset, pointList1[i].Y);
					}
				}
				else
				{
					for (int i = 0; i < count; i++)
					{
						pointList1[i] = new Point(listx[i], pointList1[i].Y);
					}
				}

				//为是的图型进行整体移位
				resultflag = 0;
				// The Y pass works on the X-adjusted points and applies the same rule against
				// SysPara.Height.
				for (int i = 0; i < count; i++)
				{
					int tempY = pointList1[i].Y + offsetY;
					if (tempY >= SysPara.Height)
					{
						resultflag = 1;
					}
					if (tempY < 0)
					{
						resultflag = 2;
					}
					listy.Add(tempY);
				}

				if (resultflag == 1)
				{
					int tempmax = BasicFun.Max(listy);
					int newoffset = tempmax - SysPara.Height + 1;
					for (int i = 0; i < count; i++)
					{
						pointList1[i] = new Point(pointList1[i].X, listy[i] - newoffset);
					}
				}
				else if (resultflag == 2)
				{
					int tempmin = BasicFun.Min(listy);
					int newoffset = -tempmin;
					for (int i = 0; i < count; i++)
					{
						pointList1[i] = new Point(pointList1[i].X, listy[i] + newoffset);
					}
				}
				else
				{
					for (int i = 0; i < count; i++)
					{
						pointList1[i] = new Point(pointList1[i].X, listy[i]);
					}
				}
			}




			// Only the top-left corner is kept and the width and height are unchanged, so the
			// other corners serve only to find the bounds.
			x = pointList1[0].X;
			y = pointList1[0].Y;

			if (x < 0) x = 0;
			if (y < 0) y = 0;

			_startPoint = new Point(x, y);
		}

		protected override float GetInternalAngle()
		{
			return _angle;
		}

		/// <summary>
		/// handle is the 1-based corner number from HandleHitTest. On a rotated shape only handle 3
		/// (bottom-right) resizes; the other handles return without any change.
		/// </summary>
		protected override void Scale(int handle, int dx, int dy, Point currentPoint)
		{
			if (handle != 3 && _angle != 0) return;

			Point[] parray = new Point[4];
			parray[0] = _startPoint;
			parray[1] = new Point(_startPoint.X + _width, _startPoint.Y);
			parray[2] = new Point(_startPoint.X + _width, _startPoint.Y + _height);
			parray[3] = new Point(_startPoint.X, _startPoint.Y + _height);

			Point point = parray[handle - 1];
			Point[] pr = new Point[1] { point };



			// The dragged corner is rotated into screen space, offset by dx and dy, then rotated
			// back, which gives distancex and distancey in the unrotated frame.
			if (_angle != 0)
			{
				Matrix matrix = new Matrix();
				matrix.RotateAt(_angle, RotatePoint);
				matrix.TransformPoints(pr);
				matrix.Dispose();
			}
			point = pr[0];
			point.Offset(dx, dy);
			pr[0] = point;


			if (_angle != 0)
			{
				Matrix matrix = new Matrix();
				matrix.RotateAt(-_angle, RotatePoint);
				matrix.TransformPoints(pr);
				matrix.Dispose();
			}

			int distancex = pr[0].X - parray[handle - 1].X;
			int distancey = pr[0].Y - parray[handle - 1].Y;
			int min;
			int minfeng;
			// DrawList and DrawMeter enforce larger minimum widths and heights; every other shape
			// can shrink to 6 by 6.
			if (this is DrawList)
			{
				min = 380;
				minfeng = 150;
			}
			else if (this is DrawMeter)
			{
				min = 300;
				minfeng = 150;
			}
			else
			{
				min = 6;
				minfeng = 6;
			}


			switch (handle)
			{
				// Case 1 drags the top-left corner while the bottom-right corner stays fixed at
				// parray[2]. Example: bottom-right (200,150) and cursor (50,40) give width 150,
				// height 110 and start (50,40). A cursor at (197,40) gives width 3, which is
				// raised to 6, so start X becomes 194.
				case 1:
					int changedx = parray[2].X - currentPoint.X;
					int changedy = parray[2].Y - currentPoint.Y;
					if (changedx <= min)
					{
						changedx = min;
					}
					if (changedy <= minfeng)
					{
						changedy = minfeng;
					}
					_width = changedx;
					_height = changedy;
					_startPoint.X = parray[2].X - changedx;
					_startPoint.Y = parray[2].Y - changedy;
					break;
				// Top-right handle: the bottom-left corner stays, so only start Y moves.
				case 2:
					changedx = currentPoint.X - parray[3].X;
					changedy = parray[3].Y - currentPoint.Y;
					if (changedx <= min)
					{
						changedx = min;
					}
					if (changedy <= minfeng)
					{
						changedy = minfeng;
					}
					_width = changedx;
					_height = changedy;
					_startPoint.Y = parray[3].Y - changedy;
					break;
				// Bottom-right handle: the start point stays and the size follows the cursor.
				case 3:
					changedx = currentPoint.X - parray[0].X;
					changedy = currentPoint.Y - parray[0].Y;
					if (changedx <= min)
					{
						changedx = min;
					}
					if (changedy <= minfeng)
					{
						changedy = minfeng;
					}
					_width = changedx;
					_height = changedy;
					break;
				// Bottom-left handle: the top-right corner stays, so only start X moves.
				case 4:
					changedx = parray[1].X - currentPoint.X;
					changedy = currentPoint.Y - parray[1].Y;
					if (changedx <= min)
					{
						changedx = min;
					}
					if (changedy <= minfeng)
					{
						changedy = minfeng;
					}
					_width = changedx;
					_height = changedy;
					_startPoint.X = parray[1].X - changedx;
					break;
			}

			// The rotation point moves by the same amount as the start point, so the pivot stays
			// attached to the shape.
			int dS = _startPoint.X - parray[0].X;
			int dH = _startPoint.Y - parray[0].Y;

			_rotatePoint.Offset(dS, dH);

		}

		public override Region GetRedrawRegion()
		{
			// The bounds grow by 10 pixels on each side so that the tracker handles, which reach 3
			// pixels past each corner, are repainted too.
			Rectangle rect = Rectangle;
			rect.Inflate(10, 10);

			GraphicsPath gp = new GraphicsPath();
			gp.AddRectangle(rect);

			if (!(_angle == 0))
			{
				Matrix matrix = new Matrix();
				matrix.RotateAt(_angle, RotatePoint);
				gp.Transform(matrix);
				matrix.Dispose();
			}

			Region region = new Region(gp);
			gp.Dispose();
			return region;

		}

		public override void WriteToXml(XmlDocument xmlDoc, XmlElement xmlElement)
		{
			base.WriteToXml(xmlDoc, xmlElement);

			// Angle and size are written with current-culture ToString, and ReadFromXml parses
			// them with Convert, which also uses the current culture.
			xmlElement.SetAttribute("Angle", _angle.ToString());
			xmlElement.SetAttribute("StartPoint", PointConverter.Default.ConvertToString(_startPoint));
			xmlElement.SetAttribute("Width", _width.ToString());
			xmlElement.SetAttribute("Height", _height.ToString());

		}

		public override void ReadFromXml(XmlElement xmlElement)
		{
			// Values go straight into fields, so the range checks in the X, Y, Width and Height
			// setters are not applied to loaded data.
			base.ReadFromXml(xmlElement);

			string s = xmlElement.GetAttribute("Angle");
			_angle = (float)System.Convert.ToDouble(s);

			s = xmlElement.GetAttribute("StartPoint");
			_startPoint = (Point)PointConverter.Default.ConvertFromString(s);

			s = xmlElement.GetAttribute("Width");
			_width = System.Convert.ToInt32(s);

			s = xmlElement.GetAttribute("Height");
			_height = System.Convert.ToInt32(s);
		}
	}
}
