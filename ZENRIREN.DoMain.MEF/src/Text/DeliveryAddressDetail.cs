/*
 * Provides a text print control, exported through MEF under IPrintControl, whose element is a
 * Label showing the control's Name, a full-width colon and a masked sample address line. It is
 * styled black on white in a 12-unit font with a 0.4 border, and the Label's Tag points back to
 * this control.
 */
using ZENRIREN.DoMain.Contract;
using ZENRIREN.Utility;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.ComponentModel.Composition;

namespace ZENRIREN.DoMain.MEF.Text
{
    /// <summary>
    /// 发货人地址详情控件
    /// </summary>
    [Export(typeof(IPrintControl))]
    public class DeliveryAddressDetail : IPrintControl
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
            get { return "发货人地址详情"; }
        }

        public string Desc
        {
            get { return "发货详细地址示例：王** 152****0000 上海市 **区  **街道 **路 **弄 **号 **室"; }
        }

        public string Icon
        {
            get { return System.IO.Path.Combine(SystemPathHelper.RootPath, "MEF/PrintItemIcon/发货地址详情16x16.png"); }
        }
        public ControlType ControlType
        {
            get { return ControlType.Text; }
        }
        public FrameworkElement GetElement()
        {
            // The sample content repeats the masked example in Desc. Both are fixed strings, not
            // order data.
            Label text = new Label()
            {
                Content = $"{Name}：王** 152****0000 上海市 **区  **街道 **路 **弄 **号 **室",
                BorderThickness = new System.Windows.Thickness(0.4),
                BorderBrush = Brushes.Black,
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
            get { return "DeliveryAddressDetail"; }
        }
        public TemplateType TemplateType
        {
            // Most text controls here report String, but this one reports Print.
            get { return TemplateType.Print; }
        }

        public object Clone()
        {
            // MemberwiseClone copies the only stored field, the backing field of IsSimple, so the
            // clone starts with the same flag.
            return MemberwiseClone();
        }
    }
}
