/*
 * A dockable tool window that fills itself with one PropertyGridEx grid. ShowHint places it on the
 * right side by default; the grid is public so other code can set the object it shows.
 */
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace iScadaEdit
{
    /// <summary>
    /// 动画视图：所选图形的动画连接（变量、颜色、显隐……）
    /// </summary>
    public class Action : ToolWindow
    {
        public PropertyGridEx.PropertyGridEx propertyGrid = new PropertyGridEx.PropertyGridEx();

        public Action()
        {
            propertyGrid.Dock = DockStyle.Fill;
            this.Controls.Add(propertyGrid);
            this.ShowHint = DockState.DockRight;
            this.TabText = "动画视图";
            this.Text = "动画视图";
        }
    }
}
