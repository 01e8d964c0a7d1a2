/*
 * Draws each node of an owner-drawn tree itself. The whole row is filled with the highlight or
 * window colour, and then a +/- mark for nodes with children, the node's image and its text are
 * laid out left to right, each step moving x past what it drew.
 */
using System.Drawing;
using System.Windows.Forms;

namespace iScadaEdit
{
    /// <summary>
    /// 工具箱和指令选择的树：OwnerDrawAll 时自己画节点（缩进、图标、文字，选中行高亮）。
    /// </summary>
    public class ToolBox : TreeView
    {
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            base.OnDrawNode(e);
            Rectangle row = new Rectangle(0, e.Bounds.Top, ClientSize.Width, e.Bounds.Height);
            if (row.Height <= 0) return;
            bool selected = (e.State & TreeNodeStates.Selected) != 0;
            e.Graphics.FillRectangle(selected ? SystemBrushes.Highlight : SystemBrushes.Window, row);
            // Example: with Indent 19, a level-2 node starts at x = 2 + 2 * 19 = 40.
            int x = 2 + e.Node.Level * Indent;
            if (e.Node.Nodes.Count > 0)
            {
                e.Graphics.DrawString(e.Node.IsExpanded ? "-" : "+", Font, Brushes.Gray, x, row.Top + 1);
                x += 12;
            }
            int index = selected && e.Node.SelectedImageIndex >= 0 ? e.Node.SelectedImageIndex : e.Node.ImageIndex;
            if (ImageList != null && index >= 0 && index < ImageList.Images.Count)
            {
                e.Graphics.DrawImage(ImageList.Images[index], x, row.Top + (row.Height - ImageList.ImageSize.Height) / 2);
                x += ImageList.ImageSize.Width + 2;
            }
            TextRenderer.DrawText(e.Graphics, e.Node.Text, e.Node.NodeFont ?? Font, new Point(x, row.Top + 1),
                selected ? SystemColors.HighlightText : ForeColor);
        }
    }
}
