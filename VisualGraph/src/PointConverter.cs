/*
 * Lets a property grid or other TypeDescriptor users turn a Point into the text "x,y" and back.
 * ConvertFrom splits on the comma and parses the first two parts as integers, and ConvertTo joins
 * X and Y with a comma; other types go to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
namespace VisualGraph
{
  public class PointConverter : TypeConverter 
  {
    /// <summary>
    /// One shared instance, built once when the class is first used.
    /// </summary>
    static PointConverter _default = new PointConverter();
    public static PointConverter Default 
    {
      get
      {
        return _default;
      }
    }

    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
      if (sourceType == typeof(string))
        return true;
      return base.CanConvertFrom(context, sourceType);
    }
    public override object ConvertFrom(ITypeDescriptorContext context,CultureInfo culture, object value)
    {
      if (value is string)
      {
        string s = (string)value;
        string[] split = s.Split(',');
        // Parts after the second are ignored; fewer than two parts or a non-integer part makes the
        // call throw.
        return new Point(Int32.Parse(split[0]), Int32.Parse(split[1]));
      }
      return base.ConvertFrom(context,culture,value);
    }
    public override object ConvertTo(ITypeDescriptorContext context,CultureInfo culture, object value, Type destinationType)
    {
      if (destinationType == typeof(string))
      {
        // Produces no spaces, for example "10,20", which ConvertFrom reads back to the same Point.
        return ((Point)value).X+","+((Point)value).Y;
      }
      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
}
