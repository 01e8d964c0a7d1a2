/*
 * Implements the selection tool as a small state machine over mouse events. A left press hit-tests
 * the document and picks a mode from the result. Mouse moves then drag the selected objects or one
 * handle according to that mode, and release returns the mode to None. The Ctrl state is read from
 * Control.ModifierKeys on press and move, and the key handlers also track it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace VisualGraph
{
    public class SelectTool : BaseDrawTool
    {
        /// <summary>
        /// Handle index from the last press: a value above 0 is a handle, 0 is the object body, and
        /// below 0 means nothing was hit.
        /// </summary>
        private int _hit = -1;

        private bool _bKeyDown_Ctrl = false;
        private SelectMode _selectMode = SelectMode.None;

        Point lastPoint = new Point(0, 0);
        Point startPoint = new Point(0, 0);


        public SelectTool(): base(DrawToolEnum.Selection)
        {    
            Console.WriteLine("new SelectTool()！");
        }
    

        public override void OnMouseMove(Point point)
        {
            Point ptTemp = lastPoint;//定义一个变量用来存储坐标            
 
            // 找到所有被选中的控件

            int nSelectedDrawObjectNum = _document.SelectedDrawObjectList.Count;
            switch(_selectMode)
            {
                case SelectMode.MoveObject:  //拖动时非常耗时
                    if ((Control.ModifierKeys & Keys.Control) == Keys.Control) _bKeyDown_Ctrl = true;        
                    else _bKeyDown_Ctrl = false;

                    // While Ctrl is held the drag moves nothing. Otherwise every selected object
                    // moves by the offset from _lastPoint to point.
                    if (!_bKeyDown_Ctrl)
                    {
                        for (int i = 0; i < nSelectedDrawObjectNum; i++)
                        {
                            _document.SelectedDrawObjectList[i].Move(_lastPoint, point);
                        }

                        bRefresh_m_propertyWindow = true;
                    }
                    
                    break;

                case SelectMode.MoveHandle:
                {
 
                    // A handle drag acts only when exactly one object is selected; with two or
                    // more, nothing moves.
                    if (nSelectedDrawObjectNum == 1)
                    {  
                        _document.SelectedDrawObjectList[0].MoveHandle(_hit, _lastPoint, point);
                    }
                }
                    break;


                case SelectMode.NetSelection:
                {
                 

                }
                    break;

            }
  
            // lastPoint is updated after this move is handled, and then the base handler runs.
            lastPoint = point;
            base.OnMouseMove(point);
        }

  
        
        public override void OnLButtonDown(Point point)
        {
            // 当前是默认是选择工具 
            base.OnLButtonDown(point);

            // get index of selected handle

            if ((Control.ModifierKeys & Keys.Control) == Keys.Control) _bKeyDown_Ctrl = true;        
            else _bKeyDown_Ctrl = false;

            // Ctrl is passed into HitTest. The local result shadows the _hit field until the next
            // lines store it.
            int _hit = _document.HitTest(point, false,_bKeyDown_Ctrl);

            string strTemp = string.Format("hit value is:{0}", _hit);

            this._hit = _hit;

            // For example, a result of 3 selects a handle drag on handle 3, 0 selects an object
            // drag, and -1 leaves None, which then becomes NetSelection.
            if (_hit > 0)              //如果pt为选中的两个tracker点中的一个
                this._selectMode = SelectMode.MoveHandle;
            else
            {
                if (_hit == 0)
                    this._selectMode = SelectMode.MoveObject;
                else
                    this._selectMode = SelectMode.None;
            }

            lastPoint = point;
            startPoint = point;

            if (_selectMode == SelectMode.None)
            {
                // 框框选中
                _selectMode = SelectMode.NetSelection;                           
            }

        }





        public override void OnLButtonUp(Point point)
      {   
            if (_selectMode == SelectMode.NetSelection)
            {
            
            }
            
            // Every release ends the current drag, whatever the mode.
            _selectMode = SelectMode.None;
            
            base.OnLButtonUp(point);
        }   


        public override void OnClick(Point point)
        {
            // 该虚函数是给表示按钮的图元使用的。

            if (_document.LastHitedObject != null)
               _document.LastHitedObject.OnClick();
             
        }


        public override void OnKeyDown(KeyEventArgs e)
        {

            if(e.KeyCode == Keys.ControlKey)
            {
                Console.WriteLine("OnKeyDown CTRL按下！");
                // Sets the same flag that OnMouseMove and OnLButtonDown overwrite from
                // Control.ModifierKeys.
                _bKeyDown_Ctrl = true;
            }

        }

        public override void OnKeyUp(KeyEventArgs e)
        {

            if (e.KeyCode == Keys.ControlKey)
            {
                Console.WriteLine("OnKeyDown CTRL松开！");
                _bKeyDown_Ctrl = false  ;
            }
        }
 

  

    }
}
