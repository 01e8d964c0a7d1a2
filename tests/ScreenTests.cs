/*
 * Drives the screen editor. Screens are added, opened, deleted and imported from the 画面编辑 node,
 * objects are drawn with each toolbox tool, and the property, action and event panes are edited as
 * a PropertyGrid does. The helpers feed mouse events to the canvas, the toolbox tree and the dock
 * tab strip. They read the current screen (frmedit) and its document. Edit sets a value through
 * the row's PropertyDescriptor and then raises OnPropertyValueChanged, so the main window's change
 * handlers run. Each fact makes its own project and disposes the editor in finally; facts that
 * change ProductType_Select statics set them back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using iScadaEdit;
using VisualGraph;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

/// <summary>Screens of a project, driven through mainForm's own handlers, panes and dialogs.</summary>
public class ScreenTests
{
    /// <summary>
    /// Every dialog gets OK, which confirms ProjectConfig and any message box the save shows.
    /// </summary>
    static void Save(mainForm m) => Editor.Dialogs(() => Editor.Click(m, "toolStripButtonSave_Click"), f => f.DialogResult = DialogResult.OK);

    /// <summary>
    /// frmedit is the screen the main window treats as current; Doc is that screen's drawing
    /// document.
    /// </summary>
    static FormEdit Screen(mainForm m) => Editor.Get<FormEdit>(m, "frmedit");
    static DrawDoc Doc(mainForm m) => Screen(m).drawArea.Document;
    static TreeView Tree(mainForm m) => Editor.Get<Solution>(m, "m_solutionExplorer").solutionwindow;
    /// <summary>
    /// editFormList is static, and Editor.Start clears it, so it holds only the open project's
    /// screens.
    /// </summary>
    static List<string> Screens => mainForm.editFormList.Select(f => f.Text).ToList();
    /// <summary>
    /// These are the children of the first top-level node, the screens in tree order.
    /// </summary>
    static List<string> Nodes(mainForm m) => Tree(m).Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToList();

    /// <summary>Selects a tree node, as a right-click on it does, and runs a menu handler; returns the messages.</summary>
    static void Menu(mainForm m, string node, string handler, Action<Form> answer = null, params string[] expected)
    {
        // The node is found by the editor's own lookup, so a node at any level can be named.
        // DoEvents afterwards lets work the handler queued run before the caller checks.
        Tree(m).SelectedNode = (TreeNode)Editor.Call(m, "FindNode_from_solutionExplorer", node);
        Editor.Dialogs(() => Editor.Click(m, handler), answer, expected);
        Application.DoEvents();
    }

    /// <summary>Clicks the screen's tab in its pane's tab strip.</summary>
    static void Tab(FormEdit screen)
    {
        // HitTest is private to the tab strip. Each x along y 8 is tried until the hit index
        // equals the screen's position among the pane's displayed contents; First throws if no
        // pixel hits.
        var strip = Editor.Get<Control>(screen.Pane, "m_tabStripControl");
        var hit = strip.GetType().GetMethod("HitTest", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(System.Drawing.Point) }, null);
        int x = Enumerable.Range(0, strip.Width).First(i => (int)hit.Invoke(strip, new object[] { new System.Drawing.Point(i, 8) }) == screen.Pane.DisplayingContents.IndexOf(screen)) + 3;
        // The click lands 3 pixels past that first x, as a down and up pair on the strip.
        Editor.Call(strip, "OnMouseDown", At(MouseButtons.Left, x, 8));
        Editor.Call(strip, "OnMouseUp", At(MouseButtons.Left, x, 8));
    }

    /// <summary>
    /// Only message boxes get Yes; any other dialog is left for Dialogs to close.
    /// </summary>
    static void Yes(Form f) { if (f.GetType().Name == "MessageBoxForm") f.DialogResult = DialogResult.Yes; }

    static MouseEventArgs At(MouseButtons b, int x, int y) => new MouseEventArgs(b, 1, x, y, 0);

    /// <summary>A left or right click on the active screen's canvas, as the mouse gives it.</summary>
    static void Click(mainForm m, int x, int y, MouseButtons b = MouseButtons.Left)
    {
        // Down, up and click are raised in that order, the sequence a real mouse click produces.
        var c = Screen(m).drawArea;
        Editor.Call(c, "OnMouseDown", At(b, x, y));
        Editor.Call(c, "OnMouseUp", At(b, x, y));
        Editor.Call(c, "OnMouseClick", At(b, x, y));
    }

    /// <summary>Picks a tool in the toolbox by clicking its node.</summary>
    static void Tool(mainForm m, string text)
    {
        // The toolbox pane is shown first and its tree expanded, so the tool's node has bounds to
        // click.
        Editor.Click(m, "DToolStripMenuItem_toolBox_Click");
        var tree = Editor.Get<ToolboxWindow>(m, "m_toolWindow").ToolTreeWindow;
        tree.ExpandAll();
        var node = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Text == text);
        // The tool is chosen by a mouse-down on its node, delivered to the main window's tree
        // handler.
        Editor.Call(m, "ToolTreeWindow_MouseDown", tree, At(MouseButtons.Left, node.Bounds.X + 5, node.Bounds.Y + 5));
    }

    /// <summary>Picks a tool and drags it out on the active screen (which has the focus), then clicks the result.</summary>
    static BaseDrawObject Draw(mainForm m, string tool, int x, int y)
    {
        Tool(m, tool);
        var c = Screen(m).drawArea;
        // The canvas is told it has focus before the drag, as it would have under a real mouse.
        Editor.Call(c, "OnGotFocus", EventArgs.Empty);
        Editor.Call(c, "OnMouseDown", At(MouseButtons.Left, x, y));
        // The drag moves twice, the second move reaching the release point, so the drawn object
        // spans 60 by 30 pixels from (x, y).
        Editor.Call(c, "OnMouseMove", At(MouseButtons.Left, x + 59, y + 30));
        Editor.Call(c, "OnMouseMove", At(MouseButtons.Left, x + 60, y + 30));
        Editor.Call(c, "OnMouseUp", At(MouseButtons.Left, x + 60, y + 30));
        // The click at (x+20, y+10) lies within that span and selects the new object, which the
        // property pane then shows.
        Click(m, x + 20, y + 10);
        // A newly drawn object is expected to be the last in the document's list.
        return Doc(m).DrawObjectList.Last();
    }

    static PropertyGrid PropertyPane(mainForm m) => Editor.Get<Property>(m, "m_propertyWindow").propertyGrid;
    static PropertyGrid ActionPane(mainForm m) => Editor.Get<iScadaEdit.Action>(m, "m_actionWindow").propertyGrid;
    static PropertyGrid EventPane(mainForm m) => Editor.Get<Event>(m, "m_eventWindow").GetEventProperty;

    /// <summary>
    /// A grid item is followed by all its descendants, depth first, parent before children.
    /// </summary>
    static IEnumerable<GridItem> Items(GridItem g) => new[] { g }.Concat(g.GridItems.Cast<GridItem>().SelectMany(Items));

    /// <summary>The rows mainForm put in an action or event pane.</summary>
    static List<string> Rows(PropertyGrid g)
    {
        // The PropertyGridEx's own Item collection is read, and the names are sorted, so facts
        // compare rows without regard to order.
        var items = ((PropertyGridEx.PropertyGridEx)g).Item;
        return Enumerable.Range(0, items.Count).Select(i => items[i].Name).OrderBy(n => n).ToList();
    }
    /// <summary>
    /// The search climbs from the selected item to the root, so Edit can find any row by its label.
    /// </summary>
    static IEnumerable<GridItem> Root(PropertyGrid g)
    {
        var i = g.SelectedGridItem;
        while (i.Parent != null) i = i.Parent;
        return Items(i);
    }

    /// <summary>
    /// Edits a row as the grid does: typed text, or the row's "..." editor when value is null, whose
    /// dialogs answer fills; the grid then stores the value and raises PropertyValueChanged.
    /// </summary>
    static void Edit(PropertyGrid g, string label, string value, Action<Form> answer = null, params string[] expected) => Editor.Dialogs(() =>
    {
        var item = Root(g).First(i => i.Label == label);
        object old = item.Value, v = value;
        var d = item.PropertyDescriptor;
        // With no value, the row's UITypeEditor runs with the item as context and no service
        // provider, and its dialog goes to answer. Typed text is converted by the descriptor's
        // converter unless the property is a string.
        if (value == null) v = ((UITypeEditor)d.GetEditor(typeof(UITypeEditor))).EditValue((ITypeDescriptorContext)item, null, old);
        else if (d.PropertyType != typeof(string)) v = d.Converter.ConvertFromString(value);
        // The value is set on the owner the ICustomTypeDescriptor names for that property, or on
        // the selected object itself.
        d.SetValue(g.SelectedObject is ICustomTypeDescriptor t ? t.GetPropertyOwner(d) : g.SelectedObject, v);
        // The old value goes with the event, as the grid passes it after a user edit.
        Editor.Call(g, "OnPropertyValueChanged", new PropertyValueChangedEventArgs(item, old));
    }, answer, expected);

    [Fact]
    public void NewScreensTakeTheFirstFreeNumberAndOnlyOneStartupScreen()
    {
        var m = Editor.NewProject("Add");
        try
        {
            // Two new screens after Form1 take 2 and 3.
            Menu(m, "画面编辑", "newToolStripMenuItem_Click");
            Menu(m, "画面编辑", "newToolStripMenuItem_Click");
            Assert.Equal(new[] { "Form1", "Form2", "Form3" }, Screens);
            // The start-up screen goes to the front of both the list and the tree.
            Menu(m, "画面编辑", "新建开机画面ToolStripMenuItem_Click");
            Assert.Equal("开机画面", Screens[0]);
            Assert.Equal("开机画面", Nodes(m)[0]);
            // A second start-up screen is refused with this message, and the count stays at four.
            Menu(m, "画面编辑", "新建开机画面ToolStripMenuItem_Click", null, "只允许建立1个开机画面");
            Assert.Equal(4, Screens.Count);

            ProductType_Select.ProductType = "M3C";     // an M-series editor stops at SetFormNum
            // SetFormNum is kept and restored in finally together with the product type, since
            // both are statics the other facts see. With four screens present and SetFormNum at 4,
            // the next screen is refused.
            int keep = ProductType_Select.SetFormNum;
            ProductType_Select.SetFormNum = 4;
            try { Menu(m, "画面编辑", "newToolStripMenuItem_Click", null, "只允许建立3个Form界面"); }
            finally { ProductType_Select.SetFormNum = keep; ProductType_Select.ProductType = "ConfigereCNC"; }
            Assert.Equal(new[] { "开机画面", "Form1", "Form2", "Form3" }, Nodes(m));
        }
        finally { m.Dispose(); }
    }

    [Fact]
    public void AScreenOpensFromTheTreeAndIsDeletedWithItsFileButOneStays()
    {
        var m = Editor.NewProject("Del");
        try
        {
            Menu(m, "画面编辑", "newToolStripMenuItem_Click");
            // Saving writes Form2 to disk so that its deletion can be checked on the file.
            Save(m);
            string form2 = Path.Combine(Editor.Projects, "Del", "Form2");
            Assert.True(File.Exists(form2));
            Menu(m, "Form1", "查看ToolStripMenuItem_Click");
            Assert.Equal("Form1", Screen(m).Text);

            // No keeps the screen.
            Menu(m, "Form2", "删除ToolStripMenuItem_Click", f => f.DialogResult = DialogResult.No, "确实要删除吗？");
            Assert.Contains("Form2", Screens);
            Menu(m, "Form2", "删除ToolStripMenuItem_Click", Yes, "确实要删除吗？");
            Assert.Equal(new[] { "Form1" }, Screens);
            Assert.Equal(new[] { "Form1" }, Nodes(m));
            Assert.False(File.Exists(form2));
            // Deleting the only screen shows the refusal alone, with no confirmation, and the
            // screen stays.
            Menu(m, "Form1", "删除ToolStripMenuItem_Click", Yes, "工程至少需要保存一个Form界面");
            Assert.Equal(new[] { "Form1" }, Screens);

            // Form2 to Form10 are added. Form1 is deleted and then made again: it takes the free
            // number 1 but is listed after Form10.
            for (int i = 2; i <= 10; i++) Menu(m, "画面编辑", "newToolStripMenuItem_Click");
            Menu(m, "Form1", "删除ToolStripMenuItem_Click", Yes, "确实要删除吗？");
            Menu(m, "画面编辑", "newToolStripMenuItem_Click");          // Form1 again, now listed after Form10
            // Viewing Form10 and then Form1 checks that the lookup by name still reaches Form1 at
            // its new place in the list.
            Menu(m, "Form10", "查看ToolStripMenuItem_Click");
            Menu(m, "Form1", "查看ToolStripMenuItem_Click");
            Assert.Equal("Form1", Screen(m).Text);
            Menu(m, "Form1", "删除ToolStripMenuItem_Click", Yes, "确实要删除吗？");
            // The final delete leaves Form2 to Form10.
            Assert.Equal(Enumerable.Range(2, 9).Select(i => "Form" + i), Screens);
        }
        finally { m.Dispose(); }
    }

    [Fact]
    public void AScreenFileOfAnotherProjectIsImportedUnderTheNextFreeName()
    {
        var a = Editor.NewProject("ImpA");
        // ImpA gets a rectangle and a text on Form1 and a clock on its start-up screen. It is
        // saved, and its editor is disposed before ImpB is made.
        Draw(a, "矩形", 40, 40);
        Draw(a, "文本", 150, 40);
        Menu(a, "画面编辑", "新建开机画面ToolStripMenuItem_Click");
        Draw(a, "时钟", 40, 40);
        Save(a);
        a.Dispose();

        var m = Editor.NewProject("ImpB");
        try
        {
            string file = Path.Combine(Editor.Projects, "ImpA", "Form1");
            // The file dialog is answered by typing the path; any other dialog is closed.
            Menu(m, "画面编辑", "导入FormToolStripMenuItem_Click", f => Editor.PickFile(f, file));
            Assert.Equal(new[] { "Form1", "Form2" }, Screens);
            Assert.Equal(new[] { "Form1", "Form2" }, Nodes(m));
            Assert.Equal("Form2", Screen(m).Text);
            // ImpA's Form1 arrives as Form2 and becomes current, with its two objects in drawing
            // order; 3 and 5 are the kinds the toolbox fact's table gives the rectangle and the
            // text.
            Assert.Equal(new[] { 3, 5 }, Doc(m).DrawObjectList.Select(o => o.GraphType));

            ProductType_Select.ProductType = "M3C";      // an M-series editor also imports a start-up screen
            Menu(m, "画面编辑", "导入FormToolStripMenuItem_Click", f => Editor.PickFile(f, Path.Combine(Editor.Projects, "ImpA", "开机画面")));
            // The imported start-up screen goes first and holds only the clock.
            Assert.Equal(new[] { "开机画面", "Form1", "Form2" }, Screens);
            Assert.Equal(new[] { "开机画面", "Form1", "Form2" }, Nodes(m));
            Assert.Equal(new[] { 17 }, Doc(m).DrawObjectList.Select(o => o.GraphType));
        }
        finally { ProductType_Select.ProductType = "ConfigereCNC"; m.Dispose(); }
    }

    [Fact]
    public void EveryToolOfTheToolboxDrawsItsKindAndARightClickCancelsATool()
    {
        var m = Editor.NewProject("Draw");
        try
        {
            var kinds = new Dictionary<string, int>
            {
                ["线段"] = 1, ["圆形"] = 4, ["图片"] = 7, ["矩形"] = 3, ["文本"] = 5, ["按钮"] = 6, ["数据编辑"] = 12,
                ["变色按钮"] = 15, ["状态文本"] = 16, ["时钟"] = 17, ["输入输出"] = 14, ["程序信息"] = 13,
                ["曲线"] = 9, ["报警"] = 10, ["刻度条"] = 11, ["仪表"] = 8,
            };
            int i = 0;
            foreach (var k in kinds)
            {
                // Sixteen tools are laid out in two columns of eight: i / 8 picks the column, 390
                // pixels apart, and i % 8 the row, 55 apart. For example, i = 9 draws at (400,
                // 65), and i then becomes 10.
                var o = Draw(m, k.Key, 10 + i / 8 * 390, 10 + i++ % 8 * 55);
                Assert.Equal(k.Value, o.GraphType);
                // Each object drawn is selected in the property pane.
                Assert.Same(o, PropertyPane(m).SelectedObject);
            }
            Assert.Equal(kinds.Count, Doc(m).DrawObjectList.Count);
            Edit(PropertyPane(m), "表盘的最大值", "0", null, "最大刻度 不等于 最小刻度");   // the meter, drawn last, checks its range

            Tool(m, "矩形");
            // With a tool picked the screen is drawing; a right click cancels it, and the
            // following left click adds nothing.
            Assert.True(Screen(m).IsDrawing());
            Click(m, 500, 300, MouseButtons.Right);
            Assert.False(Screen(m).IsDrawing());
            Click(m, 500, 300);
            Assert.Equal(kinds.Count, Doc(m).DrawObjectList.Count);
        }
        finally { m.Dispose(); }
    }

    [Fact]
    public void PictureAndButtonShowAnImageOfTheProjectFolderAlsoAfterOpening()
    {
        var m = Editor.NewProject("Img");
        string dir = Path.Combine(Editor.Projects, "Img");
        using (var png = new System.Drawing.Bitmap(8, 8))
        {
            // An 8 by 8 red PNG is written into the project folder.
            using (var g = System.Drawing.Graphics.FromImage(png)) g.Clear(System.Drawing.Color.Red);
            png.Save(Path.Combine(dir, "red.png"), System.Drawing.Imaging.ImageFormat.Png);
        }
        int red = System.Drawing.Color.Red.ToArgb();
        try
        {
            var pic = (DrawPic)Draw(m, "图片", 30, 30);
            // The picture is given a path in another folder, yet it shows red, so its file is
            // found by name in the project folder.
            Edit(PropertyPane(m), "图片", "/elsewhere/red.png");
            var button = (DrawButton)Draw(m, "按钮", 200, 30);
            button.mImage = "red.png";   // not in the pane: a button's image comes from its screen file
            // Pixel (5, 5) of each image is compared with red's ARGB value.
            Assert.Equal(red, pic.TheImage.GetPixel(5, 5).ToArgb());
            Assert.Equal(red, button.TheImage.GetPixel(5, 5).ToArgb());
            Save(m);
        }
        finally { m.Dispose(); }

        m = Editor.Start();
        try
        {
            Editor.Open(m, Path.Combine(dir, "Img.ZT"));
            // After reopening in a fresh editor, both objects on the first screen still show the
            // red image.
            var objs = mainForm.editFormList[0].drawArea.Document.DrawObjectList;
            Assert.Equal(red, ((DrawPic)objs[0]).TheImage.GetPixel(5, 5).ToArgb());
            Assert.Equal(red, ((DrawButton)objs[1]).TheImage.GetPixel(5, 5).ToArgb());
        }
        finally { m.Dispose(); }
    }

    [Fact]
    public void ClickingAScreensTabMakesItTheCurrentScreen()
    {
        var m = Editor.NewProject("Tabs");
        try
        {
            Menu(m, "画面编辑", "newToolStripMenuItem_Click");
            var form1 = mainForm.editFormList[0];
            // The new Form2 is current; clicking Form1's tab makes Form1 current, and the next
            // object drawn lands in Form1 only.
            Assert.Equal("Form2", Screen(m).Text);
            Tab(form1);
            Assert.Same(form1, Screen(m));
            var o = Draw(m, "圆形", 30, 30);
            Assert.Contains(o, form1.drawArea.Document.DrawObjectList);
            Assert.Empty(mainForm.editFormList[1].drawArea.Document.DrawObjectList);
        }
        finally { m.Dispose(); }
    }

    [Fact]
    public void ThePropertyPaneShowsTheClickedObjectOrTheScreenAndAppliesEdits()
    {
        var m = Editor.NewProject("Prop");
        try
        {
            var o = (BaseDrawQuardShape)Draw(m, "矩形", 40, 40);
            Assert.Same(o, PropertyPane(m).SelectedObject);
            // X is typed as text and converted by the row's converter before it is set.
            Edit(PropertyPane(m), "X", "120");
            Assert.Equal(120, o.X);
            var line = (DrawLine)Draw(m, "线段", 40, 200);
            Edit(PropertyPane(m), "线宽", "3");
            // Setting 线宽 changes both LineWidth and the line style's Width.
            Assert.Equal((3, 3), (line.LineWidth, line.LineStyle.Width));
            // A click on empty canvas selects the document itself, and the action pane then offers
            // no rows.
            Click(m, 600, 400);
            Assert.Same(Doc(m), PropertyPane(m).SelectedObject);
            Assert.Empty(Rows(ActionPane(m)));
        }
        finally { m.Dispose(); }
    }

    [Fact]
    public void TheActionPaneOffersEachTypesRowsAndItsEditorsLandOnTheObject()
    {
        var m = Editor.NewProject("Act");
        try
        {
            // These are the action rows each kind should offer; both sides are sorted, so the
            // order here does not matter.
            var rows = new Dictionary<string, string[]>
            {
                ["矩形"] = new[] { "显隐" }, ["文本"] = new[] { "显隐", "文本" }, ["状态文本"] = new[] { "显隐", "文本" },
                ["变色按钮"] = new[] { "显隐", "变色关联变量" }, ["数据编辑"] = new[] { "设置数据变量" }, ["时钟"] = new[] { "显隐" },
            };
            int x = 0;
            foreach (var r in rows)
            {
                // Each object is placed 70 pixels right of the one before, starting at x 70.
                Draw(m, r.Key, x += 70, 300);
                Assert.Equal(r.Value.OrderBy(s => s), Rows(ActionPane(m)));
            }

            var rect = Draw(m, "矩形", 20, 20);
            // The row's editor opens VarForm, whose expression comes back with OK and is stored in
            // ShowHidden, marking the object as having an action.
            Edit(ActionPane(m), "显隐", null, f => { if (f is VarForm v) { v.VarExpress = "内存变量_Var1"; v.DialogResult = DialogResult.OK; } });
            Assert.Equal("内存变量_Var1", rect.ShowHidden);
            Assert.True(rect.bHaveAction);
            Edit(ActionPane(m), "显隐", null, f => { if (f is VarForm v) { v.VarExpress = "x"; v.DialogResult = DialogResult.Cancel; } });
            Assert.Equal("内存变量_Var1", rect.ShowHidden);        // cancelled: unchanged
            // Blank text clears the action: ShowHidden becomes empty and bHaveAction false.
            Edit(ActionPane(m), "显隐", "  ");
            Assert.Equal("", rect.ShowHidden);
            Assert.False(rect.bHaveAction);

            var st = Draw(m, "状态文本", 20, 120);
            Edit(ActionPane(m), "文本", null, f =>
            {
                if (!(f is StateTextForm s)) return;
                // The state-text editor's string is stored in MonitorValues exactly as given.
                s.VarExpress = "#内存变量_Var1#0#停止#1#运行#";
                s.DialogResult = DialogResult.OK;
            });
            Assert.Equal("#内存变量_Var1#0#停止#1#运行#", st.MonitorValues);
            Assert.True(st.bHaveAction);

            var edit = Draw(m, "数据编辑", 20, 220);
            // The data-edit object's variable is stored in eventContent2.
            Edit(ActionPane(m), "设置数据变量", null, f => { if (f is LineEditForm l) { l.LineEditVar = "内存变量_Var1"; l.DialogResult = DialogResult.OK; } });
            Assert.Equal("内存变量_Var1", edit.eventContent2);
            Assert.True(edit.bHaveAction);
        }
        finally { m.Dispose(); }
    }

    [Fact]
    public void AButtonsClickEventIsSetInTheEventPaneAndABadEventStringIsRefused()
    {
        var m = Editor.NewProject("Evt");
        try
        {
            Draw(m, "矩形", 20, 20);
            // A rectangle offers no event rows, while a button offers three.
            Assert.Empty(Rows(EventPane(m)));
            var b = (DrawButton)Draw(m, "按钮", 20, 100);
            Assert.Equal(new[] { "鼠标单击", "权限", "有效时长(min)" }.OrderBy(s => s), Rows(EventPane(m)));

            Edit(EventPane(m), "鼠标单击", null, f =>
            {
                if (!(f is EventSetupForm e)) return;
                e.sComboBoxContent = "跳转界面";
                e.sComboBoxContent2 = "Form1";
                e.DialogResult = DialogResult.OK;
            });
            // The two choices are stored between '#' marks as shown.
            Assert.Equal("#跳转界面#Form1##", b.eventContent1);
            Edit(EventPane(m), "鼠标单击", null, f =>
            {
                if (!(f is EventSetupForm e)) return;
                var targets = Editor.Get<ComboBox>(e, "comboBox2");
                targets.SelectedIndex = 1;                              // 文件管理, the second fixed screen
                // OnDropDownClosed is raised after the index changes, as closing the list does;
                // the stored string shows the second fixed target chosen.
                Editor.Call(targets, "OnDropDownClosed", EventArgs.Empty);
                e.DialogResult = DialogResult.OK;
            });
            Assert.Equal("#跳转界面#文件管理##", b.eventContent1);

            Edit(EventPane(m), "鼠标单击", "跳转界面");                  // typed without the '#'s
            // A typed value is stored as typed; opening the editor on it then shows the format
            // error, and the value stays.
            Assert.Equal("跳转界面", b.eventContent1);
            Edit(EventPane(m), "鼠标单击", null, null, "事件字符串格式错误!");
            Assert.Equal("跳转界面", b.eventContent1);

            Edit(EventPane(m), "有效时长(min)", "30");
            // The typed minutes are stored in PermissionTimes as 30.
            Assert.Equal(30, b.PermissionTimes);
        }
        finally { m.Dispose(); }
    }

    [Fact]
    public void EditCommandsOfTheToolbarAndTheCanvasMenuActOnTheSelection()
    {
        var m = Editor.NewProject("Cmd");
        try
        {
            // idle runs SetStateOfControls so the button and menu states match the current
            // selection before each check.
            System.Action idle = () => Editor.Call(m, "SetStateOfControls");
            var t = new Func<string, ToolStripButton>(n => Editor.Get<ToolStripButton>(m, "toolStripButton_" + n));
            var a = (BaseDrawQuardShape)Draw(m, "矩形", 20, 20);
            var b = (BaseDrawQuardShape)Draw(m, "圆形", 200, 100);
            idle();
            // With one object selected, copy, select-all and the canvas menu are enabled, while
            // align stays off until more than one object is selected.
            Assert.True(t("Copy").Enabled && t("SelectAll").Enabled && Editor.Get<ContextMenuStrip>(m, "contextMenuStrip1").Enabled);
            Assert.False(t("AlignLeft").Enabled);
            // b, drawn last and still selected, moves to the front of the list when sent backward
            // and to the end when brought forward.
            Editor.Click(m, "toolStripButton_SendBackward_Click");
            Assert.Same(b, Doc(m).DrawObjectList[0]);
            Editor.Click(m, "toolStripButton_BringForward_Click");
            Assert.Same(b, Doc(m).DrawObjectList.Last());
            Editor.Click(m, "toolStripButton_SelectAll_Click");
            idle();
            Assert.True(t("AlignLeft").Enabled);

            Editor.Click(m, "toolStripButton_AlignLeft_Click");
            // Aligning left gives b the same X as a, and aligning top the same Y.
            Assert.Equal(a.X, b.X);
            Editor.Click(m, "toolStripButton_AlignTop_Click");
            Assert.Equal(a.Y, b.Y);
            Editor.Click(m, "LockToolStripMenuItem_Click");
            // Lock and unlock act on the selection, here both objects, and are checked on b.
            Assert.True(b.Lock);
            Editor.Click(m, "UnLockToolStripMenuItem_Click");
            Assert.False(b.Lock);

            Editor.Click(m, "toolStripButton_Copy_Click");
            Editor.Click(m, "pasteToolStripMenuItem_Click");
            // Copying the two selected objects and pasting them gives four on the screen.
            Assert.Equal(4, Doc(m).DrawObjectList.Count);
            Menu(m, "画面编辑", "newToolStripMenuItem_Click");
            idle();
            // The copy outlives the screen change, so the new screen can paste the two objects.
            Assert.True(t("Paste").Enabled);                   // paste into another screen
            Editor.Click(m, "toolStripButton_Paste_Click");
            Assert.Equal(2, Doc(m).DrawObjectList.Count);

            // Back on Form1, select-all and delete empty the document, after which the canvas menu
            // is disabled.
            Tab(mainForm.editFormList[0]);
            Editor.Click(m, "toolStripButton_SelectAll_Click");
            idle();
            Editor.Click(m, "toolStripButton_Delete_Click");
            Assert.Empty(Doc(m).DrawObjectList);
            idle();
            Assert.False(Editor.Get<ContextMenuStrip>(m, "contextMenuStrip1").Enabled);
        }
        finally { m.Dispose(); }
    }
}
