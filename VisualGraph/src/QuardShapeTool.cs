/*
 * Creates rectangle-like controls when the user presses and drags on the document. A press builds
 * the shape class selected by QuardShapeType, gives it a starting size, default styles and the
 * press point as its start, and adds it to the document's object list. The new shape is also
 * selected when Form标识有效 is 1. While drawing, mouse moves resize the shape from its start point
 * with a minimum size per type, and releasing the button ends drawing and switches back to the
 * selection tool. No shape is created once the document holds ProductType_Select.drawObjectListNum
 * objects.
 */
using System.Security.Cryptography.X509Certificates;

namespace VisualGraph
{
    using System.Drawing; //point
    using System.Windows.Forms;//MessageBox

    public class QuardShapeTool : BaseDrawTool
    {
        private QuardShapeType _quardShapeType = QuardShapeType.Rectangle;
        /// <summary>
        /// True from the press that created a shape until the release, and it gates both resizing
        /// and the switch back to selection.
        /// </summary>
        private bool _drawing = false;
        /// <summary>
        /// The shape currently being dragged; it keeps pointing at the last shape created after
        /// drawing ends.
        /// </summary>
        private BaseDrawQuardShape _quardShape = null;

        public QuardShapeTool() : base(DrawToolEnum.QuardShape)
        {
        }

        public QuardShapeType QuardShapeType
        {
            get { return _quardShapeType; }
            set
            {
                QuardShapeType old_quardShape = _quardShapeType;
                this._quardShapeType = value;
                // Changing only the shape type raises the shared DrawToolChanged event, even
                // though CurrentDrawTool stays the same.
                if (_quardShapeType != old_quardShape) OnDrawToolChanged();
            }
        }

        public override void OnLButtonDown(Point point)
        {
            // The base call records DownPoint before the limit check, so it is updated even when
            // creation is refused.
            base.OnLButtonDown(point);
            if (!_drawing)
            {
                ///////////////////控件数量达到上限后不再创建新的控件 2020/04/26/////
                if (_document.DrawObjectList.Count >= ProductType_Select.drawObjectListNum)
                {
                    // When the limit is reached, the selection is cleared and the tool returns to
                    // Selection, which raises DrawToolChanged, before the message is shown;
                    // _drawing stays false.
                    _document.Select(null);
                    CurrentDrawTool = DrawToolEnum.Selection;
                    MessageBox.Show("控件数量已经达到最大值" + ProductType_Select.drawObjectListNum + "个", "提示");
                    return;
                }
                /////////////////////////////////////////////////////////////////////
                _drawing = true;
                //通过不同的控件类型创建不同的实例对象
                switch (_quardShapeType)
                {
                    case QuardShapeType.Rectangle:
                        _quardShape = new DrawRectangle();
                        break;
                    case QuardShapeType.Ellipse:
                        _quardShape = new DrawEllipse();
                        break;
                    case QuardShapeType.Picture:
                        _quardShape = new DrawPic();
                        break;
                    case QuardShapeType.Text:
                        _quardShape = new DrawText();
                        break;
                    case QuardShapeType.StateText:
                        _quardShape = new DrawStateText();
                        break;
                    case QuardShapeType.RTC:
                        _quardShape = new DrawRTC();
                        break;
                    case QuardShapeType.AlarmList:
                        _quardShape = new DrawList();
                        break;
                    case QuardShapeType.Button:
                        _quardShape = new DrawButton();
                        break;
                    case QuardShapeType.LineEdit:
                        _quardShape = new DrawLineEdit();
                        break;
                    case QuardShapeType.Curve:
                        _quardShape = new DrawCurve();
                        break;
                    case QuardShapeType.Meter:
                        _quardShape = new DrawMeter();
                        break;
                    case QuardShapeType.ArticleScale:
                        _quardShape = new DrawArticleScale();
                        break;
                    case QuardShapeType.MixProginfo:
                        _quardShape = new DrawMixProginfo();
                        break;
                    case QuardShapeType.MixInput:
                        _quardShape = new DrawMixInput();
                        break;
                    case QuardShapeType.VarButton:
                        _quardShape  = new DrawVarButton();
                        break;
                }
                //对控件宽高度进行初始化，依据不同的控件类型进行设定
                //******************************以下为　创建控件的初始宽度和高度*******************
                switch (_quardShapeType)
                {
                    case QuardShapeType.AlarmList:
                        _quardShape.Width = 380; _quardShape.Height = 150;
                        break;
                    case QuardShapeType.Meter:
                        _quardShape.Width = 300; _quardShape.Height = 150;
                        break;
                    case QuardShapeType.Text:
                        _quardShape.Width = 300; _quardShape.Height = 150;
                        break;
                    default:
                        _quardShape.Width = 50;
                        _quardShape.Height = 25;
                        break;
                }

                //*****************记忆***************************************
                _quardShape.LineStyle = LineStyle.Default;
                _quardShape.FillStyle = FillStyle.Default;
                //***********************************************
                _quardShape.StartPoint = point;
                _document.DrawObjectList.Add(_quardShape);
                // The shape is added to the document in any case, but it is selected only while
                // the static flag equals 1.
                if (Form标识有效 == 1)
                {
                    _document.Select(_quardShape);
                }
            }
        }

