using WeifenLuo.WinFormsUI.Docking;

namespace iScadaEdit
{
    /// <summary>
    /// The dockable base of every pane and document of the editor.
    /// </summary>
    public class ToolWindow : DockContent
    {
        public ToolWindow()
        {
            this.Font = new System.Drawing.Font("宋体", 9F);
            this.HideOnClose = true;
        }

        /// <summary>
        /// A docked window takes the size its pane gives it: Mono would shrink an AutoSize form to its contents.
        /// </summary>
        public override bool AutoSize
        {
            get { return false; }
            set { }
        }
    }
}
