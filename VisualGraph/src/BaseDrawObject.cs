/*
 * Holds the state and geometry operations shared by every drawable control on the canvas. Move and
 * MoveHandle turn a mouse drag into an offset and hand it to the subclass's Translate or Scale,
 * and both return early while the object is locked. Rotate and RotateAt record the pivot before
 * delegating to CustomRotate. Many plain properties store animation and signal-binding settings,
 * and a few setters refuse inconsistent min/max pairs with a message box. WriteToXml and
 * ReadFromXml persist the type name, pivot and selectability, and subclasses extend them.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace VisualGraph
{
    using System;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;//GraphicsPath
    using System.Windows.Forms;//region
    using System.Xml;

    /// <summary>
    /// Subclasses must supply drawing, tracker drawing, hit testing, translation and rotation;
    /// scaling and the redraw region have empty defaults here.
    /// </summary>
    public abstract class BaseDrawObject
    {
        /// <summary>
        /// Starts at -1 until a value is assigned through PaintOrder; the property grid shows it
        /// read-only, but code can still set it.
        /// </summary>
        protected int _PaintOrder = -1;   //绘制顺序

        private string _eventContent1 = "";//事件内容
        private string _eventContent2 = "";//事件内容
        private bool _bHaveAction = false;//是否有方格动作


        ///MonitorValues和MonitorSelect的数据结构不同，前者是“P_VAL001_G1”，后者是“P_VAL001_G1_0_2_false_0_2”
        private String _MonitorValues = "";//控件信号映射

        private int _MaxRange = 0;//检测对应范围值的最大值
        private int _MinRange = 0;//检测对应范围值的最小值

        private int _MaxDuiYing = 0;//范围对应－最大值
        private int _MinDuiYing = 0;//范围对应－最小值

        private string _mHExpression = "";//水平动画移动控制

        private uint _mToLeftName = 0;//最大时水平位置
        private uint _mToRightName = 0;//最小时水平位置

        private int _mMostLeftName = 0;//最左时水平位置
        private int _mMostRightName = 0;//最右时水平位置

        private string _mVExpression = "";//垂直动画控制


        private uint _mToUpName = 0;//最大时垂直位置
        private uint _mToDownName = 0;//最小时垂直位置

        private int _mMostUpName = 0;//最上时垂直位置
        private int _mMostDownName = 0;//最下时垂直位置

        private string _mZExpression = "";//缩放动画控制

        private int _mMinValueName = 0;//最小时表达式结果值
        private int _mMaxValueName = 0;//最大时表达式值

        private uint _mMaxPercentName = 0;//变量最大值对应的占比(%)
        private uint _mMinPercentName = 0;//变量最小值对应的占比(%)

        private string _mShowHidden = "";//正常显示动作 (无－表示，隐藏－表示）


        private string _format = "{0:F2}单位";
        private string _xName = "";
        private string _yName = "";
        private string _widthName = "";
        private string _heightName = "";
        private string _visibleName = "";
        private string _rotateName = "";
        private Color _newFillColor = Color.Red;
        private Color _newEdgeColor = Color.Green;
        private string _edgeColorName = "";
        private string _edgeWidthName = "";

        protected bool _visible = true;//可见
        [XmlIgnore()]
        protected Point _rotatePoint = Point.Empty;//旋转点
        private string _FillColorName = "";//填充色
        private int _GraphType = 0;
        private int _EventType = 0;
        protected bool _Run = false;//是否处于启动模式


        protected string _id = "";//控件名称
        protected bool _lock = false;//是否锁定
        private bool _selectable = true;//是否可被拖动

        /// <summary>
        /// Public field with no initializer, so it holds the enum's default value until something
        /// assigns it.
        /// </summary>
        public ChangeDirection ChangeDirectionName; //变化方向


        /// <summary>
        /// Browsable(false) hides a property from the property grid, and XmlIgnore keeps it out of
        /// XmlSerializer output; the basic geometry is persisted through WriteToXml instead.
        /// </summary>
        [CategoryAttribute("可见")]
        [BrowsableAttribute(false)]
        [XmlIgnore()]
        [DescriptionAttribute("可见")]
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }
        [XmlIgnore()]
        [BrowsableAttribute(false)]
        [DescriptionAttribute("旋转围绕的点")]
        [CategoryAttribute("旋转角度")]
        public virtual Point RotatePoint
        {
            get { return _rotatePoint; }
            set { _rotatePoint = value; }
        }
        [BrowsableAttribute(false)]
        [XmlIgnore()]
        public string FillColorName
        {
            get { return _FillColorName; }
            set { _FillColorName = value; }
        }
        [BrowsableAttribute(false)]
        public int GraphType
        {
            get { return _GraphType; }
            set { _GraphType = value; }
        }
        [XmlIgnore()]
        [BrowsableAttribute(false)]
        public int EventType
        {
            get { return _EventType; }
            set { _EventType = value; }
        }
        [XmlIgnore()]
        [BrowsableAttribute(false)]
        public bool Run
        {
            get { return _Run; }
            set { _Run = value; }
        }

        //****以下为　动态图层增加的变量   20160325########
        [DisplayNameAttribute("绘制顺序")]
        [CategoryAttribute("0基本")]
        [DescriptionAttribute("绘制顺序")]
        [ReadOnlyAttribute(true)]
        [Browsable(true)]
        public virtual int PaintOrder
        {
            get { return _PaintOrder; }
            set { _PaintOrder = value; }
        }//绘制顺序
        [BrowsableAttribute(false)]
        public virtual String eventContent1
        {
            get { return _eventContent1; }
            set { _eventContent1 = value; }
        }//事件内容
        [BrowsableAttribute(false)]
        public virtual String eventContent2
        {
            get { return _eventContent2; }
            set { _eventContent2 = value; }
        }//事件内容
        [BrowsableAttribute(false)]
        public virtual bool bHaveAction
        {
            get { return _bHaveAction; }
            set { _bHaveAction = value; }
        }//是否有方格动作
        [BrowsableAttribute(false)]
        public virtual String MonitorValues
        {
            get { return _MonitorValues; }
            set { _MonitorValues = value; }
        }//控件信号映射

        [BrowsableAttribute(false)]
        public virtual int MaxRange
        {
            get { return _MaxRange; }
            set { _MaxRange = value; }
        }

        [BrowsableAttribute(false)]
        public virtual int MinRange
        {
            get { return _MinRange; }
            set { _MinRange = value; }
        }
        [BrowsableAttribute(false)]
        public virtual int MaxDuiYing
        {
            get { return _MaxDuiYing; }
            // A new maximum is taken only if it exceeds the current MinDuiYing or is zero;
            // otherwise the stored value is kept and a message box is shown. Starting from zeros,
            // set the maximum first: Max=100 is accepted, then Min=10 passes 10 < 100, whereas
            // Min=10 set first fails 10 < 0 and is refused.
            set {
                if (value > MinDuiYing || value == 0)
                {
                    _MaxDuiYing = value;
                }
                else
                {
                    _MaxDuiYing = MaxDuiYing;
                    MessageBox.Show("表盘最大时对应的最大值 大于 表盘最小时对应的最小值");
                }
            }
        }//范围对应－最大值
        [BrowsableAttribute(false)]
        public virtual int MinDuiYing
        {
            get { return _MinDuiYing; }
            set
            {
                // The mirror rule of MaxDuiYing: a value below the current maximum, or zero, is
                // stored. With MaxDuiYing 50, setting 60 is refused and 0 is accepted.
                if (value < MaxDuiYing || value == 0)
                {
                    _MinDuiYing = value;
                }
                else
                {
                    _MinDuiYing = MinDuiYing;
                    MessageBox.Show("表盘最大时对应的最大值 大于 表盘最小时对应的最小值");
                }
            }
        }//范围对应－最小值
        [BrowsableAttribute(false)]
        public virtual String HExpression
        {
            get { return _mHExpression; }
            set { _mHExpression = value; }
        }//水平动画移动控制
        [BrowsableAttribute(false)]
        public virtual uint ToLeftName
        {
            get { return _mToLeftName; }
            set { _mToLeftName = value; }
        }//最大时水平位置
        [BrowsableAttribute(false)]
        public virtual uint ToRightName
        {
            get { return _mToRightName; }
            set { _mToRightName = value; }
        }//最小时水平位置
        [BrowsableAttribute(false)]
        public virtual int MostLeftName
        {
            get { return _mMostLeftName; }
            set {
                // Refuses only a value equal to the current right bound, and zero is always
                // allowed, so with MostRightName 40, setting 40 is refused but 0 or 41 is stored.
                // The left bound is not required to be smaller than the right one.
                if (value != MostRightName || value == 0) _mMostLeftName = value;
                else
                {
                    MessageBox.Show("最左最右不能够相等");
                    _mMostLeftName = MostLeftName;
                }
            }
        }//最左时水平位置
        [BrowsableAttribute(false)]
        public virtual int MostRightName
        {
            get { return _mMostRightName; }
            set
            {
                // Same equality check from the other side: with MostLeftName 40, setting 40 shows
                // the message and keeps the old value.
                if (MostLeftName != value || value == 0) _mMostRightName = value;
                else
                {
                    MessageBox.Show("最右最左不能够相等");
                    _mMostRightName = MostRightName;
                }
            }
        }//最右时水平位置
        [BrowsableAttribute(false)]
        public virtual String VExpression
        {
            get { return _mVExpression; }
            set { _mVExpression = value; }
        }//垂直动画控制
        [BrowsableAttribute(false)]
        public virtual uint ToUpName
        {
            get { return _mToUpName; }
            set { _mToUpName = value; }
        }//最大时垂直位置
        [BrowsableAttribute(false)]
        public virtual uint ToDownName
        {
            get { return _mToDownName; }
            set { _mToDownName = value; }
        }//最小时垂直位置
        [BrowsableAttribute(false)]
        public virtual int MostUpName
        {
            get { return _mMostUpName; }
            // Refuses a top bound equal to the bottom bound unless it is zero; ordering between
            // the two is not checked.
            set { if (value != MostDownName || value == 0) _mMostUpName = value;
                else
                {
                    MessageBox.Show("最上最下不能够相等");
                    _mMostUpName = MostUpName;
                }}
        }//最上时垂直位置
        [BrowsableAttribute(false)]
        public virtual int MostDownName
        {
            get { return _mMostDownName; }
            // Refuses a bottom bound equal to the top bound unless it is zero.
            set { if (value != MostUpName || value == 0) _mMostDownName = value;
                else
                {
                    MessageBox.Show("最下最上不能够相等");
                    _mMostDownName = MostDownName;
                }}
        }//最下时垂直位置
        [BrowsableAttribute(false)]
        public virtual String ZExpression
        {
            get { return _mZExpression; }
            set { _mZExpression = value; }
        }//缩放动画控制
        [BrowsableAttribute(false)]
        public virtual int MinValueName
        {
            get { return _mMinValueName; }
            set { _mMinValueName = value; }
        }//最小时表达式结果值
        [BrowsableAttribute(false)]
        public virtual int MaxValueName
        {
            get { return _mMaxValueName; }
            set { _mMaxValueName = value; }
        }//最大时表达式值

        [BrowsableAttribute(false)]
        public virtual uint MaxPercentName
        {
            get { return _mMaxPercentName; }
            set {
                // Works like MaxDuiYing on unsigned percentages. With MinPercentName 20, setting
                // 10 is refused, and setting 80 is stored.
                if (value > MinPercentName || value == 0)
                {
                    _mMaxPercentName = value;
                }
                else
                {
                    MessageBox.Show("最大时占据的百分比大于最小时的占据百分比");
                    _mMaxPercentName = MaxPercentName;
                }
            }
        }//变量最大值对应的占比(%)
        [BrowsableAttribute(false)]
        public virtual uint MinPercentName
        {
            get { return _mMinPercentName; }
            set
            {
                // Needs the maximum to be set first: with MaxPercentName 0, setting 20 fails 20 <
                // 0 and is refused, while with MaxPercentName 80 it is stored.
                if (value < MaxPercentName || value == 0)
                {
                    _mMinPercentName = value;
                }
                else
                {
                    MessageBox.Show("最小时占据的百分比小于最大时的占据百分比");
                    _mMinPercentName = MinPercentName;
                }
            }
        }//变量最小值对应的占比(%)
        [BrowsableAttribute(false)]
        public virtual String ShowHidden
        {
            get { return _mShowHidden; }
            set { _mShowHidden = value; }
        }//正常显示动作 (无－表示，隐藏－表示）

        /// <summary>
        /// A composite format string: String.Format with "{0:F2}单位" and 3.14159 gives "3.14单位".
        /// </summary>
        [BrowsableAttribute(false)]
        [XmlIgnore()]
        public string Format
        {
            get { return _format; }
            set { _format = value; }
        }
        [BrowsableAttribute(false)]
        [XmlIgnore()]
        public String xName
        {
            get { return _xName; }
            set { _xName=value;} }
        [BrowsableAttribute(false)]
        [XmlIgnore()]
        public String yName {
            get { return _yName; }
            set { _yName = value; }
        }
        [BrowsableAttribute(false)]
        [XmlIgnore()]
        public String widthName {
            get { return _widthName; }
            set { _widthName = value; }
        }
        [BrowsableAttribute(false)]
        [XmlIgnore()]
        public String heightName {
            get { return _heightName; }
            set { _heightName = value; }
        }
        [BrowsableAttribute(false)]
        [XmlIgnore()]
        public String visibleName {
            get { return _visibleName; }
            set { _visibleName = value; }
        }
        [BrowsableAttribute(false)]
        [XmlIgnore()]
        public String rotateName
        {
            get { return _rotateName; }
            set { _rotateName =value; }
        }
        [BrowsableAttribute(false)]
        [XmlIgnore()]
        public Color newFillColor {
            get { return _newFillColor; }  
            set { _newFillColor = value;}
        }
        [XmlElement("NewFillColor")]
        [BrowsableAttribute(false)]
        [XmlIgnore()]
        public string NewFillColorXmlWrapper
        {
            get
            {
                return ColorTranslator.ToHtml(_newFillColor);
            }

            set
            {
                _newFillColor = ColorTranslator.FromHtml(value);
            }
        }
        [BrowsableAttribute(false)]
        [XmlIgnore()]
        public Color newEdgeColor
        {
            get { return _newEdgeColor; }
            set { _newEdgeColor = value; }
        }
        [XmlElement("NewEdgeColor")]
        [XmlIgnore()]
        [BrowsableAttribute(false)]
        public string NewEdgeColorXmlWrapper
        {
            get
            {
                return ColorTranslator.ToHtml(_newEdgeColor);
            }

            set
            {
                _newEdgeColor = ColorTranslator.FromHtml(value);
            }
        }
        [BrowsableAttribute(false)]
        [XmlIgnore()]
        public string edgeColorName
        {
            get { return _edgeColorName; }
            set { _edgeColorName = value; }
        }
        [BrowsableAttribute(false)]
        [XmlIgnore()]
        public string edgeWidthName
        {
            get { return _edgeWidthName; }
            set { _edgeWidthName = value; }
        }


        
        //**********以上为　动态图层增加的变量   20160325*********@


        [DisplayNameAttribute("ID")]
        [CategoryAttribute("0基本")]
        [ReadOnlyAttribute(true)]
        [XmlIgnore()]
        [DescriptionAttribute("ID号名称")]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
        [CategoryAttribute("0基本")]
        [DisplayNameAttribute("锁定")]
        [XmlIgnore()]
        [DescriptionAttribute("锁定后，控件将不可移动")]
        public virtual bool Lock
        {
            // Move and MoveHandle check the backing field, so a locked object ignores drags and
            // handle resizes but can still be rotated.
            get { return _lock; }
            set { _lock = value; }
        }

        [BrowsableAttribute(false)]
        public bool Selectable
        {
            get { return _selectable; }
            set { _selectable = value; }
        }

        /// <summary>
        /// Shifts the object by the drag delta. Start (10,10) to end (15,7) gives offX 5 and offY
        /// -3. The pivot is offset as well, so a later Rotate still turns about the same spot on
        /// the shape.
        /// </summary>
        public void Move(Point start, Point end)
        {
            if (_lock) return;        //锁，不处理
            int offX = end.X - start.X;
            int offY = end.Y - start.Y;
            _rotatePoint.Offset(offX, offY);//旋转点同步移动
            Translate(offX, offY);
        }

        /// <summary>
        /// Unlike Move, this leaves the rotation point where it is, and it passes the raw end point
        /// on so Scale can work from absolute coordinates as well as from the delta.
        /// </summary>
        public void MoveHandle(int handle, Point start, Point end)  //控制点调整大小
        {
            if (_lock) return;     //锁，不处理
            //偏移量
            int offX = end.X - start.X;
            int offY = end.Y - start.Y;
            Scale(handle, offX, offY, end);//调整大小
        }

        //调整大小
        protected virtual void Scale(int handle, int dx, int dy, Point currentPoint)
        {
        }
        /// <summary>
        /// Reuses the stored pivot, which Move keeps in step with the object.
        /// </summary>
        public void Rotate(float angle)
        {
            RotateAt(angle, RotatePoint);
        }
        /// <summary>
        /// The pivot is stored before CustomRotate runs, so the override and any later Rotate call
        /// see the new point.
        /// </summary>
        public void RotateAt(float angle, Point point)
        {
            _rotatePoint = point;
            CustomRotate(angle, point);
        }


        // abstract methods
        public abstract void Draw(Graphics canvas);
        public abstract void DrawTracker(Graphics canvas);//控制大小手柄
        public abstract int HitTest(Point point, bool isSelected, bool _bKeyDown_Ctrl);

        protected abstract void Translate(int offsetX, int offsetY);
        protected abstract void CustomRotate(float angle, Point point);//旋转

        /// <summary>
        /// Returns null unless a subclass builds a region of its own.
        /// </summary>
        public virtual Region GetRedrawRegion()
        {
            return null;
        }

        //公有事件处理机制（内部）
        public event EventHandler Click;
        /// <summary>
        /// Raises Click with this object as the sender when at least one handler is attached; being
        /// internal, it can only be triggered from inside this assembly.
        /// </summary>
        internal void OnClick()
        {
            if (Click != null)
            {
                Click(this, EventArgs.Empty);
            }
        }

        //对文件进行读写处理
        public virtual void WriteToXml(XmlDocument xmlDoc, XmlElement xmlElement)//文件写函数
        {
            //写文件类型、
            xmlElement.SetAttribute("Type", this.GetType().Name);//将对象类型的类更改成xml中的一种属性，可对该属性进行序列化与反序列化操作
            xmlElement.SetAttribute("RotatePoint", PointConverter.Default.ConvertToString(RotatePoint));//写文件旋转点设置
            xmlElement.SetAttribute("Selectable", _selectable.ToString());//文件写可被选中
        }
        /// <summary>
        /// Expects both attributes that WriteToXml produces. Convert.ToBoolean accepts the
        /// "True"/"False" text from bool.ToString, but an absent attribute reads as "" and throws
        /// FormatException.
        /// </summary>
        public virtual void ReadFromXml(XmlElement xmlElement)//文件读函数
        {
            String s = xmlElement.GetAttribute("RotatePoint");//读文件，旋转点设置
            _rotatePoint = (Point)PointConverter.Default.ConvertFromString(s);//读并添加
            s = xmlElement.GetAttribute("Selectable");//文件可否被选则
            _selectable = Convert.ToBoolean(s);
        }

        /// <summary>
        /// Swaps corners so width and height are never negative: (10,20) and (4,5) become
        /// Rectangle(4,5,6,15).
        /// </summary>
        public static Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2)
        {
            int temp;
            if (x2 < x1)
            {
                temp = x2;
                x2 = x1;
                x1 = temp;
            }
            if (y2 < y1)
            {
                temp = y2;
                y2 = y1;
                y1 = temp;
            }
            return new Rectangle(x1, y1, x2 - x1, y2 - y1);
        }
        public static Rectangle GetNormalizedRectangle(Point p1, Point p2)
        {
            return GetNormalizedRectangle(p1.X, p1.Y, p2.X, p2.Y);
        }

        /// <summary>
        /// Repairs a rectangle with a negative size: X 10, Y 10, width -4, height 6 spans x 6..10
        /// and becomes Rectangle(6,10,4,6).
        /// </summary>
        public static Rectangle GetNormalizedRectangle(Rectangle r)
        {
            return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width, r.Y + r.Height);
        }

    }
}
