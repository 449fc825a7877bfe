/*
 * Adapts a single-value converter to a MultiBinding. Index 0 is the value, index 1 is the
 * converter parameter, and index 2 is an optional converter that replaces the Converter property.
 * Convert saves the parameter and converter it used in fields, and ConvertBack reuses them, so
 * ConvertBack only sees what the latest Convert call chose.
 */
using System;
using System.Text;
using System.Windows.Data;
using System.Windows.Markup;

namespace ZENRIREN.DoMain.Controls.Extension
{
    //构造一个使用多值绑定的转换器
    [ContentProperty("Converter")]
    public class MultiValueConverterAdapter : IMultiValueConverter
    {
        private object lastParameter;
        private IValueConverter lastConverter;

        public IValueConverter Converter { get; set; }

        public object Convert(object[] values, Type targetType, object parameter,
                                      System.Globalization.CultureInfo culture)
        {
            lastConverter = Converter;
            if (values.Length > 1)
            {
                lastParameter = values[1];
            }

            // A null at index 2 clears the converter, so the value passes through unchanged; any
            // other non-converter value leaves Converter in place.
            if (values.Length > 2 && (values[2] == null || values[2] is IValueConverter))
            {
                lastConverter = (IValueConverter)values[2];
            }

            if (lastConverter == null)
            {
                return values[0];       // 如果没有设置转换器，则返回绑定的值
            }

            return lastConverter.Convert(values[0], targetType, lastParameter, culture);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
                                    System.Globalization.CultureInfo culture)
        {
            // 如果没有转换器则不支持反向绑定
            if (lastConverter == null)
            {
                return new[] { value };
            }

            // Only the first source binding gets a converted value back.
            return new[] { lastConverter.ConvertBack(value, targetTypes[0], lastParameter, culture) };
        }
    }
}
