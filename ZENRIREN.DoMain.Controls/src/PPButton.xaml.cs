/*
 * Button subclass that adds CornerRadius and HoverBrush dependency properties for its template to
 * bind to; HoverBrush holds a Color, not a Brush. Both are registered without metadata, so they
 * default to a zero CornerRadius and the default Color value.
 */
using System.Windows;
using System.Windows.Media;

namespace ZENRIREN.DoMain.Controls
{
    public class PPButton:System.Windows.Controls.Button
    {

        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(PPButton), null);

        public static readonly DependencyProperty HoverBrushProperty =
           DependencyProperty.Register("HoverBrush", typeof(Color), typeof(PPButton), null);

        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        public Color HoverBrush
        {
            get { return (Color)GetValue(HoverBrushProperty); }
            set { SetValue(HoverBrushProperty, value); }
        }


        static PPButton()
        {
            // Makes WPF look for a default style keyed by PPButton rather than by Button.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PPButton), new FrameworkPropertyMetadata(typeof(PPButton)));
        }
    }
}
