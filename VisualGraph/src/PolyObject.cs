/*
 * Holds the points of a polyline and gives the editing operations on them: drawing grab handles,
 * hit testing handles, moving, dragging an endpoint, rotating, and finding the area to repaint.
 * All of them work on the one shared _pointList. Translate keeps the moved points inside the
 * SysPara layer bounds, and Scale and the hit test number handles from 1, so a HandleHitTest
 * result can be passed straight to Scale.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace VisualGraph
{
    public class PolyObject
    {
        /// <summary>
        /// Starts with room for two points; Scale reads indexes 0 and 1 and Translate changes
        /// nothing with fewer than two.
        /// </summary>
        List < Point > _pointList = new List<Point>(2);
        /// <summary>
        /// 获取多段线的端点列表
        /// </summary>
        public List<Point> PointList
        {
            get
            {
                return _pointList;
            }
        }

        /// <summary>
        /// 对多段线控制项进行绘制
        /// </summary>
        /// <param name="canvas">绘制目标</param>
        /// <param name="bLock">是否为锁定状态，决定控制项的绘制样式</param>
        public void DrawTracker(Graphics canvas, bool bLock)
        {
            // A null canvas is rejected with an exception before anything is allocated.
            if (canvas == null) throw new Exception("Graphics对象Canvas不能为空");
            int i;
            int nCount = _pointList.Count;
            Point[] ptArray = new Point[nCount];
            _pointList.CopyTo(ptArray);

            Pen blackPen = new Pen(Color.Black, 2);
            SolidBrush whiteBrush = new SolidBrush(Color.White);

            // Locked points are drawn with a cross inside each handle so they look different from
            // editable ones.
            if (bLock)
            {
                for (i = 0; i < nCount; i++)
                {
                    Pen crossPen = new Pen(Color.Black, 1);
                    // Each handle is a 6 by 6 square centred on its point, the same square
                    // HandleHitTest checks.
                    Rectangle rect = new Rectangle(ptArray[i].X - 3, ptArray[i].Y - 3, 6, 6);
                    canvas.DrawRectangle(blackPen, rect);
                    canvas.FillRectangle(whiteBrush, rect);
                    // The two diagonals drawn here form the cross inside the locked handle.
                    Point[] aa = new Point[2];
                    aa[0] = new Point(ptArray[i].X - 3, ptArray[i].Y - 3);
                    aa[1] = new Point(ptArray[i].X + 2, ptArray[i].Y + 2);
                    canvas.DrawLines(crossPen, aa);
                    aa[0] = new Point(ptArray[i].X - 3, ptArray[i].Y + 2);
                    aa[1] = new Point(ptArray[i].X + 2, ptArray[i].Y - 3);
                    canvas.DrawLines(crossPen, aa);
                    crossPen.Dispose();
                }
            }
            else
            {
                for (i = 0; i < nCount; i++)
                {
                    Rectangle rect = new Rectangle(ptArray[i].X - 3, ptArray[i].Y - 3, 6, 6);
                    canvas.DrawRectangle(blackPen, rect);
                    canvas.FillRectangle(whiteBrush, rect);
                }
            }
            blackPen.Dispose();
            whiteBrush.Dispose();
        }

        /// <summary>
        /// 测试点是否处在控制项的某一端点上
        /// </summary>
        /// <param name="point">被测试的点</param>
        /// <returns>如果点在某一端点上，则将端点索引值加1后返回，否则返回-1</returns>
        public int HandleHitTest(Point point)
        {
            int nCount = this._pointList.Count;
            Point[] ptArray = new Point[nCount];
            _pointList.CopyTo(ptArray);

            for (int i = 0; i < nCount; i++)
            {
                Point pt = ptArray[i];
                Rectangle rect = new Rectangle(pt.X - 3, pt.Y - 3, 6, 6);
                // The first matching point wins, so overlapping handles resolve to the lower
                // index; the result is one above the list index.
                if (rect.Contains(point))
                    return i + 1;
            }
            return -1;
        }

        /// <summary>
        /// 平移多段线控制项
        /// </summary>
        /// <param name="offsetX">水平方向平移量</param>
        /// <param name="offsetY">垂直方向平移量</param>
        public void Translate(int offsetX, int offsetY)
        {
            UInt32 JC=0;
            List<int> xl = new List<int>();
            List<int> yl = new List<int>();
            xl.Clear();
            yl.Clear();
            int nCount = this._pointList.Count;
            // With fewer than two points the offsets are ignored and the list is left unchanged.
            if (nCount >= 2)
            {
                JC = 0;
                for (int i = 0; i < nCount; i++)
                {
                    int x1=this._pointList[i].X + offsetX;
                    // JC ends as the last bound that any point crossed: 1 for past the right edge,
                    // 2 for below zero, 0 if none.
                    if (x1 >= SysPara.Width)
                    {
                        JC = 1;
                    }
                    if (x1 < 0)
                    {
                        JC = 2;
                    }
                    xl.Add(x1);
                }
                if (JC==1)
                {
                    int maxx=BasicFun.Max(xl);
                    // Pulls the whole group back so its right-most point lands on SysPara.Width -
                    // 1; with width 800 and shifted x values 810 and 720, the shift is 11, giving
                    // 799 and 709.
                    int shift=maxx-SysPara.Width+1;
                    for (int i = 0; i < nCount; i++)
                    {
                        this._pointList[i] = new Point(xl[i] - shift, this._pointList[i].Y);
                    }
                }
                else if (JC==2) //x数据负偏移。
                {
                    int minx = BasicFun.Min(xl);
                    // Pushes the whole group right so its left-most shifted x becomes 0, keeping
                    // the spacing between points.
                    int shift = -minx;
                    for (int i = 0; i < nCount; i++)
                    {
                        this._pointList[i] = new Point(xl[i] + shift, this._pointList[i].Y);
                    }
                }
                else
                {
                    for (int i = 0; i < nCount; i++)
                    {
                        this._pointList[i] = new Point(xl[i], this._pointList[i].Y);
                    }
                }

                // The vertical pass repeats the same checks with SysPara.Height, using the x
                // values already written above.
                JC = 0;
                for (int i = 0; i < nCount; i++)
                {
                    int y1 = this._pointList[i].Y + offsetY;
                    if (y1 >= SysPara.Height)
                    {
                        JC = 1;
                    }
                    if (y1 < 0)
                    {
                        JC = 2;
                    }
                    yl.Add(y1);
                }
                if (JC == 1)
                {
                    int maxy = BasicFun.Max(yl);
                    int shift = maxy - SysPara.Height + 1;
                    for (int i = 0; i < nCount; i++)
                    {
                        this._pointList[i] = new Point(this._pointList[i].X, yl[i] - shift);
                    }
                }
                else if (JC == 2) //y数据负偏移。
                {
                    int miny = BasicFun.Min(yl);
                    int shift = -miny;
                    for (int i = 0; i < nCount; i++)
                    {
                        this._pointList[i] = new Point(this._pointList[i].X, yl[i] + shift);
                    }
                }
                else
                {
                    for (int i = 0; i < nCount; i++)
                    {
                        this._pointList[i] = new Point(this._pointList[i].X, yl[i]);
                    }
                }

            }
        }

        /// <summary>
        /// 缩放多段线控制项
        /// </summary>
        /// <param name="handle">缩放端点索引值加1</param>
        /// <param name="dx">水平方向缩放量</param>
        /// <param name="dy">垂直方向缩放量</param>
        /// <param name="currentPoint">当前鼠标坐标</param>
        public void Scale(int handle, int dx, int dy,Point currentPoint)
        {
            int w=0;
            int H=0;
            // Only handles 1 and 2 are acted on, and each is compared with the opposite endpoint;
            // any other handle leaves w and H at zero and nothing moves.
            if (handle == 1)
            {
                w=currentPoint.X-_pointList[1].X;
                H =currentPoint.Y- _pointList[1].Y;
            }
            else if(handle==2)
            {
                w=currentPoint.X-_pointList[0].X;
                H =currentPoint.Y- _pointList[0].Y;
            }
            // The dragged endpoint moves to the cursor only if the cursor differs from the other
            // endpoint, so the two endpoints cannot be made to coincide.
            if(Math.Abs(w)>0||Math.Abs(H)>0)
            {
            _pointList[handle - 1] = new Point(currentPoint.X, currentPoint.Y);
            }
        }

        /// <summary>
        /// 以多段线控制项的某一端点为圆心，对控制项进行旋转变换
        /// </summary>
        /// <param name="angle">旋转角度</param>
        /// <param name="point">变换中心点</param>
        public void RotateAt(float angle, Point point)
        {
            // A zero angle returns early and leaves the points untouched.
            if (angle == 0)
                return;
            Matrix matrix = new Matrix();
            matrix.RotateAt(angle, point);
            int nCount = this._pointList.Count;
            Point[] ptArray = new Point[nCount];
            _pointList.CopyTo(ptArray);

            // The rotation is applied to a copy of the points, and the list is then refilled with
            // the results in the same order.
            matrix.TransformPoints(ptArray);
            matrix.Dispose();
            _pointList.Clear();
            _pointList.AddRange(ptArray);
        }

        /// <summary>
        /// 获取多段线在Canvas上对应的重绘区域
        /// </summary>
        /// <returns>返回重绘区域Region</returns>
        public Region GetRedrawRegion()
        {
            int nCount = this._pointList.Count;

            int x1, y1, x2, y2;
            // Starts from the first point, so an empty list throws here.
            x1 = x2 = this._pointList[0].X;
            y1 = y2 = this._pointList[0].Y;

            for (int i = 1; i < nCount; i++)
            {
                if (_pointList[i].X < x1)
                    x1 = _pointList[i].X;
                else if (_pointList[i].X > x2)
                    x2 = _pointList[i].X;
                if (_pointList[i].Y < y1)
                    y1 = _pointList[i].Y;
                else if (_pointList[i].Y > y2)
                    y2 = _pointList[i].Y;
            }


            Rectangle rect = new Rectangle(x1, y1, x2 - x1, y2 - y1);
            // Grows the bounding box by 10 on every side; points (10,20) and (50,80) give
            // 10,20,40,60, which becomes 0,10,60,80.
            rect.Inflate(10, 10);

            Region region = new Region(rect);
            return region;
        }

    }
}
