/*
 * Provides a text print control for a pickup code, exported through MEF under IPrintControl. Its
 * element is a Label showing the control's Name, a full-width colon and a fixed sample code, drawn
 * black on white in a 12-unit font with a 0.4 border. The Label's Tag points back to this control,
 * and PropertyValue reports the key Memo2.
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
    /// 取货码控件
    /// </summary>
    [Export(typeof(IPrintControl))]
    public class GotCode : IPrintControl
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
            get { return "取货码"; }
        }

        public string Desc
        {
            get { return "菜鸟裹裹取货码"; }
        }

        public string Icon
        {
            get { return System.IO.Path.Combine(SystemPathHelper.RootPath, "MEF/PrintItemIcon/取货码16x16.png"); }
        }
        public ControlType ControlType
        {
            get { return ControlType.Text; }
        }
        public FrameworkElement GetElement()
        {
            // The prefix is read from Name, so changing Name also changes the label text. Only the
            // part after the colon is a placeholder.
            Label text = new Label()
            {
                Content = $"{Name}：QFM789",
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
            // The Memo2 control returns this same key string.
            get { return "Memo2"; }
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
