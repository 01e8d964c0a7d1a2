/*
 * A scrolling canvas control that paints a DrawDoc and hands mouse and keyboard input to the
 * active drawing tool. Client points become document points by adding the scroll bar values, and
 * OnPaint shifts the Graphics back by the same values, so drawing and hit testing share one
 * coordinate space. Every input handler looks up the tool again with
 * BaseDrawTool.FindTool(BaseDrawTool.CurrentDrawTool). BaseDrawTool.Document is static and is set
 * both by the Document setter and on focus, so the tools act on the document of whichever control
 * last took focus or was given a document. ResizeCanvas runs on each resize and decides which
 * scroll bars show and what ranges they have.
 */
using System;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Drawing.Printing;

using System.Windows.Forms;
using System.Drawing;
namespace VisualGraph
{
    public class VisualGraph : UserControl
    {
        private HScrollBar hScrollBar1;
        private VScrollBar vScrollBar1;
        private static BaseDrawTool _selectTool = new SelectTool();
        private static BaseDrawTool _polyObjectTool = new PolyObjectTool();
        private static BaseDrawTool _quardShapeTool = new QuardShapeTool();

        #region field
        private DrawDoc _document = DrawDoc.EmptyDocument;
        
        /// <summary>
        /// The setter also points the shared BaseDrawTool.Document at the new document, so the
        /// tools see it at once. Scroll ranges are recomputed only by ResizeCanvas, which this
        /// setter does not call.
        /// </summary>
        public DrawDoc Document
        {
            get
            {
                return _document;
            }
            set 
            {
                _document = value;
                BaseDrawTool.Document = _document;
            }
        }
        private Rectangle _canvasRectangle = Rectangle.Empty; 
        private System.ComponentModel.IContainer components = null;

        #endregion

