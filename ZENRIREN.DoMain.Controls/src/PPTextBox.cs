/*
 * TextBox subclass that adds a PlaceHolder string and a CornerRadius for its template, with its
 * own default style key; PPValidateTextBox builds on it.
 */
using System.Windows.Controls;
using System.Windows;

namespace ZENRIREN.DoMain.Controls
{
    public class PPTextBox:TextBox
    {
        /// <summary>
        /// With no metadata, PlaceHolder starts as null and CornerRadius as all zeros, and no
        /// change callback runs when either is set.
        /// </summary>
        public static readonly DependencyProperty PlaceHolderProperty =
            DependencyProperty.Register("PlaceHolder", typeof(string), typeof(PPTextBox), null);

        public static readonly DependencyProperty CornerRadiusProperty =
           DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(PPTextBox), null);

        public string PlaceHolder
        {
            get { return (string)GetValue(PlaceHolderProperty); }
            set { SetValue(PlaceHolderProperty, value); }
        }

        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        static PPTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PPTextBox), new FrameworkPropertyMetadata(typeof(PPTextBox)));
        }
    }
}
