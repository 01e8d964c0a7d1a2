/*
 * A dockable text pane at the bottom that shows read-only, multi-line, scrollable output. The
 * TextBox is public so other code can write into it.
 */
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace iScadaEdit
{
    /// <summary>
    /// 输出视图：编译信息等文字
    /// </summary>
    public class OutputWindow : ToolWindow
    {
        public TextBox textBox = new TextBox();

        public OutputWindow()
        {
            textBox.Multiline = true;
            textBox.ReadOnly = true;
            textBox.ScrollBars = ScrollBars.Both;
            textBox.Dock = DockStyle.Fill;
            this.Controls.Add(textBox);
            this.ShowHint = DockState.DockBottom;
            this.TabText = "输出视图";
            this.Text = "输出视图";
        }
    }
}
