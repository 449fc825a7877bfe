/*
 * Provides a text print control for the time a document is printed, exported through MEF under
 * IPrintControl. Its element is a Label showing the control's Name, a full-width colon and a fixed
 * sample timestamp, drawn black on white in a 12-unit font with a 0.4 border. The Label's Tag
 * points back to this control, and PropertyValue reports the key PrintTime.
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
    /// 打印时间控件
    /// </summary>
    [Export(typeof(IPrintControl))]
    public class PrintTime : IPrintControl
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
            get { return "打印时间"; }
        }

        public string Desc
        {
            get { return "即发货单、快递单打印时间"; }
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
            // The sample timestamp here is the same fixed text that DeliveryTime shows. Only the
            // Name prefix tells the two labels apart.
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
            // Unlike DeliveryTime's ConsignTime, this key matches the class name.
            get { return "PrintTime"; }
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
