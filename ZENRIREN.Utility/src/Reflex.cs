/*
 * Reads a public property by name through reflection and returns its value as a string, or "" when
 * anything fails.
 */
using System.Reflection;

namespace ZENRIREN.Utility
{
    public static class Reflex
    {
        public static string GetStringValue<T>(T t, string property)
        {
            // The catch turns any exception, such as a null t or an ambiguous property name, into
            // "".
            try
            {
                if (string.IsNullOrWhiteSpace(property))
                {
                    return "";
                }
                PropertyInfo pi = t.GetType().GetProperty(property);
                if (pi == null) return "";
                object v = pi.GetValue(t, null);
                return v == null ? "" : v.ToString();
            }
            catch
            {
                return "";

            }
        }
    }
}
