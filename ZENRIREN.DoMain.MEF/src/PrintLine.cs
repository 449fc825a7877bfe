/*
 * Defines a line print control whose element is a horizontal black line, 100 units long and 1
 * thick, with a hand cursor and a Tag that points back to this control. ControlType reports Shape,
 * while TemplateType reports Line.
 */
using System.Windows;
using ZENRIREN.DoMain.Contract;

namespace ZENRIREN.DoMain.MEF
{
    /// <summary>
    /// 直线控件
    /// </summary>
    public class PrintLine : IPrintControl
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
            get { return "打印线条"; }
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
            get { return TemplateType.Line; }
        }
        public FrameworkElement GetElement()
        {
            System.Windows.Shapes.Line line = new System.Windows.Shapes.Line();
            line.Stroke = System.Windows.Media.Brushes.Black;
            // Both ends lie on Y = 0, running from X 0 to X 100, so the line is horizontal. Its
            // visible height comes only from the stroke thickness of 1.
            line.X1 = 0;
            line.Y1 = 0;
            line.X2 = 100;
            line.Y2 = 0;
            line.StrokeThickness = 1;
            line.Tag = this;
            line.Cursor = System.Windows.Input.Cursors.Hand;
            // A zero-degree rotation changes nothing visually. Because it is a LayoutTransform,
            // any other angle would be applied before layout.
            line.LayoutTransform = new System.Windows.Media.RotateTransform(0);
            return line;
        }

        public string PropertyValue
        {
            get { return ""; }
        }
    }
}
