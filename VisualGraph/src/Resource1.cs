/*
 * Reads the default picture for image controls from the assembly's embedded resources. Each read
 * opens the resource stream again and returns a Bitmap that the caller owns.
 */
using System.Drawing;
using System.IO;

namespace VisualGraph
{
    /// <summary>
    /// 嵌入资源的访问类
    /// </summary>
    internal class Resource1
    {
        /// <summary>
        /// 图片控件的默认图片（空白占位图），每次读取返回新的 Bitmap
        /// </summary>
        internal static Bitmap ELTARA
        {
            get
            {
                Stream stream = typeof(Resource1).Assembly.GetManifestResourceStream("VisualGraph.Resources.ELTARA.png");
                return new Bitmap(stream);
            }
        }
    }
}
