/*
 * Holds the canvas of the graph editor: an ordered list of drawable objects, where list position
 * is paint order, plus the subset the user has selected. Draw paints objects from first to last
 * and adds trackers to selected ones outside run mode. HitTest and GetObjectAtPoint search from
 * last to first, so the topmost object wins, and they check the current selection before that. The
 * editing commands all act on the selected list: locking, deleting, reordering, copying and
 * aligning, and alignment first rebuilds three parallel bounds lists from it. Copy and Paste go
 * through one static list shared by every canvas, while SaveToXml and LoadFromXml write and
 * rebuild the object list through each object's own XML methods.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace VisualGraph
{
    /// <summary>
    /// 画布类
    /// </summary>
    public class DrawDoc : DrawRectangle
    {
        /// <summary>
        /// 区分趋势
        /// </summary>
        [XmlIgnore]
        public int AlarmListjudg = 0;


        /*-------------------------字段--------------------------------------*/
        private Color _linecolor = Color.Black;            //边缘色：画布是保持不变的黑色

        private bool _IsMain = false;                       //是否为启动画像
        private string _name = "";                          //画布名称


        /// <summary>
        /// Order matters here. Index 0 is painted first and lies at the bottom, and the last
        /// element is painted last and is hit-tested first. MoveSelectionToFront and
        /// MoveSelectionToBack change this order, and SaveToXml keeps it.
        /// </summary>
        private List<BaseDrawObject> _drawObjectList = new List<BaseDrawObject>();   //绘制图形集合
        private List<int> _PointOrder = new List<int>();                             //图形绘制层次，数字越大层次越高


	    /// <summary>
	    /// Holds references to objects that are also in _drawObjectList, in the order they were
	    /// added. The align methods take the first element as their reference.
	    /// </summary>
	    private List<BaseDrawObject> _selectedDrawObjectList = new List<BaseDrawObject>();   //选中的绘制集合
        /// <summary>
        /// Set by HitTest and SelectAll. It can point at an object that was hit but is not
        /// selectable, and it is reset to null only when a hit test ends with -1 or SelectAll finds
        /// nothing selectable.
        /// </summary>
        private BaseDrawObject _lastHitedObject = null;     //最后选择的控件

        /// <summary>
        /// Parallel lists rebuilt by startPoint_height_width_HuiZong. Entry i describes the bounds
        /// of selected object i, which the align methods rely on.
        /// </summary>
        private List<Point> startPoint = new List<Point>();  //选中图形的左上角坐标
        private List<int> height = new List<int>();          //选中图形的高度
        private List<int> width = new List<int>();           //选中图形的宽度


        /*---------------------------------------------------------------------*/


	    /*-------------------------属性---------------------------------------*/
        /// <summary>
        /// 线宽
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        [DisplayName("线宽")]
        [Description("边缘宽为0，即不显示边缘")]
        [CategoryAttribute("背景与边缘")]
        public override int LineWidth
        {
            // An auto-property override keeps its own storage, separate from whatever the base
            // class stores. XmlIgnore and Browsable(false) keep these values out of saved XML and
            // out of the property grid.
            get;
            set;
        }

        /// <summary>
        /// 宽度
        /// </summary>
        [ReadOnly(true)]
        [Category("尺寸")]
        [DisplayName("X向宽度")]
        [Description("宽度")]
        public override int Width
        {
            // Canvas size is not stored per document. Width and Height both read the shared
            // SysPara values, so every canvas reports the same size, and the property grid shows
            // it read-only.
            get { return SysPara.Width_kuang; }
        }


        /// <summary>
        /// 高度
        /// </summary>
        [ReadOnly(true)]
        [Category("尺寸")]
        [DisplayName("Y向高度")]
        [Description("高度")]
        public override int Height
        {
            get { return SysPara.Height_kuang; }
        }


        [XmlIgnore]
        [Browsable(false)]
        [DisplayName("X")]
        [Description("左上点X坐标")]
        [Category("控件位置")]
        public override int X
        {
            get;
            set;
        }

        [XmlIgnore]
        [Browsable(false)]
        [DisplayName("Y")]
        [Description("左上点Y坐标")]
        [Category("控件位置")]
        public override int Y
        {
            get;
            set;
        }

        /// <summary>
        /// 是否锁定 
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        [DisplayName("锁定")]
        [Description("锁定后，控件将不可移动")]
        [Category("0基本")]
        public override bool Lock
        {
            get;
            set;
        }


        /// <summary>
        /// 线色 边缘色
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        [DisplayName("线色")]
        [Description("边缘色")]
        [CategoryAttribute("背景与边缘")]
        public override Color LineColor
        {
            get;
            set;
        }

        /// <summary>
        /// 线透明度
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        [DisplayName("线透明度")]
        [Description("调节线的透明度，透明度的范围在：0-255")]
        [CategoryAttribute("背景与边缘")]
        public override int Alpha
        {
            get;
            set;
        }

        /// <summary>
        /// 背景透明度
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        [DisplayName("背景透明度")]
        [Description("调节背景的透明度，透明度的范围在：0-255")]
        [CategoryAttribute("背景与边缘")]
        public override int FillAlpha
        {
            get;
            set;
        }

        /// <summary>
        /// 是否是启动画像
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        [Category("设为启动画面")]
        [Description("是否是启动画面")]
        public bool IsMainform
        {
            // Only stored and returned here; it is hidden from the XML serializer and from the
            // property grid.
            get { return _IsMain; }
            set { _IsMain = value; }
        }
        /// <summary>
        /// 画布名称
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public string Name
        {
            set { _name = value; }
            get { return _name; }
        }
        /// <summary>
        /// Increments before returning, so the first call after a reset returns 1. Draw calls this
        /// once per visible DrawList on every repaint, and Delete sets the counter back to 0, so
        /// between deletions the value keeps growing with each repaint.
        /// </summary>
        public int GetAlarmListjudg()
        {
            AlarmListjudg++;
            return AlarmListjudg;
        }
        /*----------------------------------------------------------------------*/

        [XmlArrayItem(Type=typeof(DrawPolygon))]
        [XmlArrayItem(Type=typeof(DrawVarButton))]
        [XmlArrayItem(Type=typeof(DrawArticleScale))]
        [XmlArrayItem(Type=typeof(DrawRectangle))]
        [XmlArrayItem(Type=typeof(DrawText))]
        [XmlArrayItem(Type=typeof(DrawComponent))]
        [XmlArrayItem(Type=typeof(DrawEllipse))]
        [XmlArrayItem(Type=typeof(DrawPic))]
        [XmlArrayItem(Type=typeof(DrawCurve))]
        [XmlArrayItem(Type=typeof(DrawButton))]
        [XmlArrayItem(Type=typeof(DrawLineEdit))]
        [XmlArrayItem(Type=typeof(DrawMeter))]
        [XmlArrayItem(Type=typeof(DrawList))]
        [Browsable(false)]
        [XmlArrayItem(Type=typeof(DrawMixProginfo))]
        [XmlArrayItem(Type=typeof(DrawMixInput))]
        [XmlArrayItem(Type=typeof(DrawLine))]
        [XmlArrayItem(Type=typeof(DrawRTC))]
        [XmlArrayItem(Type=typeof(DrawStateText))]
        public List<BaseDrawObject> DrawObjectList
        {
            // This is a getter-only collection, so XmlSerializer fills the existing list when
            // reading. The XmlArrayItem attributes above name the concrete element types it
            // accepts, and an object of a type not listed there cannot be serialized through this
            // property.
            get { return _drawObjectList; }
        }

	    [XmlIgnore]
	    [Browsable(false)]
	    public List<BaseDrawObject> SelectedDrawObjectList
	    {
	        // Exposes the live list, so callers that add or remove items here change the selection
	        // that Draw and every editing command use.
	        get { return _selectedDrawObjectList; }
	    }
        /// <summary>
        /// 最后一个被选择的控件
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public BaseDrawObject LastHitedObject
        {
            get { return _lastHitedObject; }
        }
        /*---------------------------------------------------------------------*/

	    /*-------------------------方法-------------------------------------*/
        public override void Draw(Graphics _canvas)
        {
            // The base class paints the canvas rectangle first, so objects always appear over the
            // background.
            base.Draw(_canvas);
            SelectName = "画布";
            //绘出画布上的图形对象
            int _ObjectCount = _drawObjectList.Count;
            // Runs from first to last, so later objects paint over earlier ones. Invisible objects
            // are skipped entirely and keep their old PaintOrder.
            for (int i = 0; i < _ObjectCount; ++i)
            {
                //判断可视属性
                if (_drawObjectList[i].Visible)
                {
                    _drawObjectList[i].Draw(_canvas);               //绘制
                    // PaintOrder is the list index at painting time, so after a reorder it matches
                    // the new order only from the next repaint on.
                    _drawObjectList[i].PaintOrder = i;              //绘制层次标记
                    #region 设置趋势个数标记
                    // Compares the exact runtime type name, so a subclass of DrawList would not be
                    // counted.
                    if (_drawObjectList[i].GetType().FullName.Equals("VisualGraph.DrawList"))
                    {
                        //将趋势控件的数量加1
                        GetAlarmListjudg();
                    }
                    #endregion


                    //判断是否为运行状态
                   if (_drawObjectList[i].Run)
                    { }
                    else
                    {
                        //判断是否被选择
                        if (_selectedDrawObjectList.Contains(_drawObjectList[i]))
                        {
                            // Trackers appear only when the object's Run is false; an object in
                            // run mode never shows one, even when selected. Each tracker is drawn
                            // right after its own object, so objects later in the list can cover
                            // it.
                            _drawObjectList[i].DrawTracker(_canvas);
                        }
                    }
               
                }
            }
            
        }

        #region 图形之间的选用,点选的替代
        /// <summary>
        /// 判断点是否包含在图形内
        /// </summary>
        /// <param name="point">判断的点</param>
        /// <param name="isSelected">是否选择</param>
        /// <param name="_bKeyDown_Ctrl">是否按下Ctrl键</param>
        /// <returns></returns>
        public override int HitTest(Point point, bool isSelected, bool _bKeyDown_Ctrl)
        {
            int i = 0;
            int hitResult = -1;
            //判断选择了一个按钮控件之后不能再去选择其他的控件，ctrl选用方式
            i = _selectedDrawObjectList.Count;
            // The _bKeyDown_Ctrl argument is overwritten here from the live keyboard state, so the
            // value a caller passes has no effect. The same test is repeated below before each
            // decision.
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)  _bKeyDown_Ctrl = true; else _bKeyDown_Ctrl = false;
            if (!_bKeyDown_Ctrl)
            {
                #region 判断点是否在选中的图形上（如果这个控件中的点已经被选择，只能选择它）
                // Without Ctrl, selected objects get the first chance and are tested with
                // isSelected true. A click on a selected object, even one lying under another
                // object, therefore hits it and leaves the whole selection unchanged.
                for (int j = 0; j < i; ++j)
                {
                    //始终循环里面选择的空间，在外面的空间不能选择（其选择方式也是一样）.判断是否点在控件数组_selectedDrawObjectList中
                    hitResult =_selectedDrawObjectList[j].HitTest(point, true, _bKeyDown_Ctrl);
                    if (hitResult >= 0)
                    {
                        _lastHitedObject = _selectedDrawObjectList[j];
                        return hitResult;
                    }

                }
                #endregion
            
            }
            //原点的数量
            i = _drawObjectList.Count;
            //图形序号下标从前往后，对应绘制层次从小往大排列,从最高层选起，可以选中最上面的控件。
            for (int j = i - 1; j >= 0; --j)
            {
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control) _bKeyDown_Ctrl = true; else _bKeyDown_Ctrl = false;
                 // Searches from the end of the list, which is the topmost painted object, so the
                 // first hit is the object the user sees on top.
                 hitResult = _drawObjectList[j].HitTest(point, false, _bKeyDown_Ctrl);
               
                 //判断鼠标点是否在控件中
                if (hitResult >= 0)
                {
                    _lastHitedObject = _drawObjectList[j];
                    if (_drawObjectList[j].Selectable)                          //判断控件是否可选
                    {
                        // Without Ctrl the selection is cleared first, so the toggle below always
                        // adds and the click leaves exactly this object selected. With Ctrl held,
                        // the toggle adds the object to a multiple selection or removes it.
                        if ((Control.ModifierKeys & Keys.Control) == 0)   //判断是否是控制键，没有按下,没有按下control控制键
                         {
                            _selectedDrawObjectList.Clear();
                         }
                       
                           //当同时点击2个控件的时候，判断是否已经选中该控件，就移除改控件，否则就添加进去。
                        bool _contains = false;
                        foreach (BaseDrawObject item in _selectedDrawObjectList)
                        {
                            if (_drawObjectList[j] == item)   
                            {
                                _contains = true; 
                                break;
                            }
                        }
                        if (_contains) 
                        {
                            _selectedDrawObjectList.Remove(_drawObjectList[j]);      //移除下面的控件
                        }
                        else                                                                       
                        {
                            _selectedDrawObjectList.Add(_drawObjectList[j]);           //添加上面的控件
                        }
                        
                        // Returns the shape's own hit code, which is at least 0 here.
                        return hitResult;
                    }
                    else                                                               //不能选择的控件
                    {
                        // An unselectable object on top stops the search, so objects beneath it
                        // cannot be picked through it. _lastHitedObject keeps pointing at it,
                        // because hitResult is not -1. The code below still clears the selection
                        // when Ctrl is up, and the method returns -1.
                        break;//这里break后，后面还有语句执行，lastHitedObject依然指向原来的数值
                    }
                    
                }
            }
            // Reached when nothing was hit or the top hit was unselectable. hitResult then holds
            // the last tested result. Example: two objects and a click that misses both; the
            // bottom object's result is tested last, and if it is -1 the reference is cleared.
            if (hitResult == -1)
            {
                _lastHitedObject = null;
            }
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control) _bKeyDown_Ctrl = true; else _bKeyDown_Ctrl = false;
            if (!_bKeyDown_Ctrl)
            {
                // A click on empty space without Ctrl drops the whole selection; with Ctrl held,
                // the selection is kept.
                _selectedDrawObjectList.Clear();
             }


            return -1;
        }
        #endregion

        #region 在决点坐标上的图形（包含线条）
        /// <summary>
        /// 获取该点上的图形
        /// </summary>
        /// <param name="point">该点</param>
        /// <returns></returns>
        public BaseDrawObject GetObjectAtPoint(Point point)
        {
            int i = 0;
            int hitResult = -1;

            //先选择选择集里的选用
            i=_selectedDrawObjectList.Count;
            // Uses the same search order as HitTest, selected objects first and then from the top
            // down. It changes no state, ignores Selectable and Ctrl, and returns the object
            // rather than a hit code, or null when nothing lies under the point.
            for (int j = 0; j < i; ++j)//先看有没有被选之后后面就不能选了
            {
                hitResult =_selectedDrawObjectList[j].HitTest(point, true, false);
                if (hitResult >= 0) return _selectedDrawObjectList[j];
            }

            //画布中的图形选用
            i = _drawObjectList.Count;
            for (int j = i - 1; j >= 0; --j)
            {
                 hitResult = _drawObjectList[j].HitTest(point, false, false);
                 if (hitResult >= 0)
                {
                    return _drawObjectList[j];
                }
            }
            return null;
        }
        #endregion
        /// <summary>
        /// 标明一个画布
        /// </summary>
        [XmlIgnore]
        public static DrawDoc EmptyDocument
        {
            // Builds a new instance on every read, so two reads never share object or selection
            // lists; only the static copy list is common to them.
            get {  return new DrawDoc(); }
        }

        /// <summary>
        /// 选中其中的一个图形（将图形的集合都清除，添加选中的图形）
        /// </summary>
        /// <param name="obj"></param>
         public void Select(BaseDrawObject obj) 
        {
            // Replaces the selection with one object, or empties it when obj is null.
            // _lastHitedObject is left as it was.
            _selectedDrawObjectList.Clear();
            if(obj != null) _selectedDrawObjectList.Add(obj);
        }

        #region 通过XML保存文件与读取文件
        /// <summary>
        /// 将图形文件保存到xml文件中
        /// </summary>
        /// <param name="file"></param>
        public void SaveToXml(string file)
        {
            // The whole document is built in memory and written only at the end, so an exception
            // from any object's WriteToXml leaves the target file untouched.
            XmlDocument _xmldoc = new XmlDocument();

            //创建xml 声明
            XmlDeclaration _xmldec = _xmldoc.CreateXmlDeclaration("1.0","utf-8",null);
            _xmldoc.AppendChild(_xmldec);

            //创建xml根节点
            XmlElement _xmlelem = _xmldoc.CreateElement("","DrawDocument","");
            _xmldoc.AppendChild(_xmlelem);

            int count = _drawObjectList.Count;
            // Writes one DrawObject element per object in list order, so loading restores the same
            // paint order. Each object fills its element through its own WriteToXml, and
            // LoadFromXml later reads a Type attribute from that element.
            for (int i = 0; i < count; ++i)
            {
                //创建xml子节点DrawObject
                XmlElement _xmlelem1 = _xmldoc.CreateElement("", "DrawObject", "");
                _xmlelem.AppendChild(_xmlelem1);

                _drawObjectList[i].WriteToXml(_xmldoc,_xmlelem1);
            }

            // A null encoding makes XmlTextWriter write UTF-8, matching the declaration above. The
            // file is created or overwritten.
            XmlTextWriter _writer = new XmlTextWriter(file, null);
            _writer.Formatting = Formatting.Indented;
            _xmldoc.WriteContentTo(_writer);
            _writer.Close();
        }
        /// <summary>
        /// 从文件中读取图形
        /// </summary>
        /// <param name="file"></param>
        public void LoadFromXml(string file)
        {
            // The current objects are dropped before reading. If the file fails to load, or an
            // object fails to build, the canvas keeps only the objects added so far. The selection
            // list is not touched here.
            _drawObjectList.Clear();

            XmlDocument _xml = new XmlDocument();
            XmlTextReader _reader = new XmlTextReader(file);
            // With no resolver, external resources that the file refers to, such as a DTD, are not
            // fetched.
            _reader.XmlResolver = null;
            _xml.Load(_reader);
            _reader.Close();
            int num =_xml.DocumentElement.ChildNodes.Count;
            for (int i = 0; i < num; ++i)
            {
                // Every child of the root is cast to XmlElement, so the root must contain only
                // element children.
                XmlElement _xmlelem = (XmlElement)(_xml.DocumentElement.ChildNodes[i]);
                string _otype = _xmlelem.GetAttribute("Type");

                // Creates the class VisualGraph.<Type> from the VisualGraph assembly through its
                // public parameterless constructor, for example Type "DrawLine" gives
                // VisualGraph.DrawLine. The cast fails if that class does not derive from
                // BaseDrawObject.
                BaseDrawObject _object = (BaseDrawObject)Activator.CreateInstance("VisualGraph","VisualGraph."+_otype).Unwrap();
                _object.ReadFromXml(_xmlelem);
                _drawObjectList.Add(_object);
            }
        }
