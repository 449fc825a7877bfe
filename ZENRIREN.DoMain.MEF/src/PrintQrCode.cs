/*
 * Provides a QR code print control, exported through MEF under IPrintControl, whose element is a
 * 100 by 100 QrCodeBorder built from fixed sample content. The other members return fixed
 * metadata, and Clone gives a shallow copy that keeps IsSimple.
 */
using ZENRIREN.DoMain.Contract;
using System.Windows;
using ZENRIREN.Utility;
using System.Drawing;
using System.ComponentModel.Composition;

namespace ZENRIREN.DoMain.MEF
{
    /// <summary>
    /// 二维码控件
    /// </summary>
    [Export(typeof(IPrintControl))]
    public class PrintQrCode : IPrintControl
    {
        public object Clone()
        {
            return MemberwiseClone();
        }
        public bool IsShipShow
        {
            get { return false; }
        }
        public string Name
        {
            get { return "二维码"; }
        }

        public string Desc
        {
            get { return "二维码操作"; }
        }

        public string Icon
        {
            get { return System.IO.Path.Combine(SystemPathHelper.RootPath, "MEF/PrintItemIcon/二维码16x16.png"); }
        }
        public ControlType ControlType
        {
            get { return ControlType.QrCode; }
        }
        public TemplateType TemplateType
        {
            get { return TemplateType.QrCode; }
        }
        public FrameworkElement GetElement()
        {
            // Size is fully qualified because System.Windows, imported above, also defines a Size
            // type, and the bare name would be ambiguous with System.Drawing also imported. The
            // drawing size passed here and the WPF Width and Height set below are separate values,
            // and both are 100.
            var rabb = new QrCodeBorder("http://www.baidu.com/", new System.Drawing.Size(100, 100));
            rabb.Width = 100;
            rabb.Height = 100;
            return rabb;
        }

        public string PropertyValue
        {
            get
            {
                return "QrCode";
            }
        }


        public bool IsSimple
        {

            get; set;
        }
    }
}
