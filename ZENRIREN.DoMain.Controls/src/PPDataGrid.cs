/*
 * DataGrid subclass with an untyped SearchRow dependency property, null by default and able to
 * hold any object, that its template can bind to, plus its own default style key.
 */
using System.Windows.Controls;
using System.Windows;

namespace ZENRIREN.DoMain.Controls
{
    public class PPDataGrid:DataGrid
    {
        public static readonly DependencyProperty SearchRowProperty =
           DependencyProperty.Register("SearchRow", typeof(object), typeof(PPDataGrid), null);

        public object SearchRow
        {
            get { return (object)GetValue(SearchRowProperty); }
            set { SetValue(SearchRowProperty, value); }
        }

        static PPDataGrid()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PPDataGrid), new FrameworkPropertyMetadata(typeof(PPDataGrid)));
        }
    }
}
