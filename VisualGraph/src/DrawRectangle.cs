/*
 * Rectangle shape that adds its bounds to the drawing path and can copy itself into a new
 * instance.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace VisualGraph
{
	public class DrawRectangle : BaseDrawQuardShape
	{
		protected override void AddShapeToPath(GraphicsPath path)
		{

           
			// A rectangle whose right or bottom edge reaches SysPara.Width or SysPara.Height is
			// moved back so that edge sits one pixel inside. The move goes through the X and Y
			// setters, whose range checks can leave it unchanged.
			if (X + _width >= SysPara.Width)
			{
				X = SysPara.Width - _width - 1 ;
			}
			if (Y + _height >= SysPara.Height)
			{
				Y = SysPara.Height - _height - 1 ;
			}
            Rectangle rect = new Rectangle(_startPoint, new Size(_width, _height));
			path.AddRectangle(rect);
            this.SelectName = "矩形";
			
		}

		public DrawRectangle()
		{
			GraphType = GraphTypeCode.Rectangle;
		}

		public DrawRectangle(LineStyle lineStyle, Point startPoint, int width, int height, FillStyle fillStyle)
			: base(lineStyle, startPoint, width, height, fillStyle)
		{
		}

		public object Clone()
		{

			// The copy goes through property setters, so the size checks apply and line and fill
			// values reach the new instance's styles; the angle is set on the field directly.
			DrawRectangle clonedItem = new DrawRectangle();
			clonedItem.StartPoint = _startPoint;
			clonedItem.Width = _width;
			clonedItem.Height = _height;
			clonedItem._angle = _angle;
			clonedItem.LineWidth = LineWidth;
			clonedItem.LineColor = LineColor;
			clonedItem.Alpha = Alpha;
			clonedItem.DashStyle = DashStyle;
			clonedItem.FillColor = _fillColor;
			clonedItem.FillAlpha = FillAlpha;

			return clonedItem;
		}


	}
}
