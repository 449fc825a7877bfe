/*
 * Control that toggles IsMax from either of two toggle buttons in its template and reflects IsMax
 * in a view state. A change callback on IsMax updates the state on every change, whether it comes
 * from clicks, bindings or code. IsMax true selects the state named Normal, and false selects the
 * state named Max.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace ZENRIREN.DoMain.Controls
{
    [TemplateVisualState(Name = "Normal", GroupName = "ViewStates")]
    [TemplatePart(Name = "MaxButton", Type = typeof(ToggleButton))]
    [TemplateVisualState(Name = "Max", GroupName = "ViewStates")]
    [TemplatePart(Name = "NormalButton", Type = typeof(ToggleButton))]
    public class SizeButton : Control
    {
        /// <summary>
        /// Registered with a change callback, so setting IsMax through a binding or SetValue also
        /// updates the visual state.
        /// </summary>
        public static DependencyProperty IsMaxProperty =
            DependencyProperty.Register("IsMax", typeof(bool), typeof(SizeButton),
                new PropertyMetadata(false, (d, e) => ((SizeButton)d).ChangeVisualState(true)));

        public bool IsMax
        {
            get { return (bool)GetValue(IsMaxProperty); }
            set { SetValue(IsMaxProperty, value); }
        }


        private void ChangeVisualState(bool userTransitions)
        {
            // Example: with IsMax false the control goes to Max; after a click sets IsMax to true,
            // it goes to Normal.
            VisualStateManager.GoToState(this, IsMax ? "Normal" : "Max", userTransitions);
        }

        static SizeButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SizeButton), new FrameworkPropertyMetadata(typeof(SizeButton)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            var normalBtn = GetTemplateChild("NormalButton") as ToggleButton;
            if (normalBtn != null)
            {
                normalBtn.Click += (s, e) =>
                {
                    // Both buttons flip IsMax the same way; the property callback already updates
                    // the state, and the call that follows repeats it with the same result.
                    this.IsMax = !this.IsMax;
                    ChangeVisualState(true);
                };
            }

            var maxBtn = GetTemplateChild("MaxButton") as ToggleButton;
            if (maxBtn != null)
            {
                maxBtn.Click += (s, e) =>
                {
                    this.IsMax = !this.IsMax;
                    ChangeVisualState(true);
                };
            }
            // Applies the current state without transitions each time a template is applied.
            ChangeVisualState(false);
        }
    }
}
