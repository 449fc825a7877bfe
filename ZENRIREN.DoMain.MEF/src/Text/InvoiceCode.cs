/*
 * Supplies the invoice tax-number text item to MEF as an exported IPrintControl for the Express
 * template kind. Apart from the settable IsSimple, its members return constants, and Icon combines
 * SystemPathHelper.RootPath with a fixed relative path. GetElement yields a new styled Label with
 * Name and a fixed literal, tagged with this instance. Clone gives a shallow copy.
 */
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ZENRIREN.DoMain.Contract;
using ZENRIREN.Utility;

namespace ZENRIREN.DoMain.MEF.Text
{
    /// <summary>
    /// 定义打印项
    /// </summary>
    [Export(typeof(IPrintControl))]
    public class InvoiceCode : IPrintControl,ICloneable
    {
        /// <summary>
        /// 获取或设置能否相同打印到一个标签上
        /// 这是由初始化实例控件属性ISSimple决定的
        /// </summary>
        public bool IsSimple
        {
            // This value starts as false. It is the only state the object holds, and Clone copies
            // it.
            get;
            set;
        }
        /// <summary>
        /// 是否仅限发货面单使用
        /// </summary>
        public bool IsShipShow
        {
            get {return false;}
        }
        /// <summary>
        /// 获取控件名称
        /// </summary>
        public string Name
        {
            get {  return "发票税号";  }
        }
        /// <summary>
        /// 获取控件描述
        /// </summary>
        public string Desc
        {
            get { return "即订单买家需要开票的税号信息"; }
        }
        /// <summary>
        /// 获取控件图标路径
        /// </summary>
        public string Icon
        {
            get { return Path.Combine(SystemPathHelper.RootPath, "MEF/PrintItemIcon/纳税人识别号16x16.png"); }
        }
        /// <summary>
        /// 获取控件类型
        /// </summary>
        public ControlType ControlType
        {
            get { return ControlType.Text; }
        }
        /// <summary>
        /// 当前实例对象的获取
        /// </summary>
        /// <returns></returns>
        public FrameworkElement GetElement()
        {
            Label label = new Label();
            // The format string adds a full-width colon and an asterisked constant after Name. No
            // order value is used.
            label.Content = string.Format("{0}：3101****X", this.Name);
            label.BorderThickness = new Thickness(0.4);
            label.BorderBrush = Brushes.Black;
            label.Padding = new Thickness(2);
            label.Foreground = Brushes.Black;
            label.Background = Brushes.White;
            // WPF looks this family up by name and falls back to another font if it is not
            // installed.
            label.FontFamily = new FontFamily("黑体");
            label.FontSize = 12;
            label.HorizontalContentAlignment = HorizontalAlignment.Left;
            // Keeping this instance in Tag lets code that receives the label get back to the print
            // item.
            label.Tag = this;
            return label;
        }
        /// <summary>
        /// 对象的属性值
        /// </summary>
        public string PropertyValue
        {
            get { return "InvoiceCode"; }
        }
        /// <summary>
        /// 控件的父模板类型
        /// </summary>
        public TemplateType TemplateType
        {
            get { return TemplateType.Express; }
        }
        #region ICloneable 成员
        /// <summary>
        /// 克隆拷贝
        /// </summary>
        public object Clone()
        {
            // This is a shallow member copy. With IsSimple as the only instance state, original
            // and clone can change independently.
            return this.MemberwiseClone();
        }

        #endregion
    }
}
