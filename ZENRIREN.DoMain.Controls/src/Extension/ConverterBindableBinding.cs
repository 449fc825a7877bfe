/*
 * Markup extension that builds a MultiBinding from a value binding, a converter-parameter binding
 * and an optional converter binding. It wraps the Converter property in a
 * MultiValueConverterAdapter, so a plain IValueConverter can take its parameter, or even be
 * replaced, through bindings.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;

namespace ZENRIREN.DoMain.Controls.Extension
{
    public class ConverterBindableBinding : MarkupExtension
    {
        public Binding Binding { get; set; }
        public IValueConverter Converter { get; set; }
        public Binding ConverterParameterBinding { get; set; }
        public Binding ConverterBinding { get; set; }
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // 构造多值绑定
            var multiBinding = new MultiBinding();
            multiBinding.Bindings.Add(Binding);//绑定值
            // A placeholder binding keeps the parameter at index 1, which is where the adapter
            // reads it, so an optional converter binding always lands at index 2.
            multiBinding.Bindings.Add(ConverterParameterBinding ?? new Binding { Source = null });//绑定参数

            if (ConverterBinding != null)
            {
                multiBinding.Bindings.Add(ConverterBinding);  // 绑定要使用的转换器
            }

            // 多值转换器
            var multiAdapter = new MultiValueConverterAdapter();
            multiAdapter.Converter = Converter;
            multiBinding.Converter = multiAdapter;
            return multiBinding.ProvideValue(serviceProvider);
        }
    }
}