#endregion

        /// <summary>
        /// 根据ID读取图形
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public BaseDrawObject LoadComponent(string id)
        {
            int count = _drawObjectList.Count;
            for (int i = 0; i < count; ++i)
            {
                // Returns the first object whose Id equals id, or null. A later object with the
                // same Id is never returned.
                if (_drawObjectList[i].Id==id) return _drawObjectList[i];
            }
            return null;
        }

        /// <summary>
        /// 锁定
        /// </summary>
        public void LockSelected()
        {
            foreach (BaseDrawObject item in _selectedDrawObjectList)
            {
                // Acts on the selection only; an empty selection changes nothing.
                item.Lock = true;
            }
        }
        /// <summary>
        /// 解锁
        /// </summary>
        public void UnLockSelected()
        {
            foreach (BaseDrawObject item in _selectedDrawObjectList)
            {
                item.Lock = false;
            }
        }
        /// <summary>
        /// 获取锁定状态
        /// </summary>
        public bool Get_LockSelected()
        {
            // True when at least one selected object is locked, and false for an empty selection.
            // A mix of locked and unlocked objects also gives true.
            bool anyLocked = false;
            foreach (BaseDrawObject item in _selectedDrawObjectList)
            {
                if (item.Lock)
                {
                    anyLocked = true;
                }
            }
            return anyLocked;
        }
        /// <summary>
        /// 删除所选的图形对象
        /// </summary>
        public void Delete()
        {
            int count = _selectedDrawObjectList.Count;
	         // Resets the DrawList counter, so the next repaint counts again from 1.
	         AlarmListjudg = 0;
			 
            foreach (BaseDrawObject item in _selectedDrawObjectList)
            {
                // Remove deletes the first matching entry and does nothing for an object that is
                // not on the canvas. The selection is emptied afterwards, so it keeps no reference
                // to a deleted object; _lastHitedObject is not changed here.
                _drawObjectList.Remove(item);
            }
            _selectedDrawObjectList.Clear();
        }

        //释放指针
        public void Release()
        {
            Point _p = new Point();
            // ReleaseFlag is set before the hit test, so the objects' HitTest calls run while it
            // is set. The test uses point (0,0), with Ctrl read from the keyboard as in HitTest.
            BaseDrawShape.ReleaseFlag = true;
            HitTest(_p, false, false);

            // Clears the selection even when Ctrl is held, which the HitTest call alone would not
            // do.
            _selectedDrawObjectList.Clear();
        }

        /// <summary>
        /// 将所选的图形置前
        /// </summary>
        /// <returns>如果所选的图形对象数量大于０，则返回true；否则返回false</returns>
        public bool MoveSelectionToFront()
        {
            // Selected controls move to the end of the list, which is drawn last. Returns false
            // when nothing is selected.
            int _Count, i;
            List<BaseDrawObject> _objectList = new List<BaseDrawObject>();

            _Count = _drawObjectList.Count;
            // Collects from the end and then appends in reverse, which keeps the relative order.
            // For A,B,C,D with B and D selected, the result is A,C,B,D.
            for (i = _Count - 1; i >= 0; --i)
            {
                // Contains checks each element for equality. Walking from the end lets RemoveAt
                // run without shifting indexes that are still to be visited.
                if (_selectedDrawObjectList.Contains(_drawObjectList[i]))
                {
                    _objectList.Add(_drawObjectList[i]);
                    _drawObjectList.RemoveAt(i);
                }
            }
            //以上移动所有选择对象的上移到最前面
            _Count = _objectList.Count;
            for (i = _Count - 1; i >= 0; --i)
            {
                _drawObjectList.Add(_objectList[i]);
            }
            return (_Count > 0);
        }

        /// <summary>
        /// 将所选的图形对象置后
        /// </summary>
        /// <returns>如果所选的对象数目大于０，则返回true；否则返回false</returns>
        public bool MoveSelectionToBack()
        {
            int _Count, i;
            List<BaseDrawObject> _objectList = new List<BaseDrawObject>();

            _Count = _drawObjectList.Count;
            // Collecting from the end and then inserting each at index 0 keeps their relative
            // order. For A,B,C,D with B and D selected: collected D,B; after the inserts the list
            // is B,D,A,C. Returns false when nothing is selected.
            for (i = _Count - 1; i >= 0; --i)
            {
                if (_selectedDrawObjectList.Contains(_drawObjectList[i]))
                {
                    _objectList.Add(_drawObjectList[i]);
                    _drawObjectList.RemoveAt(i);
                }
            }
            //以上移动所有选择对象的上移到最后
            _Count = _objectList.Count;
            for (i = 0; i < _Count; ++i)
            {
                _drawObjectList.Insert(0, _objectList[i]);
            }

            return (_Count > 0);
        }       

        /// <summary>
        /// 复制图形文件
        /// </summary>
        public void Copy()
        {
            // Stores references, not copies; the clones are made in Paste. Changes made to an
            // original after Copy therefore show up in what is pasted. The list is static, so
            // copying in one canvas and pasting in another works, and an empty selection leaves
            // the copy list empty.
            _CopyObjectList.Clear();
            if (_selectedDrawObjectList.Count > 0)
            {
                foreach (BaseDrawObject item in _selectedDrawObjectList)
                {
                    _CopyObjectList.Add(item);
                }
            }

        }

        /// <summary>
        /// 粘贴图形文件
        /// </summary>
        public void Paste()
        {
            if (_CopyObjectList.Count > 0)
            {
                foreach (BaseDrawObject item in _CopyObjectList)
                {
                    #region 这段代码是用来判断画布的图形数量
                    // Checked before each item, so when the canvas fills up partway through a
                    // paste, the remaining items are dropped after a single message. The limit
                    // comes from ProductType_Select.
                    if (_drawObjectList.Count >= ProductType_Select.drawObjectListNum)
                    {
                        MessageBox.Show("控件数量已经达到最大值" +ProductType_Select.drawObjectListNum.ToString()+"个", "提示");
                        break;
                    }
                    #endregion
                    // Each case calls that type's own clone method and adds the copy at the end,
                    // so pasted objects land on top. Lines and polygons land exactly over their
                    // source; every other case shifts the copy by 10 in X and Y. A GraphType with
                    // no case here is not pasted.
                    switch(item.GraphType)
                    {
                        case GraphTypeCode.Line:                //直线
                            DrawLine _linesrc = (DrawLine)item;
                            DrawLine _linedest = (DrawLine)_linesrc.Clone();
                            _drawObjectList.Add(_linedest);
                            break;
                        case GraphTypeCode.Polygon:            //多边形
                            DrawPolygon _polygonsrc = (DrawPolygon)item;
                            DrawPolygon _polygondest = (DrawPolygon)_polygonsrc.Clone();
                            _drawObjectList.Add(_polygondest);
                            break;
                        case GraphTypeCode.Rectangle:          //矩形
                            DrawRectangle _Rectanglesrc = (DrawRectangle)item;
                            DrawRectangle _Rectangledest = (DrawRectangle)_Rectanglesrc.Clone();
                            // Example: a rectangle at (100,40) is pasted at (110,50). Pasting
                            // again gives another clone at (110,50), because the offset is applied
                            // to the clone and not to the stored source.
                            _Rectangledest.X += 10;
                            _Rectangledest.Y += 10;
                            _drawObjectList.Add(_Rectangledest);
                            break;
                        case GraphTypeCode.Ellipse:            //椭圆
                            DrawEllipse _Ellipsesrc = (DrawEllipse)item;
                            DrawEllipse _Ellipsedest = (DrawEllipse)_Ellipsesrc.Clone();
                            _Ellipsedest.X += 10;
                            _Ellipsedest.Y += 10;
                            _drawObjectList.Add(_Ellipsedest);
                            break;
                        case GraphTypeCode.Text:               //文本框
                            DrawText _textsrc = (DrawText)item;
                            DrawText _textdest = (DrawText)_textsrc.CloneText();
                            _textdest.X += 10;
                            _textdest.Y += 10;
                            _drawObjectList.Add(_textdest);
                            break;
                        case GraphTypeCode.StateText:               //状态文本
                            DrawStateText _Statetextsrc = (DrawStateText)item;
                            DrawStateText _Statetextdest = (DrawStateText)_Statetextsrc.CloneStateText();
                            _Statetextdest.X += 10;
                            _Statetextdest.Y += 10;
                            _drawObjectList.Add(_Statetextdest);
                            break;
                        case GraphTypeCode.RTC:
                            DrawRTC _RTCsrc = (DrawRTC)item;
                            DrawRTC _RTCdest = (DrawRTC)_RTCsrc.CloneRTC();
                            _RTCdest.X += 10;
                            _RTCdest.Y += 10;
                            _drawObjectList.Add(_RTCdest);
                            break;
                        case GraphTypeCode.MixProginfo:                //程序状态按钮
                            DrawMixProginfo _MixProginfosrc = (DrawMixProginfo)item;
                            DrawMixProginfo _MixProginfodest = (DrawMixProginfo)_MixProginfosrc.CloneText();
                            _MixProginfodest.X += 10;
                            _MixProginfodest.Y += 10;
                            _drawObjectList.Add(_MixProginfodest);
                            break;
                      
                        case GraphTypeCode.MixInput:                //输入按钮
                            DrawMixInput _MixInputsrc = (DrawMixInput)item;
                            DrawMixInput _MixInputdest = (DrawMixInput)_MixInputsrc.CloneText();
                            _MixInputdest.X += 10;
                            _MixInputdest.Y += 10;
                            _drawObjectList.Add(_MixInputdest);
                            break;
                     
                        case GraphTypeCode.VarButton:                //变量设值按钮
                            DrawVarButton _varbuttonsrc = (DrawVarButton)item;
                            DrawVarButton _varbuttondest = (DrawVarButton)_varbuttonsrc.CloneVarButton();
                            _varbuttondest.X += 10;
                            _varbuttondest.Y += 10;
                            _drawObjectList.Add(_varbuttondest);
                            break;
                        case GraphTypeCode.Button:            //按钮
                            DrawButton _buttonsrc = (DrawButton)item;
                            DrawButton _buttondest = (DrawButton)_buttonsrc.CloneButton();
                            _buttondest.X += 10;
                            _buttondest.Y += 10;
                            _drawObjectList.Add(_buttondest);
                            break;
                        case GraphTypeCode.Pic:                //图片
                            DrawPic _picsrc = (DrawPic)item;
                            DrawPic _picdest = (DrawPic)_picsrc.ClonePic();
                            _picdest.X += 10;
                            _picdest.Y += 10;
                            _drawObjectList.Add(_picdest);
                            break;
                        case GraphTypeCode.LineEdit:           //参数输入控件
                            DrawLineEdit _LineEditsrc = (DrawLineEdit)item;
                            DrawLineEdit _LineEditdest = (DrawLineEdit)_LineEditsrc.CloneLineEdit();
                            _LineEditdest.X += 10;
                            _LineEditdest.Y += 10;
                            _drawObjectList.Add(_LineEditdest);
                            break;
                        case GraphTypeCode.ArticleScale:
                            DrawArticleScale _ArticleScalesrc = (DrawArticleScale)item;
                            DrawArticleScale _ArticleScaledest = (DrawArticleScale)_ArticleScalesrc.CloneArticleScale();
                            _ArticleScaledest.X += 10;
                            _ArticleScaledest.Y += 10;
                            _drawObjectList.Add(_ArticleScaledest);
                            break;
                        case GraphTypeCode.Meter:                //仪表
                            DrawMeter _metersrc = (DrawMeter)item;
                            DrawMeter _meterdest = (DrawMeter)_metersrc.CloneMeter();
                            _meterdest.X += 10;
                            _meterdest.Y += 10;
                            _drawObjectList.Add(_meterdest);
                            break;
                        default:
                            break;

                    }
                }
            }
        }
        /// <summary>
        /// 选择全部的控件
        /// </summary>
        public void SelectAll()
        {
            // Takes only Selectable objects, in paint order. The topmost selectable object becomes
            // the last hit one, and the bottommost becomes the first entry, which the align
            // methods use as their reference.
            _selectedDrawObjectList.Clear();
            int _Count = 0;
            _Count = _drawObjectList.Count;
            for (int i = 0; i < _Count; ++i)
            {
                if (_drawObjectList[i].Selectable)
                {
                    _selectedDrawObjectList.Add(_drawObjectList[i]);
                }
            }
            if (_selectedDrawObjectList.Count > 0)
            {
                _lastHitedObject = _selectedDrawObjectList[_selectedDrawObjectList.Count - 1];
            }
            else
            {
                _lastHitedObject = null;
            }
        }
        #region 开始坐标汇总，用于对其方式的筛选
        /// <summary>
        /// 计算图形的开始坐标，最终要用到左上角的坐标，但是对于直线绘制的时候，
        /// 使用拖动来完成的，总存在一种单向拖动时候，开始坐标就发生了偏移，
        /// 所以这里需要得到使用拖动绘图中，得到左上角坐标。
        /// </summary>
        #region 计算开始坐标、高度与宽度
        /// <summary>
        /// 开始坐标汇总
        /// </summary>
        /// <returns></returns>
        private void startPoint_height_width_HuiZong()
        {
            // Rebuilds all three lists from scratch for the current selection. An entry is added
            // only for a DrawLine or a BaseDrawQuardShape, so index i matches selection index i
            // only when every selected object is one of those.
            startPoint.Clear();
            height.Clear();
            width.Clear();
            foreach (BaseDrawObject _item in _selectedDrawObjectList)
            {
                if (_item is DrawLine)
                {
                    DrawLine _linesrc = (DrawLine)_item;

                    #region 计算图形直线的左上角坐标，高度与宽度
                    List<int> Xlist = new List<int>();//一次性最多2个存储的list，希望内存利用率高一点
                    List<int> Ylist = new List<int>();
                    // The corner comes from BasicFun.Min over the X and Y values of all points,
                    // but width and height come from the first two points only.
                    foreach (Point _point in _linesrc.PointList)
                    {
                        Xlist.Add(_point.X);
                        Ylist.Add(_point.Y);
                    }
                    startPoint.Add(new Point(BasicFun.Min(Xlist), BasicFun.Min(Ylist)));
                    // A line with fewer than two points gets zero width and height.
                    if (_linesrc.PointList.Count >= 2)
                    {
                        width.Add(Math.Abs(Xlist[0] - Xlist[1]));
                        height.Add(Math.Abs(Ylist[0] - Ylist[1]));
                    }
                    else
                    {
                        width.Add(0);
                        height.Add(0);
                    }
                    #endregion
                }
                else   //一般图形的左上角坐标，高度与宽度
                {
                    if (_item is BaseDrawQuardShape)
                    {
                        BaseDrawQuardShape _rectsrc = (BaseDrawQuardShape)_item;
                        startPoint.Add(_rectsrc.StartPoint);
                        width.Add(_rectsrc.Width);
                        height.Add(_rectsrc.Height);
                    }
                }
            }
        }
        #endregion
        #endregion

        #region 多层容器中的一些属性的实现方法（如左对齐，右对齐，顶对齐，低对齐等）

        /// <summary>
        /// 控件左对齐
        /// </summary>
        public void AlignLeft()
        {
            // Needs a non-empty selection: with nothing selected, startPoint[0] throws
            // ArgumentOutOfRangeException. The first selected object is the reference. Example:
            // left edges at X 50, 80 and 20 give moves 0, 30 and -30, so every left edge ends at
            // 50.
            startPoint_height_width_HuiZong();
            int left = startPoint[0].X;
            int Count = _selectedDrawObjectList.Count;
            int move;
            for (int i = 0; i < Count; ++i)
            {
                move = startPoint[i].X - left;//需要移动的长度
                // The negated difference is passed as the second point, with the origin as the
                // first, so an item to the right of the reference gets a negative X offset.
                _selectedDrawObjectList[i].Move(new Point(0, 0), new Point(-move, 0));
            }

        }
        /// <summary>
        /// 控件中对齐
        /// </summary>
        public void AlignCenter()
        {
            startPoint_height_width_HuiZong();
            // Centres use integer division. Example: a reference at X 10 with width 30 has centre
            // 25; an item at X 40 with width 11 has centre 45, so move is 20 and the item ends at
            // X 20 with centre 25.
            int center = startPoint[0].X + width[0] / 2;
            int Count = _selectedDrawObjectList.Count;
            int move;
            for (int i = 0; i < Count; ++i)
            {
                move = (startPoint[i].X + width[i] / 2) - center;//需要移动的长度
                _selectedDrawObjectList[i].Move(new Point(0, 0), new Point(-move, 0));
            }
        }
        /// <summary>
        /// 控件右对齐
        /// </summary>
        public void AlignRight()
        {
            startPoint_height_width_HuiZong();
            // The right edge is X plus width. Example: the reference gives 10+30 = 40; an item at
            // X 60 with width 20 has right edge 80, so move is 40 and the item ends at X 20.
            int right = startPoint[0].X + width[0];
            int Count = _selectedDrawObjectList.Count;
            int move;
            for (int i = 0; i < Count; ++i)
            {
                move = (startPoint[i].X + width[i]) - right;//需要移动的长度
                _selectedDrawObjectList[i].Move(new Point(0, 0), new Point(-move, 0));
            }
        } 
        /// <summary>
        /// 控件上对齐
        /// </summary>
        public void AlignTop()
        {
            startPoint_height_width_HuiZong();
            // Works like AlignLeft, but on the Y axis and with top edges.
            int top = startPoint[0].Y;
            int Count = _selectedDrawObjectList.Count;
            int move;
            for (int i = 0; i < Count; ++i)
            {
                move = startPoint[i].Y - top;//需要移动的长度
                _selectedDrawObjectList[i].Move(new Point(0, 0), new Point(0, -move));
            }
        }
        /// <summary>
        /// 控件中部对齐
        /// </summary>
        public void AlignMiddle()
        {
            startPoint_height_width_HuiZong();
            // Example: a reference at Y 0 with height 20 has middle 10; an item at Y 30 with
            // height 9 has middle 34 (9/2 = 4), so move is 24 and the item ends at Y 6.
            int middle = startPoint[0].Y + height[0] / 2;
            int Count = _selectedDrawObjectList.Count;
            int move;
            for (int i = 0; i < Count; ++i)
            {
                move =( startPoint[i].Y + height[i] / 2) - middle;//需要移动的长度
                _selectedDrawObjectList[i].Move(new Point(0, 0), new Point(0, -move));
            }
        }
        /// <summary>
        /// 控件下对齐
        /// </summary>
        public void AlignBottom()
        {
            startPoint_height_width_HuiZong();
            // Example: the reference bottom is 0+50 = 50; an item at Y 5 with height 15 has bottom
            // 20, so move is -30 and the item is pushed down by 30.
            int bottom = startPoint[0].Y + height[0];
            int Count = _selectedDrawObjectList.Count;
            int move;
            for (int i = 0; i < Count; ++i)
            {
                move = (startPoint[i].Y + height[i]) - bottom;//需要移动的长度
                _selectedDrawObjectList[i].Move(new Point(0, 0), new Point(0, -move));
            }
        }

        #endregion

        /*-------------------------字段------------------------------*/
        //复制粘贴集合
        public static List<BaseDrawObject> _CopyObjectList = new List<BaseDrawObject>();
        
    }
}
