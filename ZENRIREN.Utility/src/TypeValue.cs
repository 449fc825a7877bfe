using System;
using System.ComponentModel;
using System.Reflection;

namespace ZENRIREN.Utility
{
    public static class TypeValue
    {
        /// <summary>
        /// Parses the text of value into Int32, DateTime, Double or Int64 properties. A string
        /// property gets value.ToString(); any other type is converted from that text by its type
        /// converter. A null info, model or value, or text that fails to parse, leaves the property
        /// unchanged.
        /// </summary>
        public static void SetValue(PropertyInfo info, object model, object value = null)
        {
            if (info == null || model == null || value == null)
            {
                return;
            }


            // Matches on the short type name only, so nullable types fall to the converter branch.
            // Parsing follows the current culture.
            if (info.PropertyType.Name.Equals("Int32"))
            {
                var v = 0;
                if (Int32.TryParse(value.ToString(), out v))
                {
                    info.SetValue(model, v, null);
                    return;
                }
            }
            else if (info.PropertyType.Name.Equals("DateTime"))
            {
                DateTime v;
                if (DateTime.TryParse(value.ToString(), out v))
                {
                    info.SetValue(model, v, null);
                    return;
                }
            }
            else if (info.PropertyType.Name.Equals("Double"))
            {
                double v;
                if (Double.TryParse(value.ToString(), out v))
                {
                    info.SetValue(model, v, null);
                    return;
                }
            }
            else if (info.PropertyType.Name.Equals("Int64"))
            {
                long v;
                if (Int64.TryParse(value.ToString(), out v))
                {
                    info.SetValue(model, v, null);
                    return;
                }
            }
            else if (info.PropertyType.IsAssignableFrom(typeof(string)))
            {
                info.SetValue(model, value.ToString(), null);
            }
            else
            {
                try
                {
                    info.SetValue(model, TypeDescriptor.GetConverter(info.PropertyType).ConvertFromString(value.ToString()), null);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
