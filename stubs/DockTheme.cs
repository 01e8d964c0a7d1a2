// Stand-in theme for the DockPanelSuite theme packages (VS2005/VS2015 themes), which no registry
// here serves. DockPanelSuite 3.1.1 shows no docked window without a theme, so PlainTheme paints
// captions and tabs as plain text rectangles. It is written against the library's abstract API.
// Under Mono the library's focus tracking is off, so DockContent.Activated never fires and
// IsActivated stays false: this theme marks a content activated and raises its Activated event
// when it becomes the active tab of its pane (Show, tab click) or its tab, caption or body is clicked.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    public class PlainTheme : ThemeBase
    {
        public PlainTheme()
        {
            var x = Extender; var f = new Factory();
            x.DockWindowFactory = f; x.WindowSplitterControlFactory = f; x.DockPaneSplitterControlFactory = f;
            x.AutoHideStripFactory = f; x.AutoHideWindowFactory = f; x.DockPaneCaptionFactory = f; x.DockPaneStripFactory = f;
            x.DockOutlineFactory = f; x.DockIndicatorFactory = f; x.PaneIndicatorFactory = f; x.PanelIndicatorFactory = f;
            ClickFilter.Install();
        }

        static IDockContent lastActivated;
        static readonly PropertyInfo isActivated = typeof(DockContentHandler).GetProperty("IsActivated", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        static readonly MethodInfo onActivated = typeof(Form).GetMethod("OnActivated", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>Marks the content activated (and the previous one not) and raises its Activated event, once per change.</summary>
        public static void Activate(IDockContent content)
        {
            if (content == null || content == lastActivated || !(content is Form form) || form.IsDisposed) return;
            if (lastActivated != null) isActivated?.SetValue(lastActivated.DockHandler, false, null);
            lastActivated = content;
            isActivated?.SetValue(content.DockHandler, true, null);
            onActivated?.Invoke(form, new object[] { EventArgs.Empty });
        }

        // A content that was hidden or closed is no longer the activated one, so showing it again activates it.
        static void ForgetHidden()
        {
            if (lastActivated != null && (lastActivated.DockHandler.IsHidden || ((Form)lastActivated).IsDisposed))
            {
                isActivated?.SetValue(lastActivated.DockHandler, false, null);
                lastActivated = null;
            }
        }

        // A click anywhere inside a docked content activates it, as the Windows focus hook would.
        class ClickFilter : IMessageFilter
        {
            static bool installed;
            public static void Install() { if (!installed) { installed = true; Application.AddMessageFilter(new ClickFilter()); } }
            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg != 0x201 && m.Msg != 0x204) return false;   // WM_LBUTTONDOWN, WM_RBUTTONDOWN
                for (Control c = Control.FromChildHandle(m.HWnd); c != null; c = c.Parent)
                    if (c is IDockContent dc && dc.DockHandler.DockPanel?.Theme is PlainTheme) { Activate(dc); break; }
                return false;
            }
        }

        class Factory : DockPanelExtender.IDockWindowFactory, DockPanelExtender.IWindowSplitterControlFactory,
            DockPanelExtender.IDockPaneSplitterControlFactory, DockPanelExtender.IAutoHideStripFactory,
            DockPanelExtender.IAutoHideWindowFactory, DockPanelExtender.IDockPaneCaptionFactory,
            DockPanelExtender.IDockPaneStripFactory, DockPanelExtender.IDockOutlineFactory,
            DockPanelExtender.IDockIndicatorFactory, DockPanelExtender.IPaneIndicatorFactory, DockPanelExtender.IPanelIndicatorFactory
        {
            public DockWindow CreateDockWindow(DockPanel p, DockState s) => new PlainDockWindow(p, s);
            public SplitterBase CreateSplitterControl(ISplitterHost host) => new PlainSplitter(host);
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) => new PlainPaneSplitter(pane);
            public AutoHideStripBase CreateAutoHideStrip(DockPanel p) => new PlainAutoHideStrip(p);
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel p) => new DockPanel.AutoHideWindowControl(p);
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) => new PlainCaption(pane);
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) => new PlainStrip(pane);
            public DockOutlineBase CreateDockOutline() => new PlainOutline();
            // Drag-docking indicators: Mono disables end-user drag-docking, so none are made.
            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler h) => null;
            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) => null;
            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) => null;
        }

        class PlainDockWindow : DockWindow
        {
            public PlainDockWindow(DockPanel p, DockState s) : base(p, s) { }
        }

        class PlainSplitter : SplitterBase
        {
            readonly ISplitterHost host;
            public PlainSplitter(ISplitterHost host) { this.host = host; BackColor = SystemColors.ControlDark; }
            protected override int SplitterSize => 4;
            protected override void StartDrag()
            {
                if (host is ISplitterDragSource src && Parent != null) host.DockPanel.BeginDrag(src, Parent.RectangleToScreen(Bounds));
            }
        }

        class PlainPaneSplitter : DockPane.SplitterControlBase
        {
            public PlainPaneSplitter(DockPane pane) : base(pane) { BackColor = SystemColors.ControlDark; }
        }

        // Auto-hide is not painted; under Mono the strip would cover the whole panel, so it stays hidden.
        class PlainAutoHideStrip : AutoHideStripBase
        {
            public PlainAutoHideStrip(DockPanel p) : base(p) { Visible = false; }
            protected override void SetVisibleCore(bool value) => base.SetVisibleCore(false);
            protected override int MeasureHeight() => Font.Height + 6;
            protected override IDockContent HitTest(Point point) => null;
            protected override Rectangle GetTabBounds(Tab tab) => Rectangle.Empty;
        }

        class PlainOutline : DockOutlineBase
        {
            /// <summary>
            /// Nothing is shown while a window is dragged, whereas the library's VS2005 and VS2015
            /// themes draw an outline of where it would dock.
            /// </summary>
            protected override void OnShow() { }
            protected override void OnClose() { }
        }

        static void DrawCross(Graphics g, Rectangle r)
        {
            using (var pen = new Pen(SystemColors.ControlText, 1.5f))
            {
                g.DrawLine(pen, r.Left + 5, r.Top + 5, r.Right - 6, r.Bottom - 6);
                g.DrawLine(pen, r.Right - 6, r.Top + 5, r.Left + 5, r.Bottom - 6);
            }
        }

        // A double-click on a caption or tab would float the pane, and a float window can't be docked back under Mono.
        const int WM_LBUTTONDBLCLK = 0x203;

        static bool CanClose(IDockContent c) => c != null && c.DockHandler.CloseButton && c.DockHandler.CloseButtonVisible;

        class PlainCaption : DockPaneCaptionBase
        {
            public PlainCaption(DockPane pane) : base(pane) { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); }
            protected override int MeasureHeight() => Font.Height + 6;
            Rectangle CloseRect => new Rectangle(Width - Height, 0, Height, Height);
            protected override void OnPaint(PaintEventArgs e)
            {
                // The caption keeps the inactive colours whether or not its pane is active, where
                // the library's own themes switch to active colours.
                e.Graphics.Clear(SystemColors.InactiveCaption);
                var text = new Rectangle(4, 0, Width - Height - 4, Height);
                TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, text, SystemColors.InactiveCaptionText,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
                if (CanClose(DockPane.ActiveContent)) DrawCross(e.Graphics, CloseRect);
            }
            protected override void OnMouseDown(MouseEventArgs e)
            {
                if (CloseRect.Contains(e.Location)) return;
                base.OnMouseDown(e);
                Activate(DockPane.ActiveContent);
            }
            protected override void WndProc(ref Message m) { if (m.Msg != WM_LBUTTONDBLCLK) base.WndProc(ref m); }
            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                if (e.Button == MouseButtons.Left && CloseRect.Contains(e.Location) && CanClose(DockPane.ActiveContent)) DockPane.CloseActiveContent();
            }
            protected override void OnRefreshChanges() => Invalidate();
        }

        class PlainStrip : DockPaneStripBase
        {
            int first;                  // index of the first tab drawn when the tabs overflow
            IDockContent shownActive;
            public PlainStrip(DockPane pane) : base(pane) { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); }
            bool IsDoc => Appearance == DockPane.AppearanceStyle.Document;
            protected override int MeasureHeight() => Font.Height + 8;

            Rectangle TabRect(int i)
            {
                if (i < first || i >= Tabs.Count) return Rectangle.Empty;
                int x = 2;
                for (int k = first; k < i; k++) x += TabWidth(k);
                return new Rectangle(x, IsDoc ? 2 : 0, TabWidth(i), Height - 2);
            }
            int TabWidth(int i) => TextRenderer.MeasureText(Tabs[i].Content.DockHandler.TabText ?? "", Font).Width + 12 + (IsDoc ? Height : 0);
            // When the tabs don't fit, a "..." button at the right lists all tabs.
            bool Overflow => Tabs.Count > 0 && (first > 0 || TabRect(Tabs.Count - 1).Right > Width);
            Rectangle ListRect => new Rectangle(Width - Height, 0, Height, Height);
            Rectangle CloseRect(int i) { var r = TabRect(i); return new Rectangle(r.Right - r.Height, r.Top, r.Height, r.Height); }

            protected override void EnsureTabVisible(IDockContent content)
            {
                int i = DockPane.DisplayingContents.IndexOf(content);
                if (i < 0) return;
                if (i < first) first = i;
                while (first < i && Overflow && TabRect(i).Right > Width - Height) first++;
                Invalidate();
            }
            protected override int HitTest(Point p)
            {
                if (Overflow && ListRect.Contains(p)) return -1;
                for (int i = first; i < Tabs.Count; i++) if (TabRect(i).Contains(p)) return i;
                return -1;
            }
            protected override Rectangle GetTabBounds(Tab tab) => TabRect(Tabs.IndexOf(tab));
            public override GraphicsPath GetOutline(int index)
            {
                var path = new GraphicsPath();
                path.AddRectangle(RectangleToScreen(TabRect(index)));
                return path;
            }
            protected override void OnPaint(PaintEventArgs e)
            {
                var g = e.Graphics;
                g.Clear(SystemColors.ControlDark);
                for (int i = first; i < Tabs.Count; i++)
                {
                    var c = Tabs[i].Content;
                    var r = TabRect(i);
                    bool active = c == DockPane.ActiveContent;
                    using (var b = new SolidBrush(active ? SystemColors.Window : SystemColors.Control)) g.FillRectangle(b, r);
                    g.DrawRectangle(SystemPens.ControlDarkDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                    var tr = new Rectangle(r.X + 6, r.Y, r.Width - 12 - (IsDoc ? r.Height : 0), r.Height);
                    TextRenderer.DrawText(g, c.DockHandler.TabText, Font, tr, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
                    if (IsDoc && CanClose(c)) DrawCross(g, CloseRect(i));
                }
                if (Overflow)
                {
                    g.FillRectangle(SystemBrushes.Control, ListRect);
                    TextRenderer.DrawText(g, "...", Font, ListRect, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
            }
            protected override void OnMouseDown(MouseEventArgs e)
            {
                if (Overflow && ListRect.Contains(e.Location)) { ShowTabList(); return; }
                int i = HitTest(e.Location);
                if (IsDoc && i >= 0 && CanClose(Tabs[i].Content) && CloseRect(i).Contains(e.Location)) return;
                base.OnMouseDown(e);
                if (i >= 0 && e.Button != MouseButtons.Middle) Activate(Tabs[i].Content);
            }
            protected override void WndProc(ref Message m) { if (m.Msg != WM_LBUTTONDBLCLK) base.WndProc(ref m); }
            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                int i = HitTest(e.Location);
                if (e.Button == MouseButtons.Left && IsDoc && i >= 0 && CloseRect(i).Contains(e.Location) && CanClose(Tabs[i].Content)) TryCloseTab(i);
            }
            void ShowTabList()
            {
                var menu = new ContextMenuStrip();
                foreach (Tab t in Tabs)
                {
                    var c = t.Content;
                    menu.Items.Add(c.DockHandler.TabText, null, (s, a) => { DockPane.ActiveContent = c; Activate(c); });
                }
                menu.Closed += (s, a) => BeginInvoke((Action)menu.Dispose);
                menu.Show(this, new Point(Width - Height, Height));
            }
            protected override void OnRefreshChanges()
            {
                // A content that becomes the active tab of its pane (Show, closing a neighbour) is activated.
                ForgetHidden();
                var active = DockPane.ActiveContent;
                if (active != shownActive) { shownActive = active; if (active != null) Activate(active); }
                if (first >= Tabs.Count) first = 0;
                while (first > 0 && TabRect(Tabs.Count - 1).Right + TabWidth(first - 1) <= Width - Height) first--;
                Invalidate();
            }
        }
    }
}
