/*
 * A dockable tool window on the right that hosts a PropertyGridEx for events.
 */
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace iScadaEdit
{
    /// <summary>
    /// 事件视图：按钮的鼠标单击事件和权限
    /// </summary>
    public class Event : ToolWindow
    {
        private PropertyGridEx.PropertyGridEx eventGrid = new PropertyGridEx.PropertyGridEx();

        public Event()
        {
            eventGrid.Dock = DockStyle.Fill;
            this.Controls.Add(eventGrid);
            this.ShowHint = DockState.DockRight;
            this.TabText = "事件视图";
            this.Text = "事件视图";
        }

        /// <summary>
        /// The grid field is private; this read-only property is the only way other code reaches
        /// the grid.
        /// </summary>
        public PropertyGridEx.PropertyGridEx GetEventProperty
        {
            get { return eventGrid; }
        }
    }
}
