/*
 * TreeViewItem subclass with a ToggleButtonVisibility property its template can bind to, plus its
 * own default style key.
 */
using System.Windows.Controls;
using System.Windows;

namespace ZENRIREN.DoMain.Controls
{
    public class PPTreeViewItem : TreeViewItem
    {
        /// <summary>
        /// With no metadata, the default is the first Visibility value, Visible.
        /// </summary>
        public static readonly DependencyProperty ToggleButtonVisibilityProperty =
            DependencyProperty.Register("ToggleButtonVisibility", typeof(Visibility), typeof(PPTreeViewItem), null);

        public Visibility ToggleButtonVisibility
        {
            get { return (Visibility)GetValue(ToggleButtonVisibilityProperty); }
            set { SetValue(ToggleButtonVisibilityProperty, value); }
        }

        static PPTreeViewItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PPTreeViewItem), new FrameworkPropertyMetadata(typeof(PPTreeViewItem)));
        }
    }
}
