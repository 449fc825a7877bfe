/*
 * Provides a text print control for the order's first custom tag, exported through MEF under
 * IPrintControl. Its element is a Label showing the control's Name, a full-width colon and a
 * masked sample note, drawn black on white in a 12-unit font with a 0.4 border. The Label's Tag
 * points back to this control, and PropertyValue reports the key Memo1.
 */
using ZENRIREN.DoMain.Contract;
using ZENRIREN.Utility;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.ComponentModel.Composition;

namespace ZENRIREN.DoMain.MEF.Text
{
    /// <summary>
    /// 标签1控件
    /// </summary>
    [Export(typeof(IPrintControl))]
    public class Memo1 : IPrintControl
    {

        public bool IsSimple
        {

            get; set;
        }
        public bool IsShipShow
        {
            get { return false; }
        }
        public string Name
        {
            get { return "标签1"; }
        }

        public string Desc
        {
            get { return "即订单里自定义标签1信息"; }
        }

        public string Icon
        {
            get { return System.IO.Path.Combine(SystemPathHelper.RootPath, "MEF/PrintItemIcon/标签16x16.png"); }
        }

        public ControlType ControlType
        {
            get { return ControlType.Text; }
        }
        public FrameworkElement GetElement()
        {
            // The content is the Name followed by a fixed placeholder, not the tag text of any
            // order.
            Label text = new Label()
            {
                Content = $"{Name}：备注******",
                BorderThickness = new System.Windows.Thickness(0.4),
                BorderBrush=Brushes.Black,
                Padding = new Thickness(2),
                Foreground = Brushes.Black,
                Background = Brushes.White,
                FontFamily = new FontFamily("黑体"),
                FontSize = 12,
                HorizontalContentAlignment = HorizontalAlignment.Left,
                Tag = this
            };

            return text;
        }

        public string PropertyValue
        {
            // CheckPackageCode returns this same key string.
            get { return "Memo1"; }
        }

        public TemplateType TemplateType
        {
            get { return TemplateType.String; }
        }

        public object Clone()
        {
            // MemberwiseClone copies the only stored field, the backing field of IsSimple, so the
            // clone starts with the same flag.
            return MemberwiseClone();
        }
    }
}
