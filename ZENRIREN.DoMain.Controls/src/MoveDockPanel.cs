/*
 * DockPanel that lets the user drag its host window by pressing the left mouse button on it;
 * Loaded stores the window and each left-button press starts a drag move.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace ZENRIREN.DoMain.Controls
{
    public class MoveDockPanel : DockPanel
    {
        private Window _hostWindow;
        public MoveDockPanel()
        {
            this.MouseLeftButtonDown += new MouseButtonEventHandler(MoveBorder_MouseLeftButtonDown);
            this.Loaded += new RoutedEventHandler(MoveBorder_Loaded);
        }
        private void MoveBorder_Loaded(object sender, RoutedEventArgs e)
        {
            this._hostWindow = Window.GetWindow(this);
        }
        private void MoveBorder_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is down, so the press state is checked first.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this._hostWindow.DragMove();
            }
        }
    }
}
