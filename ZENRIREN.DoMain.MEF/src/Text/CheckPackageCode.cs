/*
 * Provides a text print control, exported through MEF under IPrintControl, whose element is a
 * Label showing the control's Name, a full-width colon and a fixed sample code. The Label is drawn
 * black on white with a 0.4 border and 2 units of padding, and its Tag points back to this
 * control. The other members return fixed metadata.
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
    /// 对货码控件
    /// </summary>
    [Export(typeof(IPrintControl))]
    public class CheckPackageCode : IPrintControl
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
            get { return "对货码"; }
        }

        public string Desc
        {
            get { return "菜鸟裹裹对货码"; }
        }

        public string Icon
        {
            get { return System.IO.Path.Combine(SystemPathHelper.RootPath, "MEF/PrintItemIcon/对货16x16.png"); }
        }
        public ControlType ControlType
        {
            get { return ControlType.Text; }
        }
        public FrameworkElement GetElement()
        {
            // The prefix is read from the Name property, so the label always matches it. FontSize
            // 12 is in WPF units of 1/96 inch: 12/96 = 0.125 inch, or 9 points.
            Label text = new Label()
            {
                Content = $"{Name}：XD9902",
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
            // The Memo1 control returns this same key string.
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
