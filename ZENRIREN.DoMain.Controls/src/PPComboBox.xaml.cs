/*
 * ComboBox subclass that adds a PlaceHolder string and declares Normal and Place foreground states
 * for its template. OnApplyTemplate keeps a reference to the template's PART_EditableTextBox and
 * attaches a TextChanged handler to it.
 */
using System;
using System.Windows.Controls;
using System.Windows;

namespace ZENRIREN.DoMain.Controls
{
    [TemplateVisualState(Name = "Normal", GroupName = "ForegroundStates")]
    [TemplateVisualState(Name = "Place", GroupName = "ForegroundStates")]
    public class PPComboBox:ComboBox
    {
        private TextBox _editableTextBox;
        public event EventHandler<TextChangedEventArgs> TextChange;

        public static readonly DependencyProperty PlaceHolderProperty =
           DependencyProperty.Register("PlaceHolder", typeof(string), typeof(PPComboBox), null);


        public string PlaceHolder
        {
            get { return (string)GetValue(PlaceHolderProperty); }
            set { SetValue(PlaceHolderProperty, value); }
        }

        static PPComboBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PPComboBox), new FrameworkPropertyMetadata(typeof(PPComboBox)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The template must supply a TextBox named PART_EditableTextBox; otherwise the field
            // is null and the subscription below throws when the template is applied.
            _editableTextBox = this.GetTemplateChild("PART_EditableTextBox") as TextBox;
            _editableTextBox.TextChanged += (s, e) =>
            {
            };
        }
    }
}
