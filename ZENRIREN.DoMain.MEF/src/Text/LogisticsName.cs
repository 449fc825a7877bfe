/*
 * Provides a text print control for the logistics company name, exported through MEF under
 * IPrintControl. Its element is a Label showing the control's Name, a full-width colon and a fixed
 * sample company name, drawn black on white, with a Tag that points back to this control. It
 * reports the key Logistics and the template type Print.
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
    /// 物流公司控件
    /// </summary>
    [Export(typeof(IPrintControl))]
    public class LogisticsName : IPrintControl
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
            get { return "物流公司"; }
        }

        public string Desc
        {
            get { return "即物流公司名称"; }
        }

        public string Icon
        {
            get { return System.IO.Path.Combine(SystemPathHelper.RootPath, "MEF/PrintItemIcon/物流16x16.png"); }
        }

        public ControlType ControlType
        {
            get { return ControlType.Text; }
        }
        public TemplateType TemplateType
        {
            // Like DeliveryAddressDetail, this control reports Print, while the other text
            // controls such as Memo1 and PrintTime report String.
            get { return TemplateType.Print; }
        }
        public FrameworkElement GetElement()
        {
            // FontSize 12 is in units of 1/96 inch: 12/96 = 0.125 inch, or 9 points. The padding
            // of 2 adds 2/96 inch on each side.
            Label text = new Label()
            {
                Content = $"{Name}：中通快递",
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
            get { return "Logistics"; }
        }

        public object Clone()
        {
            // MemberwiseClone copies the only stored field, the backing field of IsSimple, so the
            // clone starts with the same flag.
            return MemberwiseClone();
        }
    }
}
