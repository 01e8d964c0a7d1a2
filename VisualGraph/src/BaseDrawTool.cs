/*
 * Base class for the mouse-driven editing tools, plus the static registry that links them. All
 * tools share one document and one pair of down/last points through static fields, so the active
 * tool sees positions recorded by earlier calls. Each constructor adds its tool to a shared list,
 * and FindTool looks tools up by enum value. Assigning CurrentDrawTool raises DrawToolChanged only
 * when the value actually changes. The default handlers record the press point, track the latest
 * point and report a click when the button is released exactly where it was pressed.
 */
using System.Xml.Serialization;

namespace VisualGraph
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using System;

    public abstract class BaseDrawTool
    {
        /// <summary>
        /// These statics belong to the class, not to a tool, so switching tools keeps the same
        /// document and mouse positions.
        /// </summary>
        protected static DrawDoc _document = DrawDoc.EmptyDocument;
        protected static  Point _downPoint = Point.Empty;
        protected static Point _lastPoint = Point.Empty;
        /// <summary>
        /// Filled in creation order by the constructor; FindTool returns the first match, so a
        /// later tool registered under the same enum is never found.
        /// </summary>
        protected static List<BaseDrawTool> _tools = new List<BaseDrawTool>();
        private DrawToolEnum _drawToolEnum;

        private static bool _bRefresh_m_propertyWindow = false;
        private static DrawToolEnum _currentDrawTool = DrawToolEnum.Selection;
        /// <summary>
        /// Backing delegate for the DrawToolChanged event; it is null until a handler subscribes.
        /// </summary>
        private static DrawToolChangedHandler DrawToolChanged_fun = null;

        public static DrawDoc Document
        {
            get { return _document; }
            set { _document = value; }
        }
        public static Point DownPoint
        {
            get { return _downPoint; }
            set { _downPoint = value; }
        }
        public static Point LastPoint
        {
            get { return _lastPoint; }
            set { _lastPoint = value; }
        }
        public static List<BaseDrawTool> Tools { get { return _tools; } }


        public static bool bRefresh_m_propertyWindow
        {
            get { return _bRefresh_m_propertyWindow; }
            set { _bRefresh_m_propertyWindow = value; }
        }
        public static DrawToolEnum CurrentDrawTool
        {
            get
            {
                return _currentDrawTool;
            }
            set
            {
                DrawToolEnum oldDrawTool = _currentDrawTool;
                _currentDrawTool = value;
                // Assigning the tool that is already current raises nothing.
                if (_currentDrawTool != oldDrawTool)
                {
                    OnDrawToolChanged();
                }
            }
        }

        //事件处理
        protected static void OnDrawToolChanged()
        {
            if (DrawToolChanged_fun != null)
                DrawToolChanged_fun();
        }
        public static event DrawToolChangedHandler DrawToolChanged
        {
            // Synchronized locks add and remove, so concurrent subscriptions cannot overwrite each
            // other's delegate combination.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { DrawToolChanged_fun += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { DrawToolChanged_fun -= value; }
        }

        public BaseDrawTool(DrawToolEnum drawToolEnum)
        {
            _drawToolEnum = drawToolEnum;//选择工具对应什么
            // Every constructed tool stays in the static list for the life of the process, and
            // nothing here removes it.
            _tools.Add(this);//初始化工具－－多态
            if (this != null)
            {
                // Writes a trace to the console for each tool created, followed by a label for the
                // recognised subclasses.
                Console.Write("BaseDrawTool！");
                //双亲也会创建
            }
            if (this is SelectTool)
            {
                Console.WriteLine("SelectTool！");
                //初始时，子类选择工具也会创建
            }

            if (this is PolyObjectTool)
            {
                Console.WriteLine("PolyObjectTool！");
                //初始时，MyPolyObjectTool工具也会创建
            }

            if (this is QuardShapeTool)
            {
                Console.WriteLine("QuardShapeTool！");
                //初始时，QuardShapeTool工具也会创建
            }
        }

        /// <summary>
        /// Throws when no registered tool has the requested enum value, so each tool must be
        /// constructed before it is looked up.
        /// </summary>
        public static BaseDrawTool FindTool(DrawToolEnum drawToolEnum)
        {
            int nCount = _tools.Count;
            for (int i = 0; i < nCount; i++)
            {
                if (_tools[i]._drawToolEnum == drawToolEnum)//查找对应的选择工具，即selecttool
                    return _tools[i];
            }

            throw (new Exception("没有创建任何DrawTool"));
        }


        // mouse and key event handle
        public virtual void OnLButtonDown(Point point)//左键单击
        {
            //下击点等于当前点
            _downPoint = point;
            _lastPoint = point;//每次移动后都是最后的点
        }
        public virtual void OnLButtonUp(Point point)
        {
            //判断选择状态
            if (point == _downPoint)
            {
                OnClick(point);
            }
        }

        public virtual void OnKeyDown(KeyEventArgs e)
        { }
        public virtual void OnKeyUp(KeyEventArgs e)
        { }
        public virtual void OnMouseMove(Point point)
        { _lastPoint = point; }
        public virtual void OnClick(Point point)
        { }
    }
}
