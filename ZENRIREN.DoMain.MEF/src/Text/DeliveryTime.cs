/*
 * Provides a text print control for the seller's shipping time, exported through MEF under
 * IPrintControl. Its element is a Label showing the control's Name, a full-width colon and a fixed
 * sample timestamp, drawn black on white, with a Tag that points back to this control. The key it
 * reports, ConsignTime, is not the class name.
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
    /// 卖家发货时间控件
    /// </summary>
    [Export(typeof(IPrintControl))]
    public class DeliveryTime : IPrintControl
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
            get { return "发货时间"; }
        }

        public string Desc
        {
            get { return "即卖家发货时间"; }
        }

        public string Icon
        {
            get { return System.IO.Path.Combine(SystemPathHelper.RootPath, "MEF/PrintItemIcon/时间16x16.png"); }
        }

        public ControlType ControlType
        {
            get { return ControlType.Text; }
        }
        public FrameworkElement GetElement()
        {
            // BorderThickness 0.4 is less than half a WPF unit: 0.4/96 inch, about 0.1 mm.
            // FontSize 12 works out to 9 points.
            Label text = new Label()
            {
                Content = $"{Name}：2017-01-01 00:00:00",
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
            // This key differs from the class name, so any lookup by key must use ConsignTime and
            // not DeliveryTime.
            get { return "ConsignTime"; }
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
