/*
 * Button that minimizes the window it is placed in: Loaded looks up and keeps the host window, and
 * each click sets that window's state to Minimized. CornerRadius is a plain dependency property
 * for the template to bind.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZENRIREN.DoMain.Controls
{
    public class MiniSizeButton : Button
    {
        private Window _hostWindow;
        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(MiniSizeButton), null);
        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        public MiniSizeButton()
            : base()
        {
            this.Click += new RoutedEventHandler(CloseButton_Click);
            this.Loaded += new RoutedEventHandler(CloseButton_Loaded);
        }
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            // Needs Loaded to have stored the window first; clicking when the window is already
            // minimized sets the same state again.
            this._hostWindow.WindowState = WindowState.Minimized;
        }
        private void CloseButton_Loaded(object sender, RoutedEventArgs e)
        {
            this._hostWindow = Window.GetWindow(this);
        }

        static MiniSizeButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MiniSizeButton), new FrameworkPropertyMetadata(typeof(MiniSizeButton)));
        }
    }
}
