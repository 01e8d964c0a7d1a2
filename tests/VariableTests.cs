/*
 * Xunit tests that drive the editor's mainForm through its own private handlers, called by name
 * through Editor, and check the memory, device, alarm and key tables. The tests cover several
 * things: a new project's default rows and the tree nodes that show each table again; adding and
 * deleting rows from the right-click menu; checks that run when a table repaints; the double-click
 * picker dialogs; OPC property edits; deleting a table together with its file; and saving and
 * reopening a project. Tables are looked up in the static mainForm.DeviceFormList by their Text.
 * Every test disposes its form in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using iScadaBasic;
using iScadaEdit;
using SourceGrid;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

/// <summary>The memory, device, alarm and key tables (virtualForm) through mainForm's own handlers.</summary>
public class VariableTests
{
    // No project: the tables of the menus a new project clicks, and an empty key table.
    static mainForm WithTables()
    {
        // Three menu handlers are clicked in order, then the key table is opened; with no project,
        // the dialog that names the missing 按键设置.dev file is expected and answered with nothing.
        var main = Editor.Start();
        foreach (var h in new[] { "Virtual", "OPC", "New" }) Editor.Click(main, "ToolStripMenuItem" + h + "_Click");
        Editor.Dialogs(() => main.OpenDevForm("按键设置"), null, "没有找到\\按键设置.dev,将为你建立一个新的变量");
        return main;
    }

    /// <summary>
    /// Reads a field by name, which reaches private controls of mainForm and of the dialogs it
    /// opens.
    /// </summary>
    static T G<T>(object o, string field) => Editor.Get<T>(o, field);
    /// <summary>
    /// First throws when no open table has that Text, so a table that is missing fails the test at
    /// the lookup.
    /// </summary>
    static virtualForm Table(string text) => mainForm.DeviceFormList.First(f => f.Text == text);
    static Solution Tree(mainForm main) => G<Solution>(main, "m_solutionExplorer");
    /// <summary>
    /// Searches only the children of the tree's top-level nodes, the level where the table nodes
    /// sit.
    /// </summary>
    static TreeNode Node(mainForm main, string text) =>
        Tree(main).solutionwindow.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Text == text);
    /// <summary>
    /// A null cell reads as "", which is why expected rows end with empty strings: a memory row has
    /// seven columns and its last one is blank.
    /// </summary>
    static string[] Row(virtualForm t, int r) => Enumerable.Range(0, t.virGrid.ColumnsCount).Select(c => t.virGrid[r, c]?.DisplayText ?? "").ToArray();
    /// <summary>
    /// Single throws unless exactly one device carries the table's name; its first variable belongs
    /// to grid row 1, because row 0 is the header.
    /// </summary>
    static Variable Var(virtualForm t) => t.DeviceList.Single(d => d.DeviceName == t.Text).AllVarList[0];

    static void OnNode(mainForm main, string handler, string node, MouseButtons b = MouseButtons.Left)
    {
        // The point is offset 5 pixels into the node's bounds so the handler's hit test lands on
        // the node rather than on its edge.
        var r = Node(main, node).Bounds;   // a mouse press on the node
        Editor.Call(main, handler, Tree(main).solutionwindow, new MouseEventArgs(b, 1, r.X + 5, r.Y + 5, 0));
    }

    // Another tab clicked, then the table's: the table is the activated content.
    static void Activate(mainForm main, virtualForm t)
    {
        // The tree is activated first so that activating the table is a real change of the active
        // content.
        PlainTheme.Activate(Tree(main)); PlainTheme.Activate(t);
    }

    // Right-click in the table, then 添加 (0) or 删除 (1) from the menu it shows.
    static void RightClick(mainForm main, virtualForm t, int item, params string[] expected) => Editor.Dialogs(() =>
    {
        // Only the handler decides whether the menu is shown; the point (50,150) sits inside the
        // grid's body.
        Editor.Call(main, "virGrid_MouseDown", t.virGrid, new MouseEventArgs(MouseButtons.Right, 1, 50, 150, 0));
        var menu = G<ContextMenuStrip>(main, "contextMenuStripDeviceRight");
        // When the handler refuses and leaves the menu hidden, nothing is clicked; the test for a
        // table that is not active depends on this and expects a message instead.
        if (menu.Visible) { menu.Items[item].PerformClick(); menu.Close(); }
    }, null, expected);

    // A value typed into a cell as its editor commits it; the table repaints.
    static void Type(virtualForm t, int r, int c, object value, params string[] expected)
    {
        // Setting Value skips the cell editor, and Show lets the grid paint. Refresh and DoEvents
        // then run the paint-time checks, whose messages must match expected.
        t.Show(); t.virGrid[r, c].Value = value;
        Editor.Dialogs(() => { t.virGrid.Refresh(); Application.DoEvents(); }, null, expected);
    }

    static void DoubleClick(mainForm main, virtualForm t, int r, int c, Action<Form> answer)
    {
        // The handler reads the clicked cell from the grid's MouseDownPosition rather than from
        // the event, so that property is set by reflection and the event coordinates stay zero.
        typeof(Grid).GetProperty("MouseDownPosition").SetValue(t.virGrid, new Position(r, c));
        Editor.Dialogs(() => Editor.Call(main, "virGrid_MouseDoubleClick", t.virGrid, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)), answer);
    }

    [Fact]
    public void NewProjectMakesTheThreeTablesAndTheirNodesOpenThem()
    {
        var main = Editor.NewProject("Tables");
        try
        {
            // Take(3) compares only the first three forms, in the order the new project creates
            // them.
            Assert.Equal(new[] { "内存变量", "设备变量", "报警设置" }, mainForm.DeviceFormList.Select(f => f.Text).Take(3));
            Assert.All(mainForm.DeviceFormList.Take(3), t => Assert.NotNull(t.DockPanel));
            // Default first rows: a new memory variable is numbered _Var1, and the device table
            // starts with a sample register.
            Assert.Equal(new[] { "内存变量_Var1", "1", "500", "1", "1", "循环变化", "" }, Row(Table("内存变量"), 1));
            Assert.Equal(new[] { "启动速度", "2014", "整型", "只读", "启动速度的大小设置" }, Row(Table("设备变量"), 1));
            Assert.Equal(new[] { "报警设置1", "1", "", "", "" }, Row(Table("报警设置"), 1));
            foreach (var name in new[] { "内存变量", "报警设置" })
            {
                // The table is hidden first, so only the node's click and double-click can bring
                // it back and make it mainForm's DevForm.
                Table(name).Hide();
                OnNode(main, "solutionwindow_MouseClick", name);
                OnNode(main, "solutionwindow_MouseDoubleClick", name);
                Assert.False(Table(name).IsHidden, name);
                Assert.Same(Table(name), G<virtualForm>(main, "DevForm"));
            }
        }
        finally { main.Dispose(); }
    }

    [Fact]
    public void RightClickAddsRowsWithTheirDefaultsAndRemovesTheSelectedOne()
    {
        var main = WithTables();
        try
        {
            // Expected added rows: memory numbering continues to _Var2 after the default row,
            // alarms go to 2, the device row starts at _Var1 with address -1, and the key table
            // starts at F1.
            var added = new Dictionary<string, string[]>
            {
                ["内存变量"] = new[] { "内存变量_Var2", "1", "500", "1", "1", "循环变化", "" },
                ["设备变量"] = new[] { "设备变量_Var1", "-1", "整型", "只读", "" },
                ["报警设置"] = new[] { "报警设置2", "2", "", "", "" },
                ["按键设置"] = new[] { "F1", "", "", "", "" },
            };
            foreach (var kv in added)
            {
                var t = Table(kv.Key);
                // Because of the header row, the count before adding is the index the new row
                // takes.
                int rows = t.virGrid.RowsCount;
                Activate(main, t);
                RightClick(main, t, 0);
                Assert.Equal(kv.Value, Row(t, rows));
                // Focusing the new row makes 删除 remove it, so the count returns to its value
                // before the add.
                t.virGrid.Selection.FocusRow(rows);
                RightClick(main, t, 1);
                Assert.Equal(rows, t.virGrid.RowsCount);
            }
            // A table that is not the activated content asks to be chosen again.
            PlainTheme.Activate(Tree(main));
            // With the tree active, the key table's menu is not shown and a message is expected;
            // one row means only the header is left.
            RightClick(main, Table("按键设置"), 0, "控件焦点发生变化，请重新查看该设备或者在Tab标签页选择该设备!");
            Assert.Equal(1, Table("按键设置").virGrid.RowsCount);
        }
        finally { main.Dispose(); }
    }

    [Fact]
    public void RepaintChecksReplaceBadCellsAndKeepGoodOnes()
    {
        var main = WithTables();
        try
        {
            var mem = Table("内存变量"); var dev = Table("设备变量"); var alarm = Table("报警设置");
            const string six = "报警设备名称不大于6个字";
            var ok = new string[0];
            // table, column, typed, messages, cell afterwards
            var cases = new (virtualForm t, int c, object typed, string[] said, string after)[]
            {
                (mem, 0, "", new[] { "内存变量名称不能为空" }, "无效"),
                (mem, 0, "a+b", new[] { "内存变量名称不能够包含+、-、*、/、&、|、!、%" }, "无效"),
                (mem, 0, "123", new[] { "内存变量名称不能是纯数字" }, "无效"),
                (mem, 0, "a12", ok, "a12"),
                (mem, 1, "", new[] { "内存变量初值不能为空" }, "1"),
                (mem, 1, 7f, ok, "7"),
                (mem, 5, "xyz", new[] { "变化方式只有三种：循环变化、布尔变化、无变化" }, "循环变化"),
                (mem, 5, "布尔变化", ok, "布尔变化"),
                (dev, 0, "", new[] { "设备变量名称不能为空" }, "无效"),
                (dev, 0, "42", new[] { "设备变量名称不能是纯数字" }, "无效"),
                (dev, 0, "x~y", ok, "x~y"),
                (dev, 1, "", new[] { "Modebus地址不能为空" }, "-1"),
                (dev, 2, "long", new[] { "变化方式只有三种：整型、浮点型、布尔型" }, "整型"),
                (dev, 3, "rw", new[] { "变化方式只有三种：只读、只写、读写" }, "只读"),
                (dev, 3, "读写", ok, "读写"),
                (alarm, 0, "1234567", new[] { six, "报警设备名称不能为空" }, "无效"),
                (alarm, 3, "overheat", new[] { six }, ""),
            };
            // Each case types into row 1 and reads the cell back. A bad name becomes 无效, a bad
            // value or choice returns to its default, and a good value stays.
            foreach (var k in cases)
            {
                Type(k.t, 1, k.c, k.typed, k.said);
                Assert.Equal(k.after, k.t.virGrid[1, k.c].DisplayText);
            }
            // The grid checks write through to the Variable objects, so the accepted memory edits
            // and the 无效 alarm name appear there too.
            Assert.Equal(("a12", 7f, "布尔变化"), (Var(mem).Name, Var(mem).Minvalue, Var(mem).Varway));
            Assert.Equal(("x~y", "-1", "整型", "读写"), (Var(dev).Name, Var(dev).Addr, Var(dev).DataType, Var(dev).mbUse));
            Assert.Equal(("无效", "1"), (Var(alarm).Name, Var(alarm).Addr));
        }
        finally { main.Dispose(); }
    }

    [Fact]
    public void DoubleClickPicksAModbusRegisterAnAlarmConditionAndAKeyFunction()
    {
        var main = WithTables();
        try
        {
            var dev = Table("设备变量"); var alarm = Table("报警设置"); var key = Table("按键设置");
            Type(Table("内存变量"), 1, 6, "main");
            Activate(main, dev);
            // A row is added to the device table, and a double-click on its address cell (column
            // 1) opens the register list.
            RightClick(main, dev, 0);
            DoubleClick(main, dev, 2, 1, f =>
            {
                var list = G<ListView>(f, "listViewEditVar");
                // Picks the register whose third column reads 2016; confirming fills the whole
                // row, as the assertion that follows shows.
                list.Items.Cast<ListViewItem>().First(i => i.SubItems[2].Text == "2016").Selected = true;
                Editor.Call(f, "listViewEditVar_MouseDoubleClick", list, null);
                G<Button>(f, "button1").PerformClick();
            });
            Assert.Equal(new[] { "X轴最大速度", "2016", "整型", "只读", "" }, Row(dev, 2));
            // This row is made 读写 so that the key dialog below offers it.
            Type(dev, 2, 3, "读写");

            string[] tabs = null;
            DoubleClick(main, alarm, 1, 2, f =>
            {
                var pages = G<TabControl>(f, "tabControl1").TabPages.Cast<TabPage>().ToList();
                tabs = pages.Select(p => p.Text).ToArray();
                // The first tab's list is a table's variables; double-clicking an item puts its
                // name in the condition text, and ">100" is appended to it.
                var list = (ListView)pages[0].Controls[0];
                list.Items[0].Selected = true;
                Editor.Call(f, "listView_MouseDoubleClick", list, null);
                G<TextBox>(f, "textBox1").AppendText(">100");
                G<Button>(f, "button1").PerformClick();
            });
            Assert.Equal(new[] { "内存变量", "设备变量" }, tabs);
            Assert.Equal("内存变量_Var1>100", alarm.virGrid[1, 2].DisplayText);

            Activate(main, key);
            RightClick(main, key, 0);
            string[] offered = null;
            DoubleClick(main, key, 1, 1, f =>
            {
                var type = G<ComboBox>(f, "comboBox1");
                // Choosing the third action type and closing the drop-down fills comboBox2 with
                // the variables that type can target.
                type.SelectedIndex = 2;
                Editor.Call(f, "comboBox1_DropDownClosed", type, EventArgs.Empty);
                var target = G<ComboBox>(f, "comboBox2");
                offered = target.Items.Cast<string>().ToArray();
                target.SelectedItem = "X轴最大速度";
                Editor.Call(f, "comboBox2_DropDownClosed2", target, EventArgs.Empty);
                G<TextBox>(f, "textBox2").Text = "100";
                G<Button>(f, "button3").PerformClick();
            });
            Assert.Equal(new[] { "内存变量_Var1", "X轴最大速度" }, offered);   // not 只读 启动速度
            // The chosen action, target and value are stored in one cell as #-separated fields.
            Assert.Equal("#设置变量值#X轴最大速度#100#", key.virGrid[1, 1].DisplayText);
            // The event dialog shares the main form's list object, so it sees the same tables.
            Assert.Same(mainForm.DeviceFormList, EventSetupForm.EventDriverList);
        }
        finally { main.Dispose(); }
    }

    [Fact]
    public void DeviceNodeShowsItsOpcInfoAndEditsLandOnTheDevice()
    {
        var main = Editor.NewProject("Opc");
        try
        {
            OnNode(main, "solutionwindow_MouseClick", "设备变量");
            var grid = G<Property>(main, "m_propertyWindow").propertyGrid;
            // Clicking the device node puts an OPCInfo in the property grid, with an empty server
            // name and a refresh time of 1.
            var opc = Assert.IsType<OPCInfo>(grid.SelectedObject);
            Assert.Equal(("", 1), (opc.OpcServerName, opc.RefreshTime));
            GridItem root = grid.SelectedGridItem;
            while (root.Parent != null) root = root.Parent;
            void Edit(string label, object value, params string[] expected)
            {
                var item = root.GridItems.Cast<GridItem>().SelectMany(c => c.GridItems.Cast<GridItem>()).First(i => i.Label == label);
                object old = item.Value;
                // The value is set on the object directly and the changed event is raised by hand,
                // which is the path the main form's handler reacts to.
                item.PropertyDescriptor.SetValue(opc, value);
                Editor.Dialogs(() => Editor.Call(grid, "OnPropertyValueChanged", new PropertyValueChangedEventArgs(item, old)), null, expected);
            }
            var device = Table("设备变量").DeviceList.Single();
            Edit("OpcServerName", "OPC.Demo");
            Edit("RefreshTime", 5);
            // Both edits are copied onto the single device: the server name goes into DeviceAddr.
            Assert.Equal(("OPC.Demo", 5), (device.DeviceAddr, device.RefreshTime));
            // A refresh time of 0 is rejected with a message and reset to 1.
            Edit("RefreshTime", 0, " 刷新时间不能小于1s");
            Assert.Equal(1, device.RefreshTime);
        }
        finally { main.Dispose(); }
    }

    [Fact]
    public void ATableIsShownAndDeletedFromItsNodeMenuWithItsFile()
    {
        var main = Editor.NewProject("Delete");
        string dev = Path.Combine(Editor.Projects, "Delete", "内存变量.dev");
        try
        {
            var mem = Table("内存变量");
            mem.Hide();
            // The right-click sets the device-look menu as the node's ContextMenuStrip, and the
            // next two clicks use that menu.
            OnNode(main, "solutionwindow_MouseDown", "内存变量", MouseButtons.Right);
            Assert.Same(G<ContextMenuStrip>(main, "contextMenuStripdevicelook"), Node(main, "内存变量").ContextMenuStrip);
            Editor.Click(main, "ToolStripMenuItemDevlook_Click");
            Assert.False(mem.IsHidden);
            Assert.True(File.Exists(dev));
            // Deleting asks for confirmation; Yes removes the .dev file, the form and the node.
            Editor.Dialogs(() => Editor.Click(main, "ToolStripMenuItemDevDel_Click"), f => f.DialogResult = DialogResult.Yes, "确实要删除该设备吗？");
            Assert.False(File.Exists(dev));
            Assert.DoesNotContain(mem, mainForm.DeviceFormList);
            Assert.Equal(new[] { "设备变量" }, Node(main, "设备变量").Parent.Nodes.Cast<TreeNode>().Select(n => n.Text));
        }
        finally { main.Dispose(); }
    }

    [Fact]
    public void TablesSaveWithTheProjectAndComeBackOnOpen()
    {
        var main = Editor.NewProject("Saved");
        string dir = Path.Combine(Editor.Projects, "Saved"), zt = Path.Combine(dir, "Saved.ZT");
        try
        {
            Type(Table("内存变量"), 1, 0, "speed");
            Type(Table("设备变量"), 1, 3, "读写");
            Type(Table("报警设置"), 1, 3, "hot");
            // Saving opens ProjectConfig, which is answered OK; other dialogs are left unanswered.
            Editor.Dialogs(() => Editor.Click(main, "toolStripButtonSave_Click"), f => { if (f is ProjectConfig) f.DialogResult = DialogResult.OK; });
        }
        finally { main.Dispose(); }
        // After saving, each table's file under its Chinese name has the same text as its copy
        // under an English name.
        foreach (var (cn, en) in new[] { ("内存变量", "MemoryVariable1"), ("设备变量", "DeviceVariable1"), ("报警设置", "AlarmEquipment") })
            Assert.Equal(File.ReadAllText(Path.Combine(dir, cn + ".dev")), File.ReadAllText(Path.Combine(dir, en + ".dev")));

        // The project gets a key table: its node and its .dev file.
        File.WriteAllText(zt, File.ReadAllText(zt).Replace("<Node Text=\"工程配置\"", "<Node Text=\"按键设置\" Image=\"7\" SelectedImage=\"7\" /><Node Text=\"工程配置\""));
        // A key table is written in the same form the editor reads: a List<DeviceManage>
        // serialized as XML in gb2312.
        var keys = new DeviceManage { DeviceName = "按键设置" };
        keys.AllVarList.Add(new Variable { Device = "按键设置", Name = "F3", sType = "#控制事件#程序启动##", Description = "run" });
        using (var w = new StreamWriter(Path.Combine(dir, "按键设置.dev"), false, System.Text.Encoding.GetEncoding("gb2312")))
            new System.Xml.Serialization.XmlSerializer(typeof(List<DeviceManage>)).Serialize(w, new List<DeviceManage> { keys });

        var again = Editor.Start();
        try
        {
            // EventAllVarList is static, so it is cleared first and the check after opening sees
            // only what loading adds.
            DeviceManage.EventAllVarList.Clear();
            // The open dialog is answered by picking the project's .ZT file.
            Editor.Dialogs(() => Editor.Click(again, "toolStripButtonOpen_Click"), f => { if (f.GetType().Name == "DialogForm") Editor.PickFile(f, zt); });
            Assert.Equal(new[] { "speed", "1", "500", "1", "1", "循环变化", "" }, Row(Table("内存变量"), 1));
            Assert.Equal(new[] { "启动速度", "2014", "整型", "读写", "启动速度的大小设置" }, Row(Table("设备变量"), 1));
            Assert.Equal(new[] { "报警设置1", "1", "", "hot", "" }, Row(Table("报警设置"), 1));
            // Only the first three key columns are compared.
            Assert.Equal(new[] { "F3", "#控制事件#程序启动##", "run" }, Row(Table("按键设置"), 1).Take(3));
            Assert.Equal(new[] { "启动速度" }, DeviceManage.EventAllVarList.Select(v => v.Name));
            var mem = Table("内存变量");   // new rows number on from the saved count
            Activate(again, mem);
            RightClick(again, mem, 0);
            // The saved table had one variable, so the next row added is numbered _Var2.
            Assert.Equal("内存变量_Var2", mem.virGrid[2, 0].DisplayText);
        }
        finally { again.Dispose(); }
    }
}
