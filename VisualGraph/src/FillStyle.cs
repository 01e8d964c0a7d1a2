/*
 * Holds how a shape's interior is filled: the pattern kind, colour, alpha, hatch style and an
 * optional image. It can be persisted in two ways. One is XmlSerializer through the attributed
 * properties, where the colour goes out as an HTML string. The other is the explicit WriteToXml
 * and ReadFromXml pair, which uses element attributes. Only the explicit pair carries the hatch
 * style, and neither WriteToXml nor ReadFromXml handles the image.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Xml;
using System.IO;
using System.Xml.Serialization;

namespace VisualGraph
{
    public class FillStyle
    {
        public enum FillPatternStyle
        {
            /// <summary>
            /// Numbered from 0 in declaration order. ReadFromXml parses the name without regard to
            /// case.
            /// </summary>
            Color = 0,
            Hatch,
            ImagePattern,
            None
        }

        FillPatternStyle _fillPattern = FillPatternStyle.Color;

        public FillPatternStyle FillPattern
        {
            get { return _fillPattern; }
            set { _fillPattern = value; }
        }


        Color _color = Color.PaleGreen;

        [XmlIgnore]
        public Color Color
        {
            get { return _color; }
            set { _color = value; }
        }
        [XmlElement("Color")]
        public string ColorXmlWrapper
        {
            get
            {
                // The HTML colour string is the only colour form XmlSerializer reads back.
                return System.Drawing.ColorTranslator.ToHtml(this._color);
            }
            set
            {
                this._color = System.Drawing.ColorTranslator.FromHtml(value);
            }
        }
        /// <summary>
        /// R, G and B are output only: their setters ignore the value.
        /// </summary>
        [XmlElement("ColorR")]
        public string ColorXmlWrapper1
        {
            get
            {
                return this._color.R.ToString();
            }
            set
            {
            }
        }
        [XmlElement("ColorG")]
        public string ColorXmlWrapper2
        {
            get
            {
                return this._color.G.ToString();
            }
            set
            {
            }
        }
        [XmlElement("ColorB")]
        public string ColorXmlWrapper3
        {
            get
            {
                return this._color.B.ToString();
            }
            set
            {
            }
        }
        int _FillAlpha = 255;
        /// <summary>
        /// Stored as given, with no range check.
        /// </summary>
        public int FillAlpha { get { return _FillAlpha; } set { _FillAlpha = value;  } }
        HatchStyle _hatchStyle;

        [XmlIgnore]
        public HatchStyle HatchStyle
        {
            get { return _hatchStyle; }
            set { _hatchStyle = value; }
        }



        Image _imagePattern = null;

        public Image ImagePattern
        {
            get { return _imagePattern; }
            set { _imagePattern = value; }
        }


        /// <summary>
        /// Returns a new instance on each read, so changing it does not affect other users of
        /// Default.
        /// </summary>
        public static FillStyle Default
        {
            get
            {
                return new FillStyle();
            }
        }

        public FillStyle()
        {
        }

        #region 编解码

        /// <summary>
        /// 编码
        /// </summary>
        /// <returns></returns>
        public XmlElement WriteToXml(XmlDocument doc)
        {
            // Written as the Color, FillPattern, HatchStyle and Alpha attributes that ReadFromXml
            // expects.
            XmlElement elem = doc.CreateElement("FillStyle");
            elem.SetAttribute("Color", ColorConverter.SerializeColor(_color));
            elem.SetAttribute("FillPattern", _fillPattern.ToString());
            elem.SetAttribute("HatchStyle", _hatchStyle.ToString());
            elem.SetAttribute("Alpha", _FillAlpha.ToString());
            return elem;
        }
        /// <summary>
        /// 解码
        /// </summary>
        /// <param name="xmlElement"></param>
        public void ReadFromXml(XmlElement xmlElement)
        {
            // A missing attribute reads as an empty string. That makes Enum.Parse throw
            // ArgumentException and Convert.ToInt32 throw FormatException, after the fields read
            // earlier have already been overwritten.
            string value = xmlElement.GetAttribute("Color");
            _color = ColorConverter.DeserializeColor(value);
            value = xmlElement.GetAttribute("FillPattern");
            _fillPattern = (FillStyle.FillPatternStyle)Enum.Parse(typeof(FillStyle.FillPatternStyle), value, true);
            value = xmlElement.GetAttribute("HatchStyle");
            _hatchStyle = (HatchStyle)Enum.Parse(typeof(HatchStyle), value, true);
            value = xmlElement.GetAttribute("Alpha");
            _FillAlpha = Convert.ToInt32(value);
        }
        /// <summary>
        /// Encodes the image in the given format into a memory stream and returns its bytes. Any
        /// exception is rethrown unchanged.
        /// </summary>
        private static byte[] ConvertImageToByteArray(Image imageToConvert, ImageFormat formatOfImage)
        {
            byte[] arrayReturn;
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    imageToConvert.Save(ms, formatOfImage);
                    arrayReturn = ms.ToArray();
                }
            }
            catch (Exception)
            {
                throw;
            }
            return arrayReturn;
        }
        #endregion
    }
}
