/*
 * Groups child drawing objects into one shape that is drawn, rotated and stored as a unit. Draw
 * paints the base rectangle, then draws each child in a frame moved to RotatePoint and turned by
 * the component's angle, so child coordinates are relative to that point. WriteToXml and
 * ReadFromXml mirror each other through a Children element with one DrawObject element per child.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Xml.Serialization;

namespace VisualGraph
{
    public class DrawComponent : DrawRectangle
    {
      
        private List<BaseDrawObject> _drawObjectList = new List<BaseDrawObject>(2);
        /// <summary>
        /// Lets XmlSerializer write and read the six listed shape types, nested components
        /// included, as items of this get-only list.
        /// </summary>
        [XmlArrayItem(Type = typeof(DrawPolygon))]
        [XmlArrayItem(Type = typeof(DrawRectangle))]
        [XmlArrayItem(Type = typeof(DrawComponent))]
        [XmlArrayItem(Type = typeof(DrawEllipse))]
        [XmlArrayItem(Type = typeof(DrawText))]
        [XmlArrayItem(Type = typeof(DrawLine))]
        public List<BaseDrawObject> DrawObjectList
        {
            get { return _drawObjectList; }
        }

        public DrawComponent()
        {
        }

        public DrawComponent(Point point, int width, int height)
        {
            _startPoint = point;
            _width = width;
            _height = height;
        }

        public override void Draw(Graphics _canvas)
        {
            base.Draw(_canvas);
            int c = _drawObjectList.Count;
            // The transform is undone in reverse order after the loop; without that, every object
            // drawn later on the canvas would be rotated and shifted too.
            _canvas.TranslateTransform(this.RotatePoint.X, this.RotatePoint.Y);
            _canvas.RotateTransform(_angle);

            for (int i = 0; i < c; i++)
            {
                _drawObjectList[i].Draw(_canvas);
            }
            _canvas.RotateTransform(-_angle);
            _canvas.TranslateTransform(-this.RotatePoint.X, -this.RotatePoint.Y);
        }

        /// <summary>
        /// Left empty, so dragging a resize handle does not change a component.
        /// </summary>
        protected override void Scale(int handle, int dx, int dy, Point currentPoint)
        {
        }

        public override void WriteToXml(XmlDocument xmlDoc, XmlElement xmlElement)
        {
            base.WriteToXml(xmlDoc, xmlElement);
            XmlElement xmlTemp = xmlDoc.CreateElement("Children");
            xmlElement.AppendChild(xmlTemp);
            int c = _drawObjectList.Count;
            for (int i = 0; i < c; i++)
            {
                XmlElement xmlTemp1 = xmlDoc.CreateElement("DrawObject");
                xmlTemp.AppendChild(xmlTemp1);
                _drawObjectList[i].WriteToXml(xmlDoc, xmlTemp1);
                // PaintOrder is set to the list index only after that child's XML has been
                // written.
                _drawObjectList[i].PaintOrder = i;
            }
        }

        public override void ReadFromXml(XmlElement xmlElement)
        {
            base.ReadFromXml(xmlElement);
            // Children are appended, so reading into a non-empty component keeps its existing
            // entries; a missing Children element makes this null and the next line throws.
            XmlElement children = xmlElement["Children"];
            int c = children.ChildNodes.Count;
            for (int i = 0; i < c; i++)
            {
                XmlElement xmlElementTemp = (XmlElement)children.ChildNodes[i];
                string typeName = xmlElementTemp.GetAttribute("Type");
                // The Type attribute must name a class in the VisualGraph namespace of the
                // VisualGraph assembly, e.g. "DrawEllipse" creates VisualGraph.DrawEllipse.
                BaseDrawObject drawObject = (BaseDrawObject)Activator.CreateInstance("VisualGraph", "VisualGraph." + typeName).Unwrap();
                drawObject.ReadFromXml(xmlElementTemp);
                _drawObjectList.Add(drawObject);
            }
        }
    }
}
