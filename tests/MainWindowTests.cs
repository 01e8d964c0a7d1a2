using System.Linq;
using iScadaEdit;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

public class MainWindowTests
{
    [Fact]
    public void MainWindowOpensWithItsPanesAndAClosedPaneComesBackFromTheViewMenu()
    {
        var main = Editor.Start();
        try
        {
            var dock = Editor.Get<DockPanel>(main, "dockPanel1");
            var kinds = dock.Contents.Select(c => c.GetType().Name).ToList();
            foreach (var pane in new[] { "Solution", "ToolboxWindow", "TC45ProgOrder", "Property", "Action", "Event", "OutputWindow" })
                Assert.Contains(pane, kinds);
            Assert.Equal(VisualGraph.SysPara.ProductName, main.Text);

            var output = Editor.Get<OutputWindow>(main, "m_outputWindow");
            output.DockHandler.Pane.CloseActiveContent();
            Assert.True(output.IsHidden);
            Editor.Click(main, "输出视图OToolStripMenuItem_Click");
            Assert.False(output.IsHidden);
        }
        finally { main.Dispose(); }
    }
}
