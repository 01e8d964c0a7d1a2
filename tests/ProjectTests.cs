/*
 * Covers the project life cycle through the main window's handlers. It checks a new project's
 * files and tree, the answers to 新建 over an existing project, and a save and reopen with a chosen
 * model and an added screen. It also covers closing or exiting with and without saving. Save and
 * Renew answer the ProjectConfig and message-box dialogs these handlers raise. Node only looks at
 * the tree's top level, where the category nodes sit.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using iScadaEdit;
using VisualGraph;
using Xunit;

public class ProjectTests
{
    static TreeNode Node(mainForm main, string text) =>
        Editor.Get<Solution>(main, "m_solutionExplorer").solutionwindow.Nodes.Cast<TreeNode>().First(n => n.Text == text);

    static string[] Children(mainForm main, string text) => Node(main, text).Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();

    /// <summary>
    /// The model is picked in ProjectConfig and OK or Cancel pressed;
    /// SavedProjectOpensAsItWasAndCancelSavesNothing expects Cancel to write nothing.
    /// </summary>
    static void Save(mainForm main, string model, bool ok) =>
        Editor.Dialogs(() => Editor.Click(main, "toolStripButtonSave_Click"), f =>
        {
            if (!(f is ProjectConfig)) return;
            Editor.Get<ComboBox>(f, "comboBoxType").SelectedItem = model;
            Editor.Get<Button>(f, ok ? "buttonOK" : "buttonCancel").PerformClick();
        });

    /// <summary>新建 of Demo again: 是 to closing the open project, the given answer to overwriting its folder.</summary>
    static void Renew(mainForm main, DialogResult overwrite, params string[] expected) =>
        Editor.Dialogs(() => Editor.Click(main, "toolStripButtonNew_Click"), f =>
        {
            if (f is FormNewProject)
            {
                Editor.Get<TextBox>(f, "textBox1").Text = Editor.Projects;
                Editor.Get<TextBox>(f, "textBox2").Text = "Demo";
                f.DialogResult = DialogResult.OK;
            }
            else f.DialogResult = Editor.Get<string>(f, "msgbox_text").Contains("覆盖") ? overwrite : DialogResult.Yes;
        }, expected);

    [Fact]
    public void NewProjectMakesItsFolderTreeAndFirstSave()
    {
        var main = Editor.NewProject("Demo");
        try
        {
            string dir = Path.Combine(Editor.Projects, "Demo");
            // These are the files the new project must write; the file name is the assert's
            // message when one is missing.
            foreach (var file in new[] { "Demo.ZT", "Form1", "1.cx", "设备参数", "内存变量.dev", "设备变量.dev", "报警设置.dev", "MemoryVariable1.dev" })
                Assert.True(File.Exists(Path.Combine(dir, file)), file);
            Assert.Equal(new[] { "Form1" }, Children(main, "画面编辑"));
            Assert.Equal(new[] { "1" }, Children(main, "设备程序"));
            Assert.Equal(new[] { "内存变量", "设备变量" }, Children(main, "数据变量"));
            Assert.Equal(new[] { "报警设置", "工程配置", "设备参数" }, Children(main, "系统配置"));
            // The title joins the product name, "---" and the project path, the last part written
            // with a backslash.
            Assert.Equal(SysPara.ProductName + "---" + Editor.Projects + "\\Demo", main.Text);
            Editor.Click(main, "ToolStripMenuItemVirtual_Click");      // a second table of each kind takes the next number
            Editor.Click(main, "ToolStripMenuItemOPC_Click");
            Assert.Equal(new[] { "内存变量", "设备变量", "内存变量2", "设备变量2" }, Children(main, "数据变量"));

            // No to the exists question must stop before FormNewProject; asked records whether
            // that dialog appeared at all.
            bool asked = false;
            Editor.Dialogs(() => Editor.Click(main, "toolStripButtonNew_Click"), f =>
            {
                asked |= f is FormNewProject;
                if (!(f is FormNewProject)) f.DialogResult = DialogResult.No;
            }, "工程已经存在，确实要新建吗？");
            Assert.False(asked);
            Assert.Equal(new[] { "Form1" }, Children(main, "画面编辑"));

            // keep.txt is a file the editor never made. It survives a No to overwriting and is
            // gone after Yes, which shows Yes clears the folder.
            string keep = Path.Combine(dir, "keep.txt");
            File.WriteAllText(keep, "");
            Renew(main, DialogResult.No, "工程已经存在，确实要新建吗？", "工程已经存在，确实要覆盖吗？");
            Assert.True(File.Exists(keep));
            // This time no question about the open project comes first; only the overwrite
            // question is expected.
            Renew(main, DialogResult.Yes, "工程已经存在，确实要覆盖吗？");
            Assert.False(File.Exists(keep));
            // After the overwrite, the new project again has only Form1.
            Assert.Equal(new[] { "Form1" }, Children(main, "画面编辑"));
        }
        finally { main.Dispose(); }
    }

    [Fact]
    public void SavedProjectOpensAsItWasAndCancelSavesNothing()
    {
        var main = Editor.NewProject("Round");
        string zt = Path.Combine(Editor.Projects, "Round", "Round.ZT");
        try
        {
            Editor.Get<Solution>(main, "m_solutionExplorer").solutionwindow.SelectedNode = Node(main, "画面编辑");
            // A screen is added under 画面编辑, and a rectangle is put straight into its document
            // without drawing.
            Editor.Click(main, "newToolStripMenuItem_Click");
            var doc = Editor.Get<FormEdit>(main, "frmedit").drawArea.Document;
            doc.DrawObjectList.Add(new DrawRectangle(LineStyle.Default, new System.Drawing.Point(40, 50), 60, 30, FillStyle.Default));

            // Cancelling ProjectConfig must leave the .ZT text unchanged and write no Form2 file.
            string before = File.ReadAllText(zt);
            Save(main, "TC5530C", false);
            Assert.Equal(before, File.ReadAllText(zt));
            Assert.False(File.Exists(Path.Combine(Editor.Projects, "Round", "Form2")));

            Save(main, "TC5530C", true);
            Assert.True(File.Exists(Path.Combine(Editor.Projects, "Round", "Form2")));
        }
        finally { main.Dispose(); }

        // The model static is reset before the fresh editor opens, so TC5530C can only come from
        // the file.
        mainForm.xmlProductType = "TC5510C";
        var again = Editor.Start();
        try
        {
            Editor.Open(again, zt);
            Assert.Equal("TC5530C", mainForm.xmlProductType);
            Assert.Equal(new[] { "Form1", "Form2" }, Children(again, "画面编辑"));
            Assert.Equal(new[] { "Form1", "Form2" }, mainForm.editFormList.Select(f => f.Text));
            var rect = (DrawRectangle)mainForm.editFormList[1].drawArea.Document.DrawObjectList.Single();
            // The rectangle comes back with the same position and size; Single also requires it to
            // be the screen's only object.
            Assert.Equal(new System.Drawing.Rectangle(40, 50, 60, 30), new System.Drawing.Rectangle(rect.X, rect.Y, rect.Width, rect.Height));
            // The first three device tables come back in this order.
            Assert.Equal(new[] { "内存变量", "设备变量", "报警设置" }, mainForm.DeviceFormList.Select(f => f.Text).Take(3));
            // ProgProjectPath is a static and points at the opened project's folder.
            Assert.Equal(Path.Combine(Editor.Projects, "Round"), Solution.ProgProjectPath);
        }
        finally { again.Dispose(); }
    }

    [Fact]
    public void ClosingAsksAndSavesOnYesOnlyAndExitSaves()
    {
        foreach (var answer in new[] { DialogResult.No, DialogResult.Yes })
        {
            var main = Editor.NewProject("Close" + answer);
            string zt = Path.Combine(Editor.Projects, "Close" + answer, "Close" + answer + ".ZT");
            // The .ZT is deleted first, so whether it exists after Close shows whether the answer
            // led to a save; the window is disposed either way.
            File.Delete(zt);
            Editor.Dialogs(() => main.Close(), f =>
            {
                // ProjectConfig gets OK, and the exit question gets the answer under test.
                if (f is ProjectConfig) f.DialogResult = DialogResult.OK;
                else f.DialogResult = answer;
            }, "您确定要退出并保存吗?");
            Assert.True(main.IsDisposed);
            Assert.Equal(answer == DialogResult.Yes, File.Exists(zt));
        }

        var exiting = Editor.NewProject("Exit");
        string exitZt = Path.Combine(Editor.Projects, "Exit", "Exit.ZT");
        File.Delete(exitZt);
        // Exit raises no message box, as the empty expected list requires; the remaining dialogs
        // get OK, and the .ZT is written.
        Editor.Dialogs(() => Editor.Click(exiting, "退出ExitToolStripMenuItem_Click"), f => f.DialogResult = DialogResult.OK);
        Assert.True(exiting.IsDisposed);
        Assert.True(File.Exists(exitZt));
    }
}
