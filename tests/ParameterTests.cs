/*
 * Drives the device-parameter window and the project-configuration dialog through the main
 * window's handlers. A new project writes a 设备参数 file, and opening its tree node docks the window.
 * Values edited in the grid and the model chosen in ProjectConfig are written on save and come
 * back when the .ZT file is reopened. DoubleClick, Cell and Config are the helpers the two facts
 * share. Each fact starts its own editor and disposes it in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using iScadaEdit;
using Xunit;

/// <summary>设备参数 (TC45para) and 工程配置 (ProjectConfig), driven through mainForm's own handlers.</summary>
public class ParameterTests
{
    /// <summary>Double-clicks a node of the project tree.</summary>
    static void DoubleClick(mainForm main, string text, Action<Form> answer = null)
    {
        // Expanding the tree gives every child node real Bounds; only second-level nodes are
        // searched, so text must name a child of a top-level node, and First throws when none
        // matches.
        var tree = Editor.Get<Solution>(main, "m_solutionExplorer").solutionwindow;
        tree.ExpandAll();
        var tn = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Text == text);
        // The double-click lands two pixels inside the node's bounds so the point falls on that
        // node; any dialog it opens goes to answer or is closed by Dialogs.
        Editor.Dialogs(() => Editor.Call(main, "solutionwindow_MouseDoubleClick", tree, new MouseEventArgs(MouseButtons.Left, 2, tn.Bounds.X + 2, tn.Bounds.Y + 2, 0)), answer);
    }

    /// <summary>
    /// Grid rows are read as name and value: column 0 holds the parameter name, column 1 its
    /// editable value.
    /// </summary>
    static DataGridViewCell Cell(TC45para p, string name) =>
        Editor.Get<DataGridView>(p, "grid").Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == name).Cells[1];

    /// <summary>
    /// The returned answer only touches ProjectConfig, where it selects the model and presses the
    /// named button; other dialogs are left for Dialogs to close.
    /// </summary>
    static Action<Form> Config(string type, string button) => f =>
    {
        if (!(f is ProjectConfig)) return;
        Editor.Get<ComboBox>(f, "comboBoxType").SelectedItem = type;
        Editor.Get<Button>(f, button).PerformClick();
    };

    [Fact]
    public void NewProjectSavesParametersAndTheNodeOpensTheirWindow()
    {
        var main = Editor.Start();
        try
        {
            Editor.NewProject("P1", main);
            string dir = Path.Combine(Editor.Projects, "P1");
            var para = Editor.Get<TC45para>(main, "m_TC45ParaWindow");
            Assert.Equal("设备参数", para.Text);
            Assert.True(File.Exists(Path.Combine(dir, "设备参数")));
            // Before the node is opened the parameter window belongs to no dock panel; afterwards
            // it sits in the main one.
            Assert.Null(para.DockPanel);
            DoubleClick(main, "设备参数");
            Assert.Same(Editor.Get<object>(main, "dockPanel1"), para.DockPanel);
            Assert.False(para.IsHidden);
        }
        finally { main.Dispose(); }
    }

    [Fact]
    public void ModelAndEditedParametersAreSavedAndComeBackOnOpen()
    {
        var main = Editor.Start();
        try
        {
            // Both statics are set before the project is made; the asserts after it expect TC5510C
            // kept and one axis.
            VisualGraph.ProductType_Select.ProductType = "M3C";
            mainForm.xmlProductType = "TC5510C";
            Editor.NewProject("P2", main);
            string dir = Path.Combine(Editor.Projects, "P2");
            Assert.Equal("TC5510C", mainForm.xmlProductType);
            Assert.Equal(1, VisualGraph.SysPara.n_AXIS);
            DoubleClick(main, "设备参数");
            var para = Editor.Get<TC45para>(main, "m_TC45ParaWindow");
            Cell(para, "Coor_Xzero").Value = 321;
            Cell(para, "XmaxSpeed").Value = 1500;
            // Choosing TC5540C and OK in the configuration raises the axis count to 4 at once,
            // before any save.
            DoubleClick(main, "工程配置", Config("TC5540C", "buttonOK"));
            Assert.Equal("TC5540C", mainForm.xmlProductType);
            Assert.Equal(4, VisualGraph.SysPara.n_AXIS);
            // Saving shows ProjectConfig again, so the same model is confirmed there.
            Editor.Dialogs(() => Editor.Click(main, "toolStripButtonSave_Click"), Config("TC5540C", "buttonOK"));

            // The model is reset so the next assert can only pass if opening reads TC5540C back
            // from the project file.
            mainForm.xmlProductType = "TC5510C";
            Editor.Open(main, Path.Combine(dir, "P2.ZT"), "确定要打开新的工程吗？");
            Assert.Equal("TC5540C", mainForm.xmlProductType);
            Assert.Contains("M3C4010", main.Text);
            var back = Editor.Get<StructTC45>(Editor.Get<TC45para>(main, "m_TC45ParaWindow"), "para");
            Assert.Equal(321, back.Coor_Xzero);
            Assert.Equal(1500, back.XmaxSpeed);

            // 打开 → 是 → 取消 closes the parameter window; 保存 still writes the parameters
            Editor.Dialogs(() => Editor.Click(main, "toolStripButtonOpen_Click"), f =>
            {
                // Yes answers the close question; the file dialog that follows is cancelled with
                // its Cancel button, so no project is opened.
                if (f.GetType().Name == "MessageBoxForm") f.DialogResult = DialogResult.Yes;
                else f.Controls.OfType<Button>().First(b => b.Text == "Cancel").PerformClick();
            }, "确定要打开新的工程吗？");
            string file = Path.Combine(dir, "设备参数");
            // The file is deleted so only the next save can recreate it; the edited Coor_Xzero
            // value is then expected as the int in the file's first four bytes.
            File.Delete(file);
            Editor.Dialogs(() => Editor.Click(main, "toolStripButtonSave_Click"), Config("TC5540C", "buttonOK"));
            Assert.Equal(321, BitConverter.ToInt32(File.ReadAllBytes(file), 0));
        }
        finally { main.Dispose(); }
    }
}
