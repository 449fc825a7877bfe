/*
 * Provides a custom image print control, exported through MEF under IPrintControl. GetElement
 * returns a 100 by 100 ImageBorder built from a fixed relative image path. The other members
 * return fixed metadata, and Clone gives a shallow copy that keeps IsSimple.
 */
using ZENRIREN.DoMain.Contract;
using System.Windows;
using ZENRIREN.Utility;
using System.ComponentModel.Composition;

namespace ZENRIREN.DoMain.MEF
{
    /// <summary>
    /// 图片控件
    /// </summary>
    [Export(typeof(IPrintControl))]
    public class PrintImage : IPrintControl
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
            get { return "自定义图片"; }
        }

        public string Desc
        {
            get { return "自定义图片(用户自定义图片打印)"; }
        }

        public string Icon
        {
            get { return System.IO.Path.Combine(SystemPathHelper.RootPath, "MEF/PrintItemIcon/图片16x16.png"); }
        }
        public ControlType ControlType
        {
            get { return ControlType.Image; }
        }
        public TemplateType TemplateType
        {
            get { return TemplateType.Image; }
        }
        public FrameworkElement GetElement()
        {
            // The path here is a root-relative string passed as is, while Icon joins its path onto
            // SystemPathHelper.RootPath. The two therefore locate their image files in different
            // ways.
            ImageBorder img = new ImageBorder("/Images/图片16x16.png");
            img.Width = 100;
            img.Height = 100;
            return img;
        }

        public string PropertyValue
        {
            get
            {
                return "Image";
            }
        }


        public bool IsSimple
        {

            get; set;
        }
    }
}