        /// <summary>
        /// Does not call the base handler, so releasing the button after drawing never triggers
        /// OnClick.
        /// </summary>
        public override void OnLButtonUp(Point point)
        {
            if (_drawing)
            {
                _drawing = false;
                // Returning to Selection raises DrawToolChanged, which ends this tool's turn after
                // one shape.
                CurrentDrawTool = DrawToolEnum.Selection;
            }
        }
        public override void OnMouseMove(Point point)
        {
            if (_drawing)
            {
                // Width and height are measured from the start point, so dragging left or up gives
                // a negative value that the minimum then replaces. For example, start (100,100)
                // and cursor (90,130) give width -10 → 6 and height 30 for a default type.
                int width = point.X - _quardShape.StartPoint.X;
                int height = point.Y - _quardShape.StartPoint.Y;
                switch (_quardShapeType)
                {
                    case QuardShapeType.AlarmList:
                        // A delta of exactly zero leaves that dimension unchanged, so a pure
                        // vertical drag keeps the current width.
                        if (width != 0)
                        {
                            if (width <= 380)
                            {
                                width = 380;
                            }
                            _quardShape.Width = width;
                        }
                        if (height != 0)
                        {
                            if (height <= 150)
                            {
                                height = 150;
                            }
                            _quardShape.Height = height;
                        }
                        break;
                    case QuardShapeType.Meter:
                        if (width != 0)
                        {
                            if (width <= 300)
                            {
                                width = 300;
                            }
                            _quardShape.Width = width;
                        }
                        if (height != 0)
                        {
                            if (height <= 150)
                            {
                                height = 150;
                            }
                            _quardShape.Height = height;
                        }
                        break;
                    // Text also falls here, so after its 300×150 start it can shrink down to 6×6
                    // while dragging.
                    default:
                        if (width != 0)
                        {
                            if (width <= 6)
                            {
                                width = 6;
                            }
                            _quardShape.Width = width;
                        }
                        if (height != 0)
                        {
                            if (height <= 6)
                            {
                                height = 6;
                            }
                            _quardShape.Height = height;
                        }
                        break;
                }
                //******************************以上为　创建控件的初始宽度和高度*******************
            }
            // Called after resizing, so LastPoint is updated whether or not a shape is being
            // drawn.
            base.OnMouseMove(point);
        }

        /// <summary>
        /// Static and shared by every QuardShapeTool; it starts at 1, and any other value stops new
        /// shapes from being selected automatically.
        /// </summary>
        public static int Form标识有效 = 1;
    }//class QuardShapeTool
}//namespace VisualGraph
