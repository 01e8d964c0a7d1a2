/*
 * Starts the editor and checks that its dock panel holds each named pane and that the window title
 * is the product name. Then, twice for each of two panes, it closes the pane as its tab would. It
 * reopens the pane through its view-menu handler and expects it shown again, not disposed.
 */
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

            foreach (var (pane, menu) in new[] { ("m_outputWindow", "输出视图OToolStripMenuItem_Click"), ("m_TC45ProgOrderWindow", "程序指令视图ToolStripMenuItem_Click") })
                for (int twice = 0; twice < 2; twice++)
                {
                    var window = Editor.Get<DockContent>(main, pane);
                    // CloseActiveContent acts on whatever is active in the pane, so the window is
                    // made active first; otherwise another content could be closed.
                    window.Pane.ActiveContent = window;
                    window.DockHandler.Pane.CloseActiveContent();
                    Assert.True(window.IsHidden);
                    Editor.Click(main, menu);
                    Assert.False(window.IsHidden || window.IsDisposed);
                }
        }
        finally { main.Dispose(); }
    }
}
