/*
 * Button that toggles its host window between maximized and normal and shows which state the
 * window is in through the "Max" and "Normal" visual states. Loaded stores the host window and
 * sets the initial visual state; each click flips the window state and then updates the visual
 * state, so Loaded must run before any click.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZENRIREN.DoMain.Controls
{
    [TemplateVisualState(Name = "Normal", GroupName = "ViewStates")]
    [TemplateVisualState(Name = "Max", GroupName = "ViewStates")]
    public class MaxSizeButton : Button
    {
        private Window _hostWindow;
        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(MaxSizeButton), null);
        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        public MaxSizeButton()
            : base()
        {
            this.Click += new RoutedEventHandler(CloseButton_Click);
            this.Loaded += new RoutedEventHandler(CloseButton_Loaded);
        }
        private void ChangeViewState(bool userTrans)
        {
            // A minimized window matches neither branch, so the visual state is left as it was.
            if (this._hostWindow.WindowState == WindowState.Maximized)
            {
                VisualStateManager.GoToState(this, "Max", userTrans);
            }
            else if (this._hostWindow.WindowState == WindowState.Normal)
            {
                VisualStateManager.GoToState(this, "Normal", userTrans);
            }
        }
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            if (this._hostWindow.WindowState == WindowState.Maximized)
            {
                this._hostWindow.WindowState = WindowState.Normal;
            }
            else if (this._hostWindow.WindowState == WindowState.Normal)
            {
                this._hostWindow.WindowState = WindowState.Maximized;
            }
            // Runs after the change, so a click on a normal window sets Maximized and then enters
            // "Max" with transitions played; on load, false jumps straight to the state.
            ChangeViewState(true);
        }
        private void CloseButton_Loaded(object sender, RoutedEventArgs e)
        {
            this._hostWindow = Window.GetWindow(this);
            ChangeViewState(false);
        }

        static MaxSizeButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MaxSizeButton), new FrameworkPropertyMetadata(typeof(MaxSizeButton)));
        }
    }
}
