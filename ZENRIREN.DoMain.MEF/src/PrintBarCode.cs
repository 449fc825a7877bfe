/*
 * Provides a Code128 barcode print control, exported through MEF under IPrintControl. GetElement
 * builds a 100 by 30 BarCodeBorder that draws the value "TradeNo" with its text shown, renders it
 * and returns it. The other members return fixed metadata, and Clone gives a shallow copy that
 * keeps IsSimple.
 */
using ZENRIREN.DoMain.Contract;
using ZENRIREN.Utility;
using System.Windows;
using System.ComponentModel.Composition;

namespace ZENRIREN.DoMain.MEF
{
    /// <summary>
    /// 条码控件
    /// </summary>
    [Export(typeof(IPrintControl))]
    public class PrintBarCode : IPrintControl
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
            get { return "条形码"; }
        }

        public string Desc
        {
            get { return "条形码操作"; }
        }

        public string Icon
        {
            get { return System.IO.Path.Combine(SystemPathHelper.RootPath, "MEF/PrintItemIcon/条形码16x16.png"); }
        }
        public ControlType ControlType
        {
            get { return ControlType.BarCode; }
        }
        public TemplateType TemplateType
        {
            get { return TemplateType.BarCode; }
        }
        public FrameworkElement GetElement()
        {
            var barcode = new BarCodeBorder()
            {
                Width = 100,
                Height = 30,
                IsDrawText = true,
                DrawValue = "TradeNo",
                BarCodeType = BarCodeType.Code128
            };
            // This runs after the object initializer has finished, so every property set above is
            // already in place when the image is drawn.
            barcode.DrawingImage();
            return barcode;
        }

        public string PropertyValue
        {
            get { return "BarCode"; }
        }


        public bool IsSimple
        {

            get; set;
        }
    }
}