        public VisualGraph()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // With double buffering, UserPaint and AllPaintingInWmPaint, all drawing happens in
            // OnPaint with no separate background erase. Selectable lets the control take focus,
            // and OnGotFocus relies on that to hand its document to the tools.
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.DoubleBuffer |
       ControlStyles.ContainerControl |
       ControlStyles.UserPaint | ControlStyles.Selectable |
       ControlStyles.UserMouse | ControlStyles.AllPaintingInWmPaint, true); 

        }

        #region 

        /// <summary>
        /// Both scroll bars are wired to this handler, so any scroll repaints the document at the
        /// new offset.
        /// </summary>
        private void ScrollBarValueChanged(object sender, EventArgs e)
        {
            Invalidate();
        }
        #endregion

        /// <summary>
        /// Resize Canvase
        /// </summary>
        public void ResizeCanvas()
        {
            int canvasWidth=ClientSize.Width;
            int canvasHeight=ClientSize.Height;

            int docWidth=_document.Width;
            int docHeight=_document.Height;
            int width,height,diff=0;

            // When the document is both wider and taller than the client area, both bars show and
            // each gives up room to the other. The visible area then shrinks by a bar's thickness
            // in both directions.
            if (docWidth>canvasWidth && docHeight>canvasHeight)
            {
                width=canvasWidth-vScrollBar1.Width;
                height=canvasHeight-hScrollBar1.Height;
                hScrollBar1.Visible=true;
                hScrollBar1.Width=width;
                hScrollBar1.Left=0;
                hScrollBar1.Top=height;

                vScrollBar1.Visible=true;
                vScrollBar1.Height=height;
                vScrollBar1.Top=0;
                vScrollBar1.Left=width;
            }
            else if (docWidth>canvasWidth)
            {
                // When the document is only wider, the horizontal bar takes a strip across the
                // full width at the bottom. The vertical bar is hidden and its value reset to 0,
                // so ClientToDocument adds no vertical offset.
                width=canvasWidth;
                height=canvasHeight-hScrollBar1.Height;
                hScrollBar1.Visible=true;
                hScrollBar1.Width=width;
                hScrollBar1.Left=0;
                hScrollBar1.Top=height;

                vScrollBar1.Visible=false;
                vScrollBar1.Value=0;
            }
            else if (docHeight>canvasHeight)
            {
                // When the document is only taller, the case is mirrored, with the vertical bar
                // along the right edge and the horizontal offset reset to 0.
                height=canvasHeight;
                width=canvasWidth-vScrollBar1.Width;
                hScrollBar1.Visible=false;
                hScrollBar1.Value=0;
                vScrollBar1.Visible=true;
                vScrollBar1.Height=height;
                vScrollBar1.Top=0;
                vScrollBar1.Left=width;
            }
            else
            {
                // When everything fits, both bars are hidden and reset to 0, so client and
                // document coordinates coincide.
                width=canvasWidth;
                height=canvasHeight;
                vScrollBar1.Visible=false;
                hScrollBar1.Visible=false;
                hScrollBar1.Value=0;
                vScrollBar1.Value=0;
            }

            diff=docWidth-width;
            if (diff>0)
            {
                // A bar reaches at most Maximum - LargeChange + 1, so the range is the part of the
                // document that does not fit plus one page less one. A 1000-wide document in an
                // 800-wide canvas gives Maximum 239, LargeChange 40 and SmallChange 20.
                hScrollBar1.Maximum=diff+diff/5-1;
                hScrollBar1.LargeChange=diff/5;
                hScrollBar1.SmallChange=diff/10;
            }
            
            // The vertical bar uses the same range formula, applied to the height that is left.
            diff=docHeight-height;
            if (diff>0)
            {
                vScrollBar1.Maximum=diff+diff/5-1;
                vScrollBar1.LargeChange=diff/5;
                vScrollBar1.SmallChange=diff/10;
            }

            _canvasRectangle=new Rectangle(0,0,width,height);
        }

        /// <summary>
        /// A point at (50, 30) with the horizontal bar at 100 and the vertical bar at 0 maps to
        /// (150, 30). Hidden bars add nothing, because ResizeCanvas sets their Value to 0.
        /// </summary>
        public Point ClientToDocument(Point point)
        {
            Point p=Point.Empty;
            p.X=point.X+hScrollBar1.Value;
            p.Y=point.Y+vScrollBar1.Value;
            return p;
        }

        public BaseDrawObject GetObjectAtPoint(Point point)
        {
            Point p=ClientToDocument(point);
            return _document.GetObjectAtPoint(p);
        }
        protected override void OnGotFocus(EventArgs e)
        {
            // With several of these controls, focus decides which document the shared tools edit.
            base.OnGotFocus (e);
            BaseDrawTool.Document=_document;
        }
        /// <summary>
        /// Draw to window
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
                int hValue=hScrollBar1.Value;
                int vValue=vScrollBar1.Value;

                Graphics g=pe.Graphics;
                // Translating by the negative scroll values draws document point (x, y) at client
                // point (x - hValue, y - vValue), the inverse of ClientToDocument.
                g.TranslateTransform(-hValue,-vValue);

                _document.Draw(pe.Graphics);
                // The transform is reset before base.OnPaint, so Paint event handlers receive an
                // untransformed Graphics.
                g.ResetTransform();
                base.OnPaint(pe);
            
        }

        #region mouse and key event function
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button reaches the tool, and the control repaints after any button.
            base.OnMouseDown (e);
            
            BaseDrawTool currentTool=BaseDrawTool.FindTool(BaseDrawTool.CurrentDrawTool);
            
            Point p=new Point(e.X,e.Y);
            switch(e.Button)
            {
                case MouseButtons.Left:
                    currentTool.OnLButtonDown(ClientToDocument(p));
                    break;

                case MouseButtons.Right:
                    break;

                default:
                    break;
            }
            Invalidate();
        }

        /// <summary>
        /// The field is static, so the last handled position is shared by every instance of this
        /// control.
        /// </summary>
        static Point pLast=new Point(0,0);// eliminate too many calls to OnMouseMove()
        protected override void OnMouseMove(MouseEventArgs e)
        {

            // The point is clamped to 0 through SysPara.Width - 1 and 0 through SysPara.Height - 1
            // in client coordinates, before the scroll offset is added.
            Point p = new Point(e.X, e.Y);
           
            
             //精确选中按键要绘制的像素
            if (p.X < 0)
            {
                p.X = 0;
            }
            if (p.X >= SysPara.Width)
            {
                p.X = SysPara.Width - 1;
            }
            if (p.Y < 0)
            {
                p.Y = 0;
            }
            if (p.Y >= SysPara.Height)
            {
                p.Y = SysPara.Height - 1; 
            }
            // A move that clamps to the last handled point is dropped, and so are base.OnMouseMove
            // and its MouseMove event. Dragging past the right edge along one row therefore yields
            // one call, since every x out there clamps to SysPara.Width - 1.
            if (p.X != pLast.X || p.Y != pLast.Y) //optimized into 1 call to OnMouseMove()
            {
                base.OnMouseMove(e);


                BaseDrawTool currentTool = BaseDrawTool.FindTool(BaseDrawTool.CurrentDrawTool);

                currentTool.OnMouseMove(ClientToDocument(p));


                Invalidate();
                pLast.X = p.X;
                pLast.Y = p.Y;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Only a left button release reaches the tool, matching OnMouseDown.
            base.OnMouseUp (e);
            
            BaseDrawTool currentTool=BaseDrawTool.FindTool(BaseDrawTool.CurrentDrawTool);
            
            Point p=new Point(e.X,e.Y);
            switch(e.Button)
            {
                case MouseButtons.Left:
                    currentTool.OnLButtonUp(ClientToDocument(p));
                    break;

                default:
                    break;
            }
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize (e);
            // Scroll bar layout and ranges are recomputed every time the control changes size.
            ResizeCanvas();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown (e);

            // Key events go to the current tool unchanged, since no coordinate mapping applies to
            // them.
            BaseDrawTool currentTool=BaseDrawTool.FindTool(BaseDrawTool.CurrentDrawTool);

            currentTool.OnKeyDown(e);
        }

        
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp (e);

            BaseDrawTool currentTool=BaseDrawTool.FindTool(BaseDrawTool.CurrentDrawTool);

            currentTool.OnKeyUp(e);
        }

        #endregion

        private void VisualGraph_Load(object sender, System.EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.SuspendLayout();
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Location = new System.Drawing.Point(83, 247);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(80, 16);
            this.hScrollBar1.TabIndex = 0;
            this.hScrollBar1.Visible = false;
            this.hScrollBar1.ValueChanged += new System.EventHandler(this.ScrollBarValueChanged);
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Location = new System.Drawing.Point(288, 73);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(16, 80);
            this.vScrollBar1.TabIndex = 1;
            this.vScrollBar1.Visible = false;
            this.vScrollBar1.ValueChanged += new System.EventHandler(this.ScrollBarValueChanged);
            // 
            // VisualGraph
            // 
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.vScrollBar1);
            this.Controls.Add(this.hScrollBar1);
            this.Name = "VisualGraph";
            this.Size = new System.Drawing.Size(304, 263);
            this.Load += new System.EventHandler(this.VisualGraph_Load);
            
            this.ResumeLayout(false);

        }
        #endregion
    }
    

}
