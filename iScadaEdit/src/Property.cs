/*
 * A dockable tool window on the right whose public PropertyGrid shows whatever object other code
 * assigns to it.
 */
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace iScadaEdit
{
    /// <summary>
    /// 属性视图：所选图形、画面或设备的属性
    /// </summary>
    public class Property : ToolWindow
    {
        public PropertyGrid propertyGrid = new PropertyGrid();

        public Property()
        {
            propertyGrid.Dock = DockStyle.Fill;
            this.Controls.Add(propertyGrid);
            this.ShowHint = DockState.DockRight;
            this.TabText = "属性视图";
            this.Text = "属性视图";
        }
    }
}
