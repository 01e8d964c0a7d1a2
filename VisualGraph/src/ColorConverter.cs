/*
 * Turns a System.Drawing Color into a tagged text value for XML attributes and parses that value
 * back. Both the tag before the colon and the number list after it are read in the same format
 * that SerializeColor writes.
 */
using System;
using System.Drawing;

namespace VisualGraph
{
    /// <summary>
    /// 颜色与字符串互转（写入XML属性用）。
    /// 命名颜色写成 "NamedColor:Red"，其他颜色写成 "ARGBColor:255,255,0,0"（A,R,G,B）。
    /// </summary>
    public class ColorConverter
    {
        public static string SerializeColor(Color color)
        {
            // IsNamedColor is true for known colors such as Color.Red or Color.FromName results.
            // It is false for FromArgb values even when they match a known color, so those are
            // written as numbers.
            if (color.IsNamedColor)
            {
                return string.Format("{0}:{1}", ColorFormat.NamedColor, color.Name);
            }
            return string.Format("{0}:{1},{2},{3},{4}", ColorFormat.ARGBColor, color.A, color.R, color.G, color.B);
        }

        public static Color DeserializeColor(string color)
        {
            // 属性不存在时 GetAttribute 返回 ""，此时得到空颜色
            if (string.IsNullOrEmpty(color))
            {
                return Color.Empty;
            }
            // "ARGBColor:255,255,0,0" splits into the tag and "255,255,0,0", which FromArgb reads
            // in A, R, G, B order. The tag is parsed without regard to case.
            string[] pieces = color.Split(':');
            ColorFormat colorType = (ColorFormat)Enum.Parse(typeof(ColorFormat), pieces[0], true);
            if (colorType == ColorFormat.NamedColor)
            {
                return Color.FromName(pieces[1]);
            }
            string[] argb = pieces[1].Split(',');
            return Color.FromArgb(int.Parse(argb[0]), int.Parse(argb[1]), int.Parse(argb[2]), int.Parse(argb[3]));
        }
    }
}
