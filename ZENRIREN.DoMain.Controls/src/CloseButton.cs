/*
 * Button that closes the window it sits in: on Loaded it finds its host window and keeps it, and a
 * click calls Close on that stored window. CornerRadius only carries a value for the template to
 * bind.
 */
using System.Windows;
using System.Windows.Controls;


namespace ZENRIREN.DoMain.Controls
{
    public class CloseButton:Button
    {
        private Window _hostWindow;
        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(CloseButton), null);
        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        public CloseButton()
            : base()
        {
            this.Click += new RoutedEventHandler(CloseButton_Click);
            this.Loaded += new RoutedEventHandler(CloseButton_Loaded);
        }
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            // Relies on Loaded having run first, since _hostWindow stays null until then.
            this._hostWindow.Close();
        }
        private void CloseButton_Loaded(object sender, RoutedEventArgs e)
        {
            this._hostWindow = Window.GetWindow(this);
        }

        static CloseButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CloseButton), new FrameworkPropertyMetadata(typeof(CloseButton)));
        }
    }
}
