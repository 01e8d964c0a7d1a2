/*
 * Lets the user draw a line or polygon on the document with the mouse. A left press creates a
 * DrawLine with two equal points, adds it to the document and selects it. While the shared
 * _drawing flag is set, mouse moves drag the last point. The release ends the stroke, removes the
 * line if the pointer never left the start point, and switches back to the Selection tool.
 * Pressing Return turns the temporary _line into a finished polyline copy or a DrawPolygon,
 * leaving out its last, pointer-tracking point. Any key then removes the temporary line from the
 * document.
 */
#region Using directives
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
#endregion

namespace VisualGraph
{
	/// <summary>
	/// Polygon creation tool.
	/// </summary>

    public class PolyObjectTool : BaseDrawTool
    {
        #region 类变量
        private PolyType _polyType = PolyType.PolyLine ;  //折线类型
        private DrawLine _line = null ; //折线对象
        /// <summary>
        /// True between the left press that starts a line and the matching release or key press. It
        /// gates OnMouseMove and OnLButtonUp.
        /// </summary>
        private bool _drawing = false;
        #endregion

        public PolyObjectTool():base(DrawToolEnum.PolyObject) 
        {
            Console.WriteLine("new PolyObjectTool()！");
        }

        /// <summary>
        /// 折线类型
        /// </summary>
        public PolyType PolyType 
        {
            get{return _polyType;}
            set 
            {
                // OnDrawToolChanged fires only when the type actually changes.
                PolyType oldPolyType = _polyType ;
                _polyType = value ;
                if(_polyType != oldPolyType)
                {
                    OnDrawToolChanged();
                }
            }
        }
        #region 事件处理引用

        public override void OnLButtonDown(Point point)
        {
            base.OnLButtonDown(point);
            if (!_drawing)
            {

                // When the document already holds the allowed number of objects, nothing is
                // created: the selection is cleared, the tool reverts to Selection and a message
                // shows the limit.
                if (_document.DrawObjectList.Count >= ProductType_Select.drawObjectListNum)
                {
                    _document.Select(null);
                    CurrentDrawTool = DrawToolEnum.Selection;
                    MessageBox.Show("控件数量已经达到最大值" + ProductType_Select.drawObjectListNum.ToString() + "个", "提示");
                    return;
                }
                _drawing = true;
                // Both types start as a DrawLine; a polygon is only built from its points when
                // Return is pressed.
                switch (_polyType)
                {
                    case PolyType.PolyLine:
                        _line = new DrawLine();
                        break;
                    case PolyType.Polygon:
                        _line = new DrawLine();
                        break;
                }
                // Two identical points: the first is the anchor and the second follows the mouse
                // in OnMouseMove.
                Point p1, p2;
                p1 = p2 = point;
                _line.PointList.Add(p1);
                _line.PointList.Add(p2);
                _line.LineStyle = LineStyle.Default;
                _document.DrawObjectList.Add(_line);
                _document.Select(_line);
            }

        }

        public override void OnLButtonUp(Point point)
        {
            if (_drawing)
            {
                _drawing = false;
                // Compares the release point with the second-to-last point, the anchor. A release
                // on the same pixel is a plain click, so the zero-length line is removed and the
                // selection cleared.
                int abs_x = point.X - _line.PointList[_line.PointList.Count - 2].X;
                int abs_y = point.Y - _line.PointList[_line.PointList.Count - 2].Y;
                if (Math.Abs(abs_x) == 0 && Math.Abs(abs_y) == 0)
                {
                    _document.DrawObjectList.Remove(_line);
                    _document.SelectedDrawObjectList.Clear();
                }
                
                // Whether the line is kept or removed, the tool switches back to Selection after
                // one stroke.
                CurrentDrawTool = DrawToolEnum.Selection;
            }
        }
        public override void OnMouseMove(Point point)
        {
            if (_drawing)
            {
                // The tracking point moves only when the pointer differs from the anchor.
                int abs_x = point.X - _line.PointList[_line.PointList.Count - 2].X;
                int abs_y = point.Y - _line.PointList[_line.PointList.Count - 2].Y;
                if (Math.Abs(abs_x) > 0 || Math.Abs(abs_y) > 0)
                {
                    _line.PointList[_line.PointList.Count - 1] = point;
                }
            }
            base.OnMouseMove(point);
        }
        public override void OnKeyDown(KeyEventArgs e)
        {
            // Nothing to do before any line has been started.
            if (_line == null) return;

            if (e.KeyCode == Keys.Return)
            {
                int cnt = _line.PointList.Count;
                switch (_polyType)
                {
                    case PolyType.PolyLine:
                        // The last point is the one tracking the mouse, so it is dropped. More
                        // than two points are needed for the copy to keep at least two.
                        if (cnt > 2)
                        {
                            DrawLine tmp = (DrawLine)_line.Clone();
                            tmp.PointList.RemoveAt(cnt - 1);
                            tmp.LineStyle = LineStyle.Default;
                            _document.DrawObjectList.Add(tmp);
                            _document.Select(tmp);
                        }
                        else
                            _document.Select(null);
                        break;
                    case PolyType.Polygon:
                        // Needs more than three points so the polygon keeps at least three
                        // vertices after the tracking point is left out. With cnt 4, ps receives
                        // points 0 to 2.
                        if (cnt > 3)
                        {
                            DrawPolygon tmp = new DrawPolygon();
                            tmp.LineStyle = LineStyle.Default;
                            tmp.FillStyle = FillStyle.Default;
                            Point[] ps = new Point[cnt - 1];
                            _line.PointList.CopyTo(0, ps, 0, cnt - 1);
                            tmp.PointList.AddRange(ps);
                            _document.DrawObjectList.Add(tmp);
                            _document.Select(tmp);
                        }
                        else
                            _document.Select(null);
                        break;
                }
            }
            // Reached for every key, not only Return: the temporary line leaves the document and
            // its points are cleared, while _line itself stays assigned.
            _drawing = false;
            _document.DrawObjectList.Remove(_line);
            _line.PointList.Clear();
        }
        #endregion
    }
}
