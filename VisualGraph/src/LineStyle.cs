/*
 * Holds one stroke setting: width, alpha, color and dash style. It can be saved in two ways.
 * WriteToXml/ReadFromXml use attributes on a LineStyle element and ColorConverter's tagged color.
 * The XmlElement-marked wrapper properties give XmlSerializer an HTML color string plus separate
 * R, G and B values.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Xml.Serialization;

namespace VisualGraph
{
    /// <summary>
    /// 描边样式：线宽、透明度、颜色和线型
    /// </summary>
    public class LineStyle
    {
        int _width = 1;
        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        int _alpha = 255;
        public int Alpha
        {
            get { return _alpha; }
            set { _alpha = value; }
        }

        Color _color2 = Color.Black;

        /// <summary>
        /// The Color itself is hidden from XmlSerializer; Color2XmlWrapper carries it instead.
        /// </summary>
        [XmlIgnore]
        public Color Color2
        {
            get { return _color2; }
            set { _color2 = value; }
        }
        [XmlElement("Color2")]
        public string Color2XmlWrapper
        {
            get
            {
                // ColorTranslator.ToHtml writes a named color by its name and any other color as
                // #RRGGBB. Alpha is not kept here, which is why Alpha is a separate value.
                return System.Drawing.ColorTranslator.ToHtml(this._color2);
            }
            set
            {
                this._color2 = System.Drawing.ColorTranslator.FromHtml(value);
            }
        }
        /// <summary>
        /// The R, G and B copies have empty setters, so on reading only Color2XmlWrapper restores
        /// the color.
        /// </summary>
        [XmlElement("Color2R")]
        public string Color2XmlWrapper1
        {
            get
            {
                return this._color2.R.ToString();
            }
            set
            {
            }
        }
        [XmlElement("Color2G")]
        public string Color2XmlWrapper2
        {
            get
            {
                return this._color2.G.ToString();
            }
            set
            {
            }
        }
        [XmlElement("Color2B")]
        public string Color2XmlWrapper3
        {
            get
            {
                return this._color2.B.ToString();
            }
            set
            {
            }
        }

        DashStyle _dashStyle = DashStyle.Solid;
        public DashStyle DashStyle
        {
            get { return _dashStyle; }
            set { _dashStyle = value; }
        }

        public static LineStyle Default
        {
            get
            {
                // 每次返回新的实例，调用者修改它不会影响其他控件
                return new LineStyle();
            }
        }

        public LineStyle()
        {
        }

        #region 编解码

        /// <summary>
        /// 编码
        /// </summary>
        /// <returns></returns>
        public XmlElement WriteToXml(XmlDocument doc)
        {
            // The element is created from doc but not added to it; the caller has to append the
            // returned element where it belongs.
            XmlElement elem = doc.CreateElement("LineStyle");
            elem.SetAttribute("Color", ColorConverter.SerializeColor(_color2));
            elem.SetAttribute("Width", _width.ToString());
            elem.SetAttribute("Alpha", _alpha.ToString());
            elem.SetAttribute("DashStyle", _dashStyle.ToString());
            return elem;
        }
        /// <summary>
        /// 解码
        /// </summary>
        /// <param name="xmlElement"></param>
        public void ReadFromXml(XmlElement xmlElement)
        {
            string value = xmlElement.GetAttribute("Color");
            _color2 = ColorConverter.DeserializeColor(value);
            // GetAttribute returns "" for a missing attribute, and Convert.ToInt32("") throws a
            // FormatException. Width and Alpha must therefore both be present.
            value = xmlElement.GetAttribute("Width");
            _width = Convert.ToInt32(value);
            value = xmlElement.GetAttribute("Alpha");
            _alpha = Convert.ToInt32(value);
            value = xmlElement.GetAttribute("DashStyle");
            // The dash style is stored by enum name, such as "Dot", and is parsed
            // case-insensitively.
            _dashStyle = (DashStyle)Enum.Parse(typeof(DashStyle), value, true);
        }
        #endregion
    }
}
