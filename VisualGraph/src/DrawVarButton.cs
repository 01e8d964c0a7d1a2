/*
 * A DrawButton variant that keeps a second caption and fill colour for a non-zero variable value
 * next to the zero-value ones, and holds the watched variables as a string. The constructor
 * retypes the shape as VarButton. FillColor writes through to FillStyle so the base drawing paints
 * with it. The extra colour is saved to XML as an HTML colour string with R, G and B companion
 * elements. CloneVarButton copies state through the property setters, so their checks and side
 * effects apply to the copy.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization; 
namespace VisualGraph
{
    /// <summary>
    /// 此按钮上的文本，可以根据变量值来确定那个文本，例如，变量为0，显示开；变量为1，显示关
    /// </summary>
    [Serializable]
    public class DrawVarButton : DrawButton
    {
        private Color _FillColor1 = Color.GreenYellow;
        /// <summary>
        /// 变量值非0时显示的文本内容
        /// </summary>
        private string _text等于1 = "按钮2";
        private string _MonitorValues = "";
        public DrawVarButton()
            : base()
        {
            // Runs after the base constructor has set GraphType to Button, so this replaces that
            // value.
            this.GraphType = GraphTypeCode.VarButton;
            this.EventType = EventTypeCode.Click;
        }
        [System.Xml.Serialization.XmlIgnore()]
        [Description("变量值是0时的背景色")]
        [Category("背景与边缘")]
        [DisplayName("值是0的背景色")]
        /// <summary>
        /// 变量值为0时显示的背景色
        /// </summary>
        public override Color FillColor
        {
            get
            {
                return _fillColor;
            }
            // Also pushes the colour into FillStyle so the base drawing paints with it.
            set
            {
                _fillColor = value;
                this.FillStyle.Color = _fillColor;
            }
        }

        [DisplayName("值是0的文本内容")]
        [Description("变量值是0时的文本内容")]
        [Category("文本")]
        /// <summary>
        /// 变量值为0时显示的文本内容
        /// </summary>
        public override string Text
        {
            get
            {
                return _text;
            }
            set { _text = value; }
        }


        [DisplayName("值是非0的背景色")]
        [Description("变量值是非0时的背景色")]
        [Category("背景与边缘")]
        [System.Xml.Serialization.XmlIgnore()]
        /// <summary>
        /// 变量值非0的背景色
        /// </summary>
        public Color FillColor1
        {
            get { return _FillColor1; }
            set { _FillColor1 = value; }
        }
        /// <summary>
        /// The element name differs from the property names, so saved files depend on this exact
        /// name.
        /// </summary>
        [System.Xml.Serialization.XmlElement("_FillColor1")]
        [Browsable(false)]
        public string FillColor1XmlWrapper
        {
            get { return ColorTranslator.ToHtml(_FillColor1); }
            set { _FillColor1 = ColorTranslator.FromHtml(value); }
        }
        [System.Xml.Serialization.XmlElement("FillColor1R")]
        [Browsable(false)]
        public string FillColor1XmlWrapper1
        {
            get { return _FillColor1.R.ToString(); }
            set { }
        }
        [Browsable(false)]
        [System.Xml.Serialization.XmlElement("FillColor1G")]
        public string FillColor1XmlWrapper2
        {
            get { return _FillColor1.G.ToString(); }
            set { }
        }
        [System.Xml.Serialization.XmlElement("FillColor1B")]
        [Browsable(false)]
        public string FillColor1XmlWrapper3
        {
            get { return _FillColor1.B.ToString(); }
            set { }
        }

        [DisplayName("值是非0的文本内容")]
        [Description("变量值是非0时的文本内容")]
        [Category("文本")]
        /// <summary>
        /// 变量值非0时显示的文本内容
        /// </summary>
        public string Text等于1
        {
            get
            {
                return _text等于1;
            }
            set { _text等于1 = value; }
        }
        [Browsable(false)]
        public override string MonitorValues
        {
            get { return _MonitorValues; }
            // The string is stored and returned exactly as given; nothing in this class parses it.
            set { _MonitorValues = value; }
        }
        public override void Draw(Graphics _canvas)
        {
            // base.Draw sets SelectName to 按钮, so the rename must come after it. The caption drawn
            // is always _text; Text等于1 is never drawn here.
            base.Draw(_canvas);
            this.SelectName = "变色按钮";
        }
        /// <summary>
        /// The clone is not watching any variable: MonitorValues is cleared instead of copied.
        /// </summary>
        public Object CloneVarButton()
        {
            DrawVarButton objectClone = new DrawVarButton();
            // mImage holds the full path under _buttonPath. The setter keeps only the file name
            // and reloads that file, sized to the clone's default dimensions.
            objectClone.mImage = this.mImage;
            objectClone.Font = this.Font;
            objectClone.ForeColor = this.ForeColor;
            objectClone.FontSize = this.FontSize;
            objectClone.FillColorPressed = this.FillColorPressed;
            objectClone.Text = this._text;
            objectClone.StartPoint = this._startPoint;
            objectClone.Width = this._width;
            objectClone.Height = this._height;
            objectClone.Text等于1 = this._text等于1;
            objectClone.MonitorValues = "";
            objectClone.FillColor1 = this._FillColor1;
            // Goes through the override, so FillStyle.Color is updated as well.
            objectClone.FillColor = this._fillColor;
            objectClone.LineWidth = this.LineWidth;
            // Set last, after Width and Height. The setter keeps the clone's default 0 when the
            // value is 1 or exceeds half the shorter side of its Rectangle at this point.
            objectClone.CornerRadius = this.CornerRadius;
            return objectClone;
        }
    }
}
