/*
 * Defines a shape print control whose element is a 100 by 100 ellipse with a white fill and a
 * black outline of thickness 1. The element's Tag points back to this control instance, and the
 * other members return fixed metadata.
 */
using ZENRIREN.DoMain.Contract;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace ZENRIREN.DoMain.MEF
{
    public class PrintEllipse : IPrintControl
    {

        public object Clone()
        {
            return MemberwiseClone();
        }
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
            get { return "打印圆形"; }
        }

        public string Desc
        {
            get { return ""; }
        }

        public string Icon
        {
            get { return "/Images/竖线.png"; }
        }
        public ControlType ControlType
        {
            get { return ControlType.Shape; }
        }
        public TemplateType TemplateType
        {
            get { return TemplateType.Shape; }
        }
        public FrameworkElement GetElement()
        {
            Ellipse elipse = new Ellipse();
            elipse.StrokeThickness = 1;
            elipse.Fill = Brushes.White;
            elipse.Stroke = Brushes.Black;
            // Equal width and height make the ellipse a circle. 100 WPF units is 100/96 inch,
            // about 26.5 mm across.
            elipse.Width = 100;
            elipse.Height = 100;
            elipse.Tag = this;
            return elipse;
        }

        public string PropertyValue
        {
            get { return ""; }
        }
    }
}
