/*
 * Extends PPTextBox, inheriting PlaceHolder and CornerRadius, and adds a ValidateValue string for
 * its template, with a default style keyed by its own type rather than by PPTextBox's.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZENRIREN.DoMain.Controls
{
    public class PPValidateTextBox : PPTextBox
    {
        public static readonly DependencyProperty ValidateValueProperty =
            DependencyProperty.Register("ValidateValue", typeof(string), typeof(PPValidateTextBox), null);

        public string ValidateValue
        {
            get { return (string)GetValue(ValidateValueProperty); }
            set { SetValue(ValidateValueProperty, value); }
        }

        static PPValidateTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PPValidateTextBox), new FrameworkPropertyMetadata(typeof(PPValidateTextBox)));
        }
    }
}
