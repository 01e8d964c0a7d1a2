/*
 * Draws as DrawRectangle does, but overrides Scale with an empty body, so resize requests routed
 * through Scale leave it unchanged.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.Drawing.Design;

namespace VisualGraph
{
    public class DrawLinkObject : DrawRectangle
    {
        public override void Draw(Graphics _canvas)
        {
            base.Draw(_canvas);
        }

        protected override void Scale(int handle, int dx, int dy, Point currentPoint)
        {
        }
    }
}
