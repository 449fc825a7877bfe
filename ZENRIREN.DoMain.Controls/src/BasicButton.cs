/*
 * Extends the WPF button with dependency properties that a control template can bind to: a corner
 * radius, an image source, a stroke thickness and a set of values that size, place, paint, fill
 * and show or hide a small "tip number" badge. The static constructor points the default style key
 * at this type, so the look comes from a style keyed to BasicButton. The instance constructor
 * listens for every routed left-button-down event, including ones already marked handled, and
 * passes each one on through the class's own MouseLeftButtonDown event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;

namespace ZENRIREN.DoMain.Controls
{
    [TemplatePart(Name = "Border", Type = typeof(Border))]
    public class BasicButton : Button
    {
        /// <summary>
        /// Every registration passes null metadata, so each property starts at its type's default:
        /// a zero CornerRadius or Thickness, 0.0 for the doubles, and null for the brushes, source
        /// and content.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(BasicButton), null);
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(ImageSource), typeof(BasicButton), null);
        public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register("StrokeThickness", typeof(double), typeof(BasicButton), null);
        public static readonly DependencyProperty TipNumberMarginProperty = DependencyProperty.Register("TipNumberMargin", typeof(Thickness), typeof(BasicButton), null);
        public static readonly DependencyProperty TipNumberWidthProperty = DependencyProperty.Register("TipNumberWidth", typeof(double), typeof(BasicButton), null);
        public static readonly DependencyProperty TipNumberHeightProperty = DependencyProperty.Register("TipNumberHeight", typeof(double), typeof(BasicButton), null);
        public static readonly DependencyProperty TipNumberBackgroundProperty = DependencyProperty.Register("TipNumberBackground", typeof(Brush), typeof(BasicButton), null);
        public static readonly DependencyProperty TipNumberBorderBrushProperty = DependencyProperty.Register("TipNumberBorderBrush", typeof(Brush), typeof(BasicButton), null);
        public static readonly DependencyProperty TipNumberBorderThicknessProperty = DependencyProperty.Register("TipNumberBorderThickness", typeof(double), typeof(BasicButton), null);
        /// <summary>
        /// Typed as object so the badge can hold a number, text or any other content the template
        /// presents.
        /// </summary>
        public static readonly DependencyProperty TipNumberContentProperty = DependencyProperty.Register("TipNumberContent", typeof(object), typeof(BasicButton), null);
        /// <summary>
        /// With no metadata this starts at Visible, the enum's zero value, so the badge shows
        /// unless a caller or style sets Hidden or Collapsed.
        /// </summary>
        public static readonly DependencyProperty TipNumberVisibilityProperty = DependencyProperty.Register("TipNumberVisibility", typeof(Visibility), typeof(BasicButton), null);
        /// <summary>
        /// Shares its name with the inherited routed event and hides it for code holding a
        /// BasicButton reference; handlers added here are plain delegates that only path_MouseEnter
        /// invokes.
        /// </summary>
        public event MouseButtonEventHandler MouseLeftButtonDown;

        public double StrokeThickness
        {
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }
        public Visibility TipNumberVisibility
        {
            get { return (Visibility)GetValue(TipNumberVisibilityProperty); }
            set { SetValue(TipNumberVisibilityProperty, value); }
        }
        public object TipNumberContent
        {
            get { return GetValue(TipNumberContentProperty); }
            set { SetValue(TipNumberContentProperty, value); }
        }
        public double TipNumberWidth
        {
            get { return (double)GetValue(TipNumberWidthProperty); }
            set { SetValue(TipNumberWidthProperty, value); }
        }
        public double TipNumberHeight
        {
            get { return (double)GetValue(TipNumberHeightProperty); }
            set { SetValue(TipNumberHeightProperty, value); }
        }
        public Brush TipNumberBorderBrush
        {
            get { return (Brush)GetValue(TipNumberBorderBrushProperty); }
            set { SetValue(TipNumberBorderBrushProperty, value); }
        }
        public double TipNumberBorderThickness
        {
            get { return (double)GetValue(TipNumberBorderThicknessProperty); }
            set { SetValue(TipNumberBorderThicknessProperty, value); }
        }
        public Brush TipNumberBackground
        {
            get { return (Brush)GetValue(TipNumberBackgroundProperty); }
            set { SetValue(TipNumberBackgroundProperty, value); }
        }
        public Thickness TipNumberMargin
        {
            get { return (Thickness)GetValue(TipNumberMarginProperty); }
            set { SetValue(TipNumberMarginProperty, value); }
        }

        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        public ImageSource Source
        {
            get { return (ImageSource)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        public BasicButton()
            : base()
        {
            // Button's own click handling marks left-button-down as handled, so an ordinary
            // subscription would miss it; passing true for handledEventsToo lets path_MouseEnter
            // run on each press.
            this.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(path_MouseEnter), true);
        }

        static BasicButton()
        {
            // Makes WPF look up the default style by the BasicButton type instead of Button's, so
            // a theme style keyed to this type supplies the template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BasicButton), new FrameworkPropertyMetadata(typeof(BasicButton)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }

        /// <summary>
        /// Raises the event declared above; the constructor subscribes this handler to the routed left-button-down event.
        /// </summary>
        private void path_MouseEnter(object sender, MouseButtonEventArgs e)
        {
            // The delegate stays null until a handler is attached; with none attached the press is
            // simply not forwarded.
            if (this.MouseLeftButtonDown != null)
            {
                this.MouseLeftButtonDown(sender, e);
            }
        }
    }
}
