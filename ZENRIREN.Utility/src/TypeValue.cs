using System;
using System.Reflection;

namespace ZENRIREN.Utility
{
    public static class TypeValue
    {
        /// <summary>
        /// Parses the text of value into Int32, DateTime, Double or Int64 properties. Any other
        /// property type gets value.ToString(). A null info, model or value, or text that fails to
        /// parse, leaves the property unchanged.
        /// </summary>
        public static void SetValue(PropertyInfo info, object model, object value = null)
        {
            if (info == null || model == null || value == null)
            {
                return;
            }


            // Matches on the short type name only, so nullable types fall to the last branch.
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
            else
            {
                info.SetValue(model, value.ToString(), null);
            }
        }
    }
}
