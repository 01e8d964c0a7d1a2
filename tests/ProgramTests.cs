/*
 * Exercises device programs of a project: creating, renaming, deleting and importing them from the
 * 设备程序 tree node, and inserting or changing instructions from the instruction tree. It also covers
 * editing cells in place, keys, row dragging and the compiler's checks. The helpers reach private
 * state by reflection: the program list, the current program, and the rows of that program's
 * current task, read as instruction codes. Most facts start from Editor.NewProject, whose project
 * already holds program 1. CompileRules instead builds a program with no main window at all.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using iScadaEdit;
using Xunit;

public class ProgramTests
{
    static TreeView Tree(mainForm main) => Editor.Get<Solution>(main, "m_solutionExplorer").solutionwindow;
    /// <summary>
    /// Top-level nodes and their direct children are searched, each parent before its children, so
    /// a top-level text matches the top-level node.
    /// </summary>
    static TreeNode Node(mainForm main, string text) => Tree(main).Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>().Prepend(n)).First(n => n.Text == text);
    static string[] Progs(mainForm main) => Node(main, "设备程序").Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
    static List<TC45prog> List(mainForm main) => Editor.Get<List<TC45prog>>(main, "m_TC45progFormList");
    static TC45prog Cur(mainForm main) => Editor.Get<TC45prog>(main, "m_currTC45progForm");
    /// <summary>
    /// The current task is taskList[nTask], and every row-level helper below reads that task.
    /// </summary>
    static ProgTaskClass Task(TC45prog p) => Editor.Get<List<ProgTaskClass>>(p, "taskList")[Editor.Get<int>(p, "nTask")];
    static int[] Orders(TC45prog p) => Task(p).rowList.Select(r => r.order).ToArray();

    // 在"设备程序"节点的右键菜单新建/导入，对话框依次填 names，出现的提示须是 expected
    static void ProgDialog(mainForm main, string handler, string node, string[] names, params string[] expected)
    {
        // The menu handlers act on the tree's selected node, so it is set first, as a right-click
        // would.
        Tree(main).SelectedNode = Node(main, node);
        // i counts name dialogs: the k-th one gets names[k] and OK. Once names run out, the dialog
        // is cancelled, which ends a handler that asks again after refusing a name.
        int i = 0;
        Editor.Dialogs(() => Editor.Click(main, handler), f =>
        {
            if (!(f is TC45ProgNewDialog d)) return;
            if (i < names.Length) { d.FileName = names[i++]; d.DialogResult = DialogResult.OK; }
            else d.DialogResult = DialogResult.Cancel;
        }, expected);
    }

    // 指令选择树上点一条指令（鼠标放开），如同用户点击
    static void Pick(mainForm main, string name)
    {
        // The view handler shows the instruction pane first, so its tree is on screen before a
        // node is clicked.
        Editor.Click(main, "程序指令视图ToolStripMenuItem_Click");
        var tree = Editor.Get<TC45ProgOrder>(main, "m_TC45ProgOrderWindow").ToolTreeWindow;
        var n = tree.Nodes[0].Nodes.Cast<TreeNode>().First(t => t.Text == name);
        // EnsureVisible scrolls the node into view and DoEvents lets the tree lay it out, so
        // Bounds gives a point on the node.
        n.EnsureVisible();
        Application.DoEvents();
        // The pick is delivered as the mouse-up of a click four pixels inside the node.
        Editor.Call(main, "TC45ProgOrderWindow_MouseUp", tree, new MouseEventArgs(MouseButtons.Left, 1, n.Bounds.X + 4, n.Bounds.Y + 4, 0));
    }

    /// <summary>
    /// Runs the program window's activation directly; the asserts in
    /// TabsSwitchTheCurrentProgramAndKeysReachIt show this makes it the current program.
    /// </summary>
    static void Activate(TC45prog p) { Editor.Call(p, "OnActivated", EventArgs.Empty); Application.DoEvents(); }

    static TC45prog Bare()
    {
        // A TC45ProgOrder is made and updated before the program is built with null for its main
        // window, so CompileRules can compile without any editor window.
        new TC45ProgOrder().TC45ProgOrder_Update();
        return new TC45prog(null);
    }

    [Fact]
    public void CreateChecksNamesAndLimit()
    {
        var main = Editor.NewProject("P1");
        try
        {
            Assert.Equal(new[] { "1" }, Progs(main));
            // Four names meet three messages in order: "ab", "12345" and "1" are each refused with
            // their own message. "0002" is accepted, listed as 2 and made current.
            ProgDialog(main, "newToolStripMenuItem_Click", "设备程序", new[] { "ab", "12345", "1", "0002" },
                "文件名必须全部都是数字，请重新修改文件名！", "数字字符数不能超过4个，请重新修改文件名！", "重名，请重新修改文件名！");
            Assert.Equal(new[] { "1", "2" }, Progs(main));
            Assert.Equal("2", Cur(main).Text);
            while (List(main).Count < TC45ProgOrder.N_WENJIAN_MAX) List(main).Add(new TC45prog(main) { Text = "x" + List(main).Count });
            // Extra TC45prog objects are added straight to the list up to N_WENJIAN_MAX, leaving
            // the tree alone. At that count, only the limit message appears and no program is
            // added.
            ProgDialog(main, "newToolStripMenuItem_Click", "设备程序", new[] { "3" }, "程序文件数超限！");
            Assert.Equal(new[] { "1", "2" }, Progs(main));
        }
        finally { main.Dispose(); }
    }

    [Fact]
    public void InsertChangeEditCompileSaveAndReopen()
    {
        var main = Editor.NewProject("P2");
        // cx is program 1's file; its length is checked after a successful save.
        string cx = Path.Combine(Editor.Projects, "P2", "1.cx");
        try
        {
            // Opening program 1 from its node makes it current, and Activate runs its activation
            // so the picks below go to it.
            Tree(main).SelectedNode = Node(main, "1");
            Editor.Click(main, "prog查看toolStripMenuItem_Click");
            var p = Cur(main);
            Activate(p);
            Pick(main, "[循环]");
            Pick(main, "[延时]");
            // Two picks give three rows, so each one is inserted ahead of the row the new program
            // already ends with.
            Assert.Equal(new[] { 29, 8, 32 }, Orders(p));
            // In change mode a pick replaces the focused row instead of inserting; the row count
            // stays at three.
            Editor.Get<RadioButton>(Editor.Get<TC45ProgOrder>(main, "m_TC45ProgOrderWindow"), "radioButton_ChangeOrder").Checked = true;
            Pick(main, "[结束]");                       // 焦点在最后一行
            Assert.Equal(new[] { 29, 8, 43 }, Orders(p));

            // 保存时编译：循环次数 0、标号 0 不存在
            Editor.Dialogs(() => Editor.Click(main, "toolStripButtonSave_Click"), f => { if (f is ProjectConfig) Editor.Get<Button>(f, "buttonOK").PerformClick(); }, "保存程序失败！");
            string output = main.m_outputWindow.textBox.Text;
            Assert.Contains("任务1 第1行：[循环] 参数1：循环次数必须大于0！", output);
            Assert.Contains("跳转标号0不存在", output);

            // 行内编辑：点中数据，双击开始编辑，回车写回
            var canvas = Editor.Get<Control>(p, "canvas");
            void Edit(int row, int lie, string text)
            {
                canvas.Refresh();
                var rc = Task(p).rowList[row].editRect[lie];
                Editor.Call(p, "canvas_MouseDown", canvas, new MouseEventArgs(MouseButtons.Left, 1, rc.X + 2, rc.Y + 2, 0));
                Editor.Call(p, "canvas_MouseUp", canvas, new MouseEventArgs(MouseButtons.Left, 1, rc.X + 2, rc.Y + 2, 0));
                Editor.Call(p, "BeginEdit", Task(p).nLieFocus);
                Editor.Get<TextBox>(p, "textEdit").Text = text;
                Editor.Call(p, "textEdit_KeyDown", null, new KeyEventArgs(Keys.Enter));
            }
            // Row 0's first two data become 3 and 7, row 1's label becomes 7, and row 1's first
            // datum becomes 1005, because 1.005 is stored multiplied by 1000.
            Edit(0, 2, "3"); Edit(0, 3, "7"); Edit(1, 1, "7"); Edit(1, 2, "1.005");
            var r0 = Task(p).rowList[0];
            Assert.Equal(new[] { 3, 7 }, r0.data.Take(2));
            Assert.Equal(7, Task(p).rowList[1].biaohao);
            Assert.Equal(1005, Task(p).rowList[1].data[0]);
            // With label 7 on row 1, row 0's jump target lies after it, and the compiler returns
            // the message checked here.
            Assert.Contains("循环只能往前跳转", p.Command_ProgCompiler());
            // Row 0 takes label 5 and its jump also names 5, its own row, after which the program
            // compiles.
            Edit(0, 1, "5"); Edit(0, 3, "5");
            Assert.Equal("程序编译成功！", p.Command_ProgCompiler());

            Editor.Dialogs(() => Editor.Click(main, "toolStripButtonSave_Click"), f => { if (f is ProjectConfig) Editor.Get<Button>(f, "buttonOK").PerformClick(); });
            // After a successful save the output pane holds only the all-compiled line, replacing
            // the earlier error text.
            Assert.Equal("所有的程序file都编译成功！", main.m_outputWindow.textBox.Text);
            // The .cx length is STARTADR_FILEDATA plus one MAXbyte_1ROW block for each of the
            // three rows.
            Assert.Equal(TC45ProgOrder.STARTADR_FILEDATA + 3 * TC45ProgOrder.MAXbyte_1ROW, new FileInfo(cx).Length);
        }
        finally { main.Dispose(); }

        // A fresh editor opens the saved .ZT, so the rows read below can only come from the files.
        var again = Editor.Start();
        try
        {
            Editor.Open(again, Path.Combine(Editor.Projects, "P2", "P2.ZT"));
            Tree(again).SelectedNode = Node(again, "1");
            Editor.Click(again, "prog查看toolStripMenuItem_Click");
            var rows = Task(Cur(again)).rowList;
            Assert.Equal(new[] { 29, 8, 43 }, rows.Select(r => r.order));
            // The labels come back as 5 and 7; the last row was never given one and reads 0.
            Assert.Equal(new[] { 5, 7, 0 }, rows.Select(r => r.biaohao));
            Assert.Equal(new[] { 3, 5 }, rows[0].data.Take(2));
            Assert.Equal(1005, rows[1].data[0]);
        }
        finally { again.Dispose(); }
    }

    [Fact]
    public void TabsSwitchTheCurrentProgramAndKeysReachIt()
    {
        var main = Editor.NewProject("P3");
        try
        {
            // A second program is created, so the list holds program 1 and program 2 in that
            // order.
            ProgDialog(main, "newToolStripMenuItem_Click", "设备程序", new[] { "2" });
            TC45prog p1 = List(main)[0], p2 = List(main)[1];
            Activate(p1);
            Assert.Same(p1, Cur(main));
            // Each pick goes to whichever program was activated last, so p1 and p2 each gain one
            // row ahead of their common last row.
            Pick(main, "[暂停]");
            Activate(p2);
            Assert.Same(p2, Cur(main));
            Pick(main, "[结束]");
            Assert.Equal(new[] { 44, 32 }, Orders(p1));
            Assert.Equal(new[] { 43, 32 }, Orders(p2));

            // 主窗口的按键：上移、复制、粘贴、删除
            Editor.Get<Control>(p2, "canvas").Focus();
            // DoEvents lets the focus change reach the canvas before the main window's key
            // handlers are called directly.
            Application.DoEvents();
            void Key(string m, Keys k) => Editor.Call(main, m, new KeyEventArgs(k));
            Key("OnKeyDown", Keys.Up);
            Assert.Equal(0, Task(p2).nRowFocus);
            // Ctrl+C then Ctrl+V copies the focused row 0 and pastes it, giving two equal rows
            // before the last one.
            Key("OnKeyDown", Keys.C | Keys.Control);
            Key("OnKeyDown", Keys.V | Keys.Control);
            Assert.Equal(new[] { 43, 43, 32 }, Orders(p2));
            // Delete goes through OnKeyUp and removes one of the copies.
            Key("OnKeyUp", Keys.Delete);
            Assert.Equal(new[] { 43, 32 }, Orders(p2));

            // 拖动第 2 行到第 1 行之前
            var cv = Editor.Get<Control>(p2, "canvas");
            // A press at y 115, then a move and release at y 75, all at x 30, drag the second row
            // above the first, as the swapped codes show.
            foreach (var (m, y) in new[] { ("canvas_MouseDown", 115), ("canvas_MouseMove", 75), ("canvas_MouseUp", 75) })
                Editor.Call(p2, m, cv, new MouseEventArgs(MouseButtons.Left, 1, 30, y, 0));
            Assert.Equal(new[] { 32, 43 }, Orders(p2));
        }
        finally { main.Dispose(); }
    }

    [Fact]
    public void RenameDeleteAndImport()
    {
        var main = Editor.NewProject("P4");
        string dir = Path.Combine(Editor.Projects, "P4"), other = Path.Combine(Editor.Projects, "other.cx");
        try
        {
            // Program 1 gets one inserted row and is saved to other.cx, outside the project
            // folder, for the import below.
            var p = List(main)[0];
            p.InsertOrder(TC45ProgOrder.PROG_PAUSEALL);
            p.CommandSave(other);
            // Renaming changes the node, the program's Text and the .cx file name together.
            ProgDialog(main, "prog重命名ToolStripMenuItem_Click", "1", new[] { "7" });
            Assert.Equal(new[] { "7" }, Progs(main));
            Assert.Equal("7", p.Text);
            Assert.True(File.Exists(Path.Combine(dir, "7.cx")) && !File.Exists(Path.Combine(dir, "1.cx")));

            Tree(main).SelectedNode = Node(main, "7");
            // Yes to the one question removes the node, the list entry and the file.
            Editor.Dialogs(() => Editor.Click(main, "prog删除toolStripMenuItem_Click"), f => f.DialogResult = DialogResult.Yes, "确实要删除吗？");
            Assert.Empty(Progs(main));
            Assert.Empty(List(main));
            Assert.False(File.Exists(Path.Combine(dir, "7.cx")));

            Tree(main).SelectedNode = Node(main, "设备程序");
            // The import shows a file dialog and then a name dialog holding the file's base name.
            // asked keeps that name, and the first name dialog is answered OK with 9. Any later
            // name dialog is cancelled.
            string asked = null;
            Editor.Dialogs(() => Editor.Click(main, "导入FormToolStripMenuItem_Click"), f =>
            {
                if (f.GetType().Name == "DialogForm") Editor.PickFile(f, other);
                if (f is TC45ProgNewDialog d) { d.DialogResult = asked == null ? DialogResult.OK : DialogResult.Cancel; asked = asked ?? d.FileName; d.FileName = "9"; }
            });
            Assert.Equal("other", asked);
            Assert.Equal(new[] { "9" }, Progs(main));
            // The imported program becomes current with the two rows saved from program 1.
            Assert.Equal(new[] { 44, 32 }, Orders(Cur(main)));

            // 画面节点的删除菜单也删得掉程序
            Tree(main).SelectedNode = Node(main, "9");
            // The same question appears, and Yes removes the program from the tree and the list.
            Editor.Dialogs(() => Editor.Click(main, "删除ToolStripMenuItem_Click"), f => f.DialogResult = DialogResult.Yes, "确实要删除吗？");
            Assert.Empty(Progs(main));
            Assert.Empty(List(main));
        }
        finally { main.Dispose(); }
    }

    [Fact]
    public void CompileRules()
    {
        // Eight instructions go into the current task; SUBSTART and SUBEND come twice each, so the
        // start and end pairing checks have something to report.
        var p = Bare();
        var t = Task(p);
        foreach (int o in new[] { TC45ProgOrder.PROG_SUBCALL, TC45ProgOrder.PROG_mRegSet, TC45ProgOrder.PROG_TimerStart, TC45ProgOrder.PROG_Delay,
                                  TC45ProgOrder.PROG_SUBSTART, TC45ProgOrder.PROG_SUBSTART, TC45ProgOrder.PROG_SUBEND, TC45ProgOrder.PROG_SUBEND })
            p.InsertOrder(o);
        var r = t.rowList;
        r[0].data[0] = 4;          // 子程 4 不存在
        r[1].data[0] = 310;        // M310
        r[2].data[1] = 50;         // T50
        r[3].data[0] = 100000000;  // 延时超出 5 位整数 3 位小数
        // Rows 4 and 5 share label 3, so the duplicate is reported at the second one, 第6行, since
        // rows are counted from 1.
        r[4].biaohao = r[5].biaohao = 3;
        // The compiler returns every error in one string, each line prefixed with the task, so
        // each expected line is checked with Contains.
        string e = p.Command_ProgCompiler();
        foreach (string s in new[] { "第1行：[子程调用] 参数1：子程4不存在", "第2行：[M设定] 参数1：M寄存器号超出范围", "第3行：[定时器启动] 参数2：定时器号超出范围",
                                     "第4行：[延时] 参数1：超出范围", "第6行：标号3重复", "第6行：[子程开始]上一个子程还没有子程结束", "第8行：[子程结束]前面没有子程开始" })
            Assert.Contains("任务1 " + s, e);
        // The parse also writes M309 into row 1's first datum and returns true, replacing the
        // out-of-range M310.
        Assert.True(TC45ProgOrder.String_to_ProgDataInt32(r[1], 0, "M309"));   // M 寄存器引用不查范围
        // The remaining bad values are moved into range, and row 5's duplicate label is cleared.
        r[0].data[0] = 0; r[2].data[1] = 49; r[3].data[0] = -99999999; r[5].biaohao = 0;
        // Removing rows 5 and 6 leaves one SUBSTART at row 4 followed by one SUBEND, so the
        // program compiles.
        t.rowList.RemoveRange(5, 2);
        Assert.Equal("程序编译成功！", p.Command_ProgCompiler());
    }
}
