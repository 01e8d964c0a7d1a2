/*
 * Edits a controller program of N_ProgTask_MAX tasks, each a list of instruction rows, on a
 * custom-drawn scrolling canvas, and checks, saves and loads it. Only the task at nTask is shown.
 * Mouse handlers set the focus row and column and drag rows, while BeginEdit and EndEdit lay a
 * text box or drop-down list over one cell and write its value back. The main form forwards keys
 * to static methods that act on curProg, the window last activated. The copied row is also static,
 * so it can be pasted into another program window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace iScadaEdit
{
    /// <summary>
    /// 设备程序编辑窗口：一个程序文件有 N_ProgTask_MAX 个任务，每个任务若干行指令。
    /// 编辑区顶部 Y0_RECT 高的表头选任务，下面逐行显示；双击或回车在行内编辑标号、数据和注释。
    /// 文件 n.cx：STARTADR_FILEDATA 字节的文件头（int 槽 0 任务数，1 总行数，第 k 个任务在
    /// 2+3k 任务号、3+3k 起始行、4+3k 行数），然后每行 MAXbyte_1ROW 字节；只写非空任务。
    /// </summary>
    public class TC45prog : ToolWindow
    {
        static TC45prog curProg = null;       // 接收主窗口按键的程序窗口
        static ProgRowClass rowCopy = null;   // 复制的行，各程序窗口共用
        /// <summary>
        /// Last main-window location and size seen by Update_mainFormLocation. An edit is ended
        /// only when one of them changes.
        /// </summary>
        static Point mainLocation;
        static Size mainSize;

        mainForm mainform;
        List<ProgTaskClass> taskList = new List<ProgTaskClass>();
        int nTask = 0;                        // 当前任务
        ProgCanvas canvas = new ProgCanvas();
        TextBox textEdit = new TextBox();
        ComboBox comboEdit = new ComboBox();
        ProgRowClass editRow = null;
        int editLie = -1;                     // 正在编辑的列：1 标号，2..7 数据，8 注释；-1 没有编辑
        /// <summary>
        /// True when the open editor is comboEdit, false for textEdit. EndEdit reads it to decide
        /// how to take the value.
        /// </summary>
        bool editCombo = false;
        bool bDown = false;
        Point pDown;
        Font fn = new Font("新宋体", 12);

        class ProgCanvas : Panel
        {
            public ProgCanvas()
            {
                SetStyle(ControlStyles.Selectable | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
                AutoScroll = true;
                BackColor = Color.White;
                Dock = DockStyle.Fill;
            }
            /// <summary>
            /// Arrow keys count as input keys, so they reach the canvas instead of moving focus
            /// between controls.
            /// </summary>
            protected override bool IsInputKey(Keys keyData)
            {
                return (keyData >= Keys.Left && keyData <= Keys.Down) || base.IsInputKey(keyData);
            }
        }

        public TC45prog(mainForm main)
        {
            mainform = main;
            for (int i = 0; i < TC45ProgOrder.N_ProgTask_MAX; i++)
                taskList.Add(NewTask(i));
            textEdit.Visible = false;
            textEdit.Font = fn;
            textEdit.KeyDown += textEdit_KeyDown;
            // Leaving the text box, or closing the list, commits the edit, so clicking elsewhere
            // keeps what was typed.
            textEdit.LostFocus += (s, e) => EndEdit(true);
            comboEdit.Visible = false;
            comboEdit.DropDownStyle = ComboBoxStyle.DropDownList;
            comboEdit.DropDownClosed += (s, e) => EndEdit(true);
            canvas.Controls.Add(textEdit);
            canvas.Controls.Add(comboEdit);
            canvas.Paint += canvas_Paint;
            canvas.MouseDown += canvas_MouseDown;
            canvas.MouseMove += canvas_MouseMove;
            canvas.MouseUp += canvas_MouseUp;
            canvas.MouseDoubleClick += (s, e) => { if (e.Y >= ProgRowClass.Y0_RECT) BeginEdit(Task.nLieFocus); };
            canvas.Scroll += (s, e) => canvas.Invalidate();
            canvas.MouseWheel += (s, e) => canvas.Invalidate();
            this.Controls.Add(canvas);
            SetFocusRow(0);
        }

        ProgTaskClass Task { get { return taskList[nTask]; } }

        /// <summary>
        /// Each task starts with one empty row. IsBlank treats exactly this state as empty.
        /// </summary>
        static ProgTaskClass NewTask(int n)
        {
            ProgTaskClass t = new ProgTaskClass(n, 0);
            t.New1Row();
            return t;
        }

        // 只有一行空指令的任务不写盘、不编译
        static bool IsBlank(ProgTaskClass t)
        {
            if (t.GetSumRow() != 1) return false;
            ProgRowClass r = t.rowList[0];
            // Blank tasks also get a gray tab number in the header.
            return r.order == TC45ProgOrder.PROG_NULL && r.biaohao == 0 && r.comments == "";
        }

        // 指令显示几个参数：参数名以"。"结束
        static int ParaCount(int order)
        {
            // Example: if an order's parameter names are "A", "B。", "C", the scan stops at t = 1
            // and one parameter is shown. With no name ending in "。", all RealDATA_1ROW parameters
            // are shown.
            for (int t = 0; t < ProgRowClass.RealDATA_1ROW; t++)
                if (TC45ProgOrder.strPROGName[order, 2 + t].EndsWith("。")) return t;
            return ProgRowClass.RealDATA_1ROW;
        }

        // 参数 k 是否显示：超出轴数的轴参数不显示（同 ProgRowClass.Draw1RowString）
        static bool ParaShown(int order, int k)
        {
            string name = TC45ProgOrder.strPROGName[order, 2 + k];
            // A name containing Y needs at least 2 axes, Z needs 3, A 4, B 5 and C 6. Parameters
            // past ParaCount are hidden as well.
            for (int i = 0; i < 5; i++)
                if (name.Contains("YZABC"[i].ToString()) && VisualGraph.SysPara.n_AXIS < i + 2) return false;
            return k < ParaCount(order);
        }

        // 枚举样式的选项，下标即数值；数字、浮点和标号样式返回 null
        static List<string> Options(NumT ty)
        {
            // Relies on enum order: every NumT up to TYPE_biaohao is edited as text.
            if (ty <= NumT.TYPE_biaohao) return null;
            List<string> l = new List<string>();
            for (int v = 0; v < 8; v++)
            {
                string s = TC45ProgOrder._ProgData_to_String(false, v, ty, false, false);
                // Collects names for values 0 to 7. It stops at "无效", at "无" after value 0, or at
                // a repeated name, so each list index equals its stored value.
                if (s == "无效" || (v > 0 && s == "无") || l.Contains(s)) break;
                l.Add(s);
            }
            // Axis lists are cut to the axis count, or one more for TYPE_ZERO_ZHOU. Example: with
            // 3 axes and seven names, TYPE_ZHOU keeps 3 and TYPE_ZERO_ZHOU keeps 4.
            int m = ty == NumT.TYPE_ZHOU ? VisualGraph.SysPara.n_AXIS : ty == NumT.TYPE_ZERO_ZHOU ? VisualGraph.SysPara.n_AXIS + 1 : l.Count;
            if (l.Count > m) l.RemoveRange(m, l.Count - m);
            return l;
        }

        static Rectangle CommentRect(ProgRowClass r)
        {
            // Comment hit and edit area in content coordinates. It starts 4 pixels after the row's
            // width and is 8 pixels per comment character plus 24 wide.
            return new Rectangle(r.x0Whole + r.width + 4, r.y0Whole + 8, 8 * TC45ProgOrder.MAXchar_1Comments + 24, 24);
        }

        static Rectangle TaskRect(int i)
        {
            // Tab i sits at x = 36 + 26i, so the tab labeled 3 starts at x 88.
            return new Rectangle(36 + i * 26, 4, 24, 22);
        }

        void UpdateSize()
        {
            int w = 0;
            foreach (ProgRowClass r in Task.rowList) w = Math.Max(w, r.width);
            // Width leaves room for the widest row plus a full comment. Height adds one spare row.
            // The size is assigned only when it changes, since this runs on every paint.
            Size s = new Size(w + 8 * TC45ProgOrder.MAXchar_1Comments + 40, ProgRowClass.Y0_RECT + (Task.GetSumRow() + 1) * ProgRowClass.SPACE_RECT);
            if (canvas.AutoScrollMinSize != s) canvas.AutoScrollMinSize = s;
        }

        // 选中第 r 行为焦点行，并滚动到可视区
        void SetFocusRow(int r)
        {
            ProgTaskClass t = Task;
            t.Update_No_ProgRowClass();
            // Clamps r into 0 .. rows-1; an index outside that range lands on the nearest end row.
            if (r >= t.GetSumRow()) r = t.GetSumRow() - 1;
            if (r < 0) r = 0;
            t.nRowFocus = r;
            t.Set_itemRowFocus(r);
            t.Enable_bSelect_OnlyOneRow(r);
            UpdateSize();
            Point sp = canvas.AutoScrollPosition;
            // AutoScrollPosition reads back negative, so -sp.Y is the content offset at the top of
            // the view. h is the row area's height minus one row.
            int y = r * ProgRowClass.SPACE_RECT, h = canvas.ClientSize.Height - ProgRowClass.Y0_RECT - ProgRowClass.SPACE_RECT;
            // Example: with rows 30 pixels apart, h at 300 and the view at the top, row 12 (y 360)
            // is past 300, so the view scrolls to 60 and the row sits at the bottom. A row above
            // the view is scrolled to the top instead.
            if (y < -sp.Y) canvas.AutoScrollPosition = new Point(-sp.X, y);
            else if (h > 0 && y > h - sp.Y) canvas.AutoScrollPosition = new Point(-sp.X, y - h);
            canvas.Invalidate();
        }

        void SelectTask(int i)
        {
            // Commits the open edit while its row still belongs to the old task. Then it stores
            // the old task's scroll offset as a positive point and restores the new task's offset.
            EndEdit(true);
            Task.scrollPos = new Point(-canvas.AutoScrollPosition.X, -canvas.AutoScrollPosition.Y);
            nTask = i;
            UpdateSize();
            canvas.AutoScrollPosition = Task.scrollPos;
            SetFocusRow(Task.nRowFocus);
        }

        void canvas_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            ProgTaskClass t = Task;
            Point sp = canvas.AutoScrollPosition;
            if (TC45ProgOrder.Nkind_PROG_MAX > 0)   // 指令表 TC45ProgOrder_Update 之后才有
                t.Draw(g, sp, canvas.ClientSize);
            foreach (ProgRowClass r in t.rowList)   // 行注释画在行后
            {
                int y = r.y0Whole + sp.Y;
                // Comments are drawn only for rows wholly below the header and above the bottom
                // edge. A gray "//" marks an empty comment.
                if (y >= ProgRowClass.Y0_RECT && y + ProgRowClass.SPACE_RECT <= canvas.ClientSize.Height)
                    g.DrawString("//" + r.comments, fn, r.comments == "" ? Brushes.LightGray : Brushes.Green, r.x0Whole + r.width + 8 + sp.X, y + 12);
            }
            // The header band is painted after the rows, so rows scrolled up are hidden beneath
            // it.
            g.FillRectangle(Brushes.Gainsboro, 0, 0, canvas.ClientSize.Width, ProgRowClass.Y0_RECT - 4);
            g.DrawString("任务", Font, Brushes.Black, 4, 10);
            for (int i = 0; i < taskList.Count; i++)
            {
                Rectangle rc = TaskRect(i);
                g.FillRectangle(i == nTask ? Brushes.RoyalBlue : Brushes.White, rc);
                g.DrawRectangle(Pens.Gray, rc);
                g.DrawString((i + 1).ToString(), Font, i == nTask ? Brushes.White : IsBlank(taskList[i]) ? Brushes.Gray : Brushes.Black, rc.X + 2, rc.Y + 5);
            }
            g.DrawString("程序" + Text + "  任务" + (nTask + 1) + "  共" + t.GetSumRow() + "行", Font, Brushes.Black, 4, 32);
            UpdateSize();
        }

        void canvas_MouseDown(object sender, MouseEventArgs e)
        {
            // Any press commits the open edit and takes focus back from the editor.
            EndEdit(true);
            canvas.Focus();
            if (e.Button != MouseButtons.Left) return;
            if (e.Y < ProgRowClass.Y0_RECT)
            {
                for (int i = 0; i < taskList.Count; i++)
                    if (TaskRect(i).Contains(e.Location)) SelectTask(i);
                return;
            }
            ProgTaskClass t = Task;
            // Converts to content coordinates. Because e.Y is at least Y0_RECT and the scroll
            // offset is never positive, r is never negative.
            Point p = new Point(e.X - canvas.AutoScrollPosition.X, e.Y - canvas.AutoScrollPosition.Y);
            int r = (p.Y - ProgRowClass.Y0_RECT) / ProgRowClass.SPACE_RECT;
            if (r >= t.GetSumRow()) return;
            ProgRowClass row = t.rowList[r];
            // The column is 8 for a hit on the comment area, else the index 0..7 of the editRect
            // containing the point, else -1. A later editRect hit overrides an earlier one.
            int lie = CommentRect(row).Contains(p) ? 8 : -1;
            for (int w = 0; w < 8; w++)
                if (row.editRect[w].Contains(p)) lie = w;
            SetFocusRow(r);
            t.nLieFocus = lie;
            pDown = p;
            bDown = true;
        }

        // 按住拖动焦点行，放开时插到目标行之前
        void canvas_MouseMove(object sender, MouseEventArgs e)
        {
            ProgTaskClass t = Task;
            if (!bDown || e.Button != MouseButtons.Left) return;
            int y = e.Y - canvas.AutoScrollPosition.Y;
            if (t.itemRowDrag == null)
            {
                // A drag starts only after 6 pixels of vertical movement, so plain clicks never
                // move rows.
                if (Math.Abs(y - pDown.Y) < 6) return;
                t.DragFocusRow();
            }
            ProgRowClass d = t.itemRowDrag;
            // The dragged row's drawn top follows the pointer by the distance moved since the
            // press.
            d.y0Whole = ProgRowClass.Y0_RECT + d.No * ProgRowClass.SPACE_RECT + y - pDown.Y;
            int r = (y - ProgRowClass.Y0_RECT) / ProgRowClass.SPACE_RECT;
            // The row under the pointer becomes the only drop target. Above the rows, or past the
            // last one, no row is a target.
            if (y >= ProgRowClass.Y0_RECT && r < t.GetSumRow()) t.Enable_bDragTarget_OnlyOneRow(r);
            else t.Disable_bDragTarget_AllRow();
            canvas.Invalidate();
        }

        void canvas_MouseUp(object sender, MouseEventArgs e)
        {
            ProgTaskClass t = Task;
            if (!bDown) return;
            bDown = false;
            if (t.itemRowDrag != null)
            {
                t.DragFocusRow_恢复();
                SetFocusRow(t.rowList.IndexOf(t.Get_itemRowFocus()));
            }
        }

        void BeginEdit(int lie)
        {
            ProgRowClass r = Task.Get_itemRowFocus();
            // Column 0 and column -1 are never edited in place.
            if (r == null || lie < 1) return;
            canvas.Refresh();   // 重画以刷新编辑列的位置 editRect
            Rectangle rc = lie == 8 ? CommentRect(r) : r.editRect[lie];
            if (rc.Width < 0) return;
            // Shifting by the negative scroll position gives view coordinates for the editor.
            rc.Offset(canvas.AutoScrollPosition);
            // Column lie maps to NumberType column lie and to data index lie - 2. The comment
            // column always uses the text box.
            List<string> opt = lie < 8 ? Options(TC45ProgOrder.NumberType[r.order, lie]) : null;
            editRow = r;
            editLie = lie;
            editCombo = opt != null;
            Control c = textEdit;
            if (editCombo)
            {
                comboEdit.Items.Clear();
                comboEdit.Items.AddRange(opt.ToArray());
                int v = r.data[lie - 2];
                // The stored value is the list index. A value outside the list leaves nothing
                // selected, and EndEdit then keeps the old value.
                comboEdit.SelectedIndex = v >= 0 && v < opt.Count ? v : -1;
                c = comboEdit;
            }
            else
            {
                // Comments are limited to MAXchar_1Comments; labels and data get the text box's
                // default maximum.
                textEdit.MaxLength = lie == 8 ? TC45ProgOrder.MAXchar_1Comments : 32767;
                textEdit.Text = lie == 8 ? r.comments : lie == 1 ? TC45ProgOrder.ProgBiaohao_to_String(true, r) : TC45ProgOrder.ProgData_to_String(true, r, lie - 2);
                textEdit.SelectAll();
            }
            c.SetBounds(rc.X, rc.Y - 4, Math.Max(rc.Width + 8, 80), 0, BoundsSpecified.Location | BoundsSpecified.Width);
            c.Visible = true;
            c.Focus();
            if (editCombo) comboEdit.DroppedDown = true;
        }

        // 结束行内编辑，bOK 时把编辑框的值写回行
        void EndEdit(bool bOK)
        {
            int lie = editLie;
            if (lie < 0) return;
            // editLie is cleared first. The LostFocus and DropDownClosed handlers that fire while
            // the editor is hidden or focus moves then return at once instead of writing again.
            editLie = -1;
            bool ok = true;
            if (bOK)
            {
                if (editCombo)
                {
                    if (comboEdit.SelectedIndex >= 0)
                    {
                        editRow.data[lie - 2] = comboEdit.SelectedIndex;
                        // A list choice is a plain value, so this data's bit is cleared in both
                        // masks. The compiler skips range checks for data whose bit is set.
                        editRow.mRegBits &= ~(1 << (lie - 2));
                        editRow.progParaBits &= ~(1 << (lie - 2));
                    }
                }
                else if (lie == 8) editRow.comments = textEdit.Text;
                else if (lie == 1) ok = TC45ProgOrder.String_to_ProgBiaohaoInt32(editRow, textEdit.Text.Trim());
                else ok = TC45ProgOrder.String_to_ProgDataInt32(editRow, lie - 2, textEdit.Text.Trim());
            }
            textEdit.Visible = false;
            comboEdit.Visible = false;
            canvas.Focus();
            canvas.Invalidate();
            // The warning for a failed label or data parse appears only after the editor is
            // hidden.
            if (!ok) MessageBox.Show(mainform, "输入的数据不对！", "程序编辑报警", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        void textEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                EndEdit(e.KeyCode == Keys.Enter);
            }
        }

        // 左右键在可编辑列间移动：0 指令，1 标号，2.. 显示的数据，8 注释
        void MoveLie(int d)
        {
            ProgTaskClass t = Task;
            int order = t.Get_itemRowFocus().order;
            List<int> cols = new List<int> { 0, 1 };
            for (int k = 0; k < ProgRowClass.RealDATA_1ROW; k++)
                if (ParaShown(order, k)) cols.Add(2 + k);
            cols.Add(8);
            // A focus column missing from the list, such as -1, gives IndexOf -1, so Right goes to
            // column 0 and Left clamps to 0. Example: an order showing two data gives columns 0,
            // 1, 2, 3, 8, and Right from 3 goes to 8.
            int i = cols.IndexOf(t.nLieFocus) + d;
            t.nLieFocus = cols[Math.Max(0, Math.Min(cols.Count - 1, i))];
            canvas.Invalidate();
        }

        //指令选择：插入到焦点行之前，焦点留在原行
        public void InsertOrder(int order)
        {
            EndEdit(true);
            if (Task.InsertOrder_FocusRow(order))
                SetFocusRow(Task.nRowFocus + 1);
        }

        //指令选择：焦点行换成新指令
        public void ChangeOrder(int order)
        {
            EndEdit(true);
            Task.ChangeOrder_FocusRow(order);
            canvas.Invalidate();
        }

        public void ProgForm_OnActivated()
        {
            curProg = this;
            canvas.Focus();
            canvas.Invalidate();
        }

        // 切换到别的程序窗口时：结束编辑，不再接收按键
        public void ProgForm_OnClosed()
        {
            EndEdit(true);
            bDown = false;
            if (curProg == this) curProg = null;
        }

        // 主窗口移动或改变大小时结束行内编辑
        public static void Update_mainFormLocation(Point location, Size size)
        {
            if (location == mainLocation && size == mainSize) return;
            mainLocation = location;
            mainSize = size;
            if (curProg != null) curProg.EndEdit(true);
        }

        // 主窗口的按键：方向键移动焦点，回车编辑，Ctrl+C 复制焦点行，Ctrl+V 粘贴到焦点行之前
        public static void mainForm_OnKeyDown(KeyEventArgs e)
        {
            TC45prog f = curProg;
            // Keys are ignored while a cell is being edited, so the editor receives them. They are
            // also ignored when focus is outside this window.
            if (f == null || f.editLie >= 0 || !f.ContainsFocus) return;
            int r = f.Task.nRowFocus;
            switch (e.KeyCode)
            {
                case Keys.Up: f.SetFocusRow(r - 1); break;
                case Keys.Down: f.SetFocusRow(r + 1); break;
                case Keys.Left: f.MoveLie(-1); break;
                case Keys.Right: f.MoveLie(1); break;
                case Keys.Enter: f.BeginEdit(f.Task.nLieFocus); break;
                case Keys.C:
                    if (!e.Control) return;
                    ProgRowClass c = f.Task.Get_itemRowFocus();
                    // Packs the row as CommandOpen feeds the constructor: order in bits 0-7,
                    // progParaBits from bit 8, mRegBits from bit 16, then the label and six data
                    // words.
                    rowCopy = new ProgRowClass(0, new int[] { c.order + (c.progParaBits << 8) + (c.mRegBits << 16), c.biaohao,
                        c.data[0], c.data[1], c.data[2], c.data[3], c.data[4], c.data[5] }, c.comments);
                    break;
                case Keys.V:
                    if (!e.Control) return;
                    // The pasted row goes before the focus row, which moves down one place.
                    if (f.Task.InsertOrder_FocusRow(rowCopy)) f.SetFocusRow(r + 1);
                    break;
                default: return;
            }
            e.Handled = true;
        }

        // 主窗口的按键放开（按住不连发）：Delete 删焦点行，Insert 在焦点行前插空行
        public static void mainForm_OnKeyUp(KeyEventArgs e)
        {
            TC45prog f = curProg;
            if (f == null || f.editLie >= 0 || !f.ContainsFocus) return;
            ProgTaskClass t = f.Task;
            int r = t.nRowFocus;
            if (e.KeyCode == Keys.Delete)
            {
                t.RemoveFocusRow();
                // Deleting the only row leaves an empty row in its place. Focus stays at the same
                // index, clamped to the new last row.
                if (t.GetSumRow() == 0) t.New1Row();
                f.SetFocusRow(r);
            }
            else if (e.KeyCode == Keys.Insert)
            {
                if (t.Insert1Row_FocusRow()) f.SetFocusRow(r);
            }
            else return;
            e.Handled = true;
        }

        /// <summary>
        /// 编译：指令有效，标号不重复，跳转标号存在，循环往前跳且次数大于0，子程开始/结束成对、
        /// 子程名不重复且调用的子程存在，M 寄存器号小于310，定时器号小于 TimerProg_MAX，
        /// 数据不超出其显示样式的范围，总行数不超过 N_PROG_MAX。
        /// </summary>
        public string Command_ProgCompiler()
        {
            EndEdit(true);
            string err = "";
            List<int> subs = new List<int>();
            // Sub names are gathered from every non-blank task before any check, so a call in one
            // task can name a sub started in another.
            List<ProgTaskClass> list = taskList.FindAll(t => !IsBlank(t));
            int nRow = 0;
            foreach (ProgTaskClass t in list)
            {
                nRow += t.GetSumRow();
                foreach (ProgRowClass r in t.rowList)
                {
                    if (r.order != TC45ProgOrder.PROG_SUBSTART) continue;
                    if (subs.Contains(r.data[0])) err += "任务" + (t.No + 1) + "：子程名" + r.data[0] + "重复！\r\n";
                    subs.Add(r.data[0]);
                }
            }
            if (nRow > TC45ProgOrder.N_PROG_MAX) err += "程序总行数不能超过" + TC45ProgOrder.N_PROG_MAX + "行！\r\n";
            foreach (ProgTaskClass t in list)
            {
                // Labels map to row indexes within this task only. Label 0 means no label and is
                // never stored, so a jump to label 0 always fails the label check.
                Dictionary<int, int> labels = new Dictionary<int, int>();
                for (int i = 0; i < t.GetSumRow(); i++)
                {
                    int b = t.rowList[i].biaohao;
                    string at = "任务" + (t.No + 1) + " 第" + (i + 1) + "行：";
                    if (b < 0) err += at + "标号不能为负！\r\n";
                    else if (labels.ContainsKey(b)) err += at + "标号" + b + "重复！\r\n";
                    else if (b != 0) labels[b] = i;
                }
                bool inSub = false;
                for (int i = 0; i < t.GetSumRow(); i++)
                {
                    ProgRowClass r = t.rowList[i];
                    string at = "任务" + (t.No + 1) + " 第" + (i + 1) + "行：";
                    // Orders beyond the order table, and the arc orders when the product type is
                    // TC5510C, are reported and their data skipped.
                    if (r.order >= TC45ProgOrder.Nkind_PROG_MAX || (mainForm.xmlProductType == "TC5510C" &&
                        r.order >= TC45ProgOrder.PROG_ARC_CW && r.order <= TC45ProgOrder.PROG_ARC_CCW_IJK))
                    {
                        err += at + "无效指令！\r\n";
                        continue;
                    }
                    at += TC45ProgOrder.strPROGName[r.order, 0];
                    // Sub starts and ends must alternate. A second start inside a sub, or an end
                    // outside one, is reported, and the state still changes so checking goes on.
                    if (r.order == TC45ProgOrder.PROG_SUBSTART)
                    {
                        if (inSub) err += at + "上一个子程还没有子程结束！\r\n";
                        inSub = true;
                    }
                    if (r.order == TC45ProgOrder.PROG_SUBEND)
                    {
                        if (!inSub) err += at + "前面没有子程开始！\r\n";
                        inSub = false;
                    }
                    for (int k = 0; k < ProgRowClass.RealDATA_1ROW; k++)
                    {
                        // Hidden data, and data whose bit is set in mRegBits or progParaBits, are
                        // not checked.
                        if (!ParaShown(r.order, k) || (((r.mRegBits | r.progParaBits) >> k) & 1) != 0) continue;
                        NumT ty = TC45ProgOrder.NumberType[r.order, 2 + k];
                        string name = TC45ProgOrder.strPROGName[r.order, 2 + k];
                        int v = r.data[k], n = (int)ty;
                        // The bound comes from the type's number. Types 0..8 allow 0 to 10^n - 1
                        // with no negatives, and types 31..38 allow |v| below 10^(n-30). Example:
                        // type 3 allows 0..999 and type 33 allows -999..999. INVAL_VALUE is exempt
                        // from the range test.
                        long m = n <= 8 ? (long)Math.Pow(10, n) : n >= 31 && n <= 38 ? (long)Math.Pow(10, n - 30) : 100000000;
                        List<string> opt = Options(ty);
                        string s = "";
                        // The checks form an else-if chain, so each data gets at most one message.
                        // The M, timer, loop and sub checks apply only after the range test
                        // passes, and label and list types never reach them.
                        if (ty == NumT.TYPE_biaohao)
                        {
                            // A loop may only jump to a label at or before its own row.
                            if (!labels.ContainsKey(v)) s = "跳转标号" + v + "不存在";
                            else if (r.order == TC45ProgOrder.PROG_Loop && labels[v] > i) s = "循环只能往前跳转";
                        }
                        else if (opt != null)
                        {
                            if (v < 0 || v >= opt.Count) s = "超出范围";
                        }
                        else if (v != TC45ProgOrder.INVAL_VALUE && (Math.Abs((long)v) >= m || (n <= 8 && v < 0)))
                            s = "超出范围";
                        else if (name.EndsWith("M") && v >= TC45ProgOrder.N_mRegNoSave_MAX + TC45ProgOrder.N_mRegSave_MAX)
                            s = "M寄存器号超出范围";
                        else if (name.EndsWith("T") && v >= TC45ProgOrder.TimerProg_MAX)
                            s = "定时器号超出范围";
                        else if (r.order == TC45ProgOrder.PROG_Loop && k == 0 && v < 1)
                            s = "循环次数必须大于0";
                        else if (r.order == TC45ProgOrder.PROG_SUBCALL && k == 0 && !subs.Contains(v))
                            s = "子程" + v + "不存在";
                        if (s != "") err += at + " 参数" + (k + 1) + "：" + s + "！\r\n";
                    }
                }
                if (inSub) err += "任务" + (t.No + 1) + "：子程开始后没有子程结束！\r\n";
            }
            return err == "" ? "程序编译成功！" : err;
        }

        // 整数写入第 slot 个 int 槽（字节地址 4*slot），低字节在前
        public static void intToBytes(int value, byte[] bytes, int slot)
        {
            // Example: 0x01020304 in slot 1 fills bytes 4..7 with 04 03 02 01.
            for (int i = 0; i < 4; i++)
                bytes[slot * 4 + i] = (byte)(value >> (8 * i));
        }

        static int bytesToInt(byte[] bytes, int slot)
        {
            return BitConverter.ToInt32(bytes, slot * 4);
        }

        public void CommandSave(string spath)
        {
            try
            {
                List<ProgTaskClass> list = taskList.FindAll(t => !IsBlank(t));
                // sum is the row count of all written tasks. adr is the running row index across
                // them and becomes each task's start row in the header.
                int sum = 0, adr = 0;
                foreach (ProgTaskClass t in list) sum += t.GetSumRow();
                byte[] bytes = new byte[TC45ProgOrder.STARTADR_FILEDATA + sum * TC45ProgOrder.MAXbyte_1ROW];
                intToBytes(list.Count, bytes, 0);
                intToBytes(sum, bytes, 1);
                // adrInFile is a task's header entry index among the written tasks; blank tasks
                // get -1 from IndexOf.
                foreach (ProgTaskClass t in taskList) t.adrInFile = list.IndexOf(t);
                foreach (ProgTaskClass t in list)
                {
                    // Example: with tasks 0 (3 rows) and 2 (5 rows) written, slot 0 holds 2 and
                    // slot 1 holds 8. Slots 2..4 hold 0, 0, 3, slots 5..7 hold 2, 3, 5, and rows
                    // fill positions 0..7.
                    intToBytes(t.No, bytes, 2 + 3 * t.adrInFile);
                    intToBytes(adr, bytes, 3 + 3 * t.adrInFile);
                    intToBytes(t.GetSumRow(), bytes, 4 + 3 * t.adrInFile);
                    foreach (ProgRowClass r in t.rowList)
                        r.Get48bytes().CopyTo(bytes, TC45ProgOrder.STARTADR_FILEDATA + TC45ProgOrder.MAXbyte_1ROW * adr++);
                }
                File.WriteAllBytes(spath, bytes);
            }
            catch (Exception ex)
            {
                MessageBox.Show(mainform, ex.Message, "CommandSave 程序保存出错");
            }
        }

        public void CommandOpen(string spath)
        {
            try
            {
                byte[] b = File.ReadAllBytes(spath);
                // All tasks are reset to one blank row first, so tasks absent from the file come
                // back blank.
                for (int i = 0; i < taskList.Count; i++) taskList[i] = NewTask(i);
                for (int k = 0; k < bytesToInt(b, 0); k++)
                {
                    // The header's task number indexes taskList directly. A number outside the
                    // list throws and ends the load in the catch.
                    ProgTaskClass t = taskList[bytesToInt(b, 2 + 3 * k)];
                    int start = bytesToInt(b, 3 + 3 * k);
                    t.rowList.Clear();
                    t.adrInFile = k;
                    for (int j = 0; j < bytesToInt(b, 4 + 3 * k); j++)
                    {
                        // Converts the row start from a byte offset to an int slot. This relies on
                        // STARTADR_FILEDATA and MAXbyte_1ROW being multiples of 4.
                        int slot = (TC45ProgOrder.STARTADR_FILEDATA + (start + j) * TC45ProgOrder.MAXbyte_1ROW) / 4;
                        int[] d = new int[TC45ProgOrder.NU32_perPROG];
                        for (int w = 0; w < TC45ProgOrder.NU32_perPROG; w++) d[w] = bytesToInt(b, slot + w);
                        string comm = "";
                        // The comment is read from byte 32 of the row up to a zero byte or the row
                        // end, one char per byte.
                        for (int w = slot * 4 + 32; w < slot * 4 + TC45ProgOrder.MAXbyte_1ROW && b[w] != 0; w++) comm += (char)b[w];
                        t.rowList.Add(new ProgRowClass(j, d, comm));
                    }
                }
                nTask = 0;
                canvas.AutoScrollPosition = Point.Empty;
                SetFocusRow(0);
            }
            catch (Exception ex)
            {
                // Any exception is reported under this title. Tasks reset or read before the
                // failure keep their new contents.
                MessageBox.Show(mainform, ex.Message, "没有找到程序文件" + spath);
            }
        }
    }
}
