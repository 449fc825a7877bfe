/*
 * Control with a Run and a Stop toggle button in its template that switch IsPlay and raise Play.
 * Each click sets IsPlay, moves to the matching view state and then raises Play with the new
 * value, so handlers see IsPlay already updated. OnApplyTemplate wires up both buttons and snaps
 * to the state that matches IsPlay; either part may be missing.
 */
using System;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows;

namespace ZENRIREN.DoMain.Controls
{
    [TemplateVisualState(Name = "Stop", GroupName = "ViewStates")]
    [TemplatePart(Name = "StopButton", Type = typeof(ToggleButton))]
    [TemplateVisualState(Name = "Run", GroupName = "ViewStates")]
    [TemplatePart(Name = "RunButton", Type = typeof(ToggleButton))]
    public class PlayButton : Control
    {
        /// <summary>
        /// Registered without a change callback, so setting IsPlay from code or a binding does not
        /// change the view state until the next click or template application.
        /// </summary>
        public static readonly DependencyProperty IsPlayProperty =
            DependencyProperty.Register("IsPlay", typeof(bool), typeof(PlayButton), null);

        public event EventHandler<PlayStateEventArgs> Play;

        public bool IsPlay
        {
            get { return (bool)GetValue(IsPlayProperty); }
            set { SetValue(IsPlayProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            var runButton = this.GetTemplateChild("RunButton") as ToggleButton;
            if (runButton != null)
            {
                runButton.Click += (s, e) =>
                {
                    IsPlay = true;
                    ChangeVisualState(IsPlay);
                    if (Play != null)
                    {
                        Play(this, new PlayStateEventArgs { IsPlay = IsPlay });
                    }
                };
            }

            var stopButton = this.GetTemplateChild("StopButton") as ToggleButton;
            if (stopButton != null)
            {
                stopButton.Click += (s, e) =>
                {
                    IsPlay = false;
                    ChangeVisualState(IsPlay);
                    if (Play != null)
                    {
                        Play(this, new PlayStateEventArgs { IsPlay = IsPlay });
                    }
                };
            }
            // Every template application starts in the state matching IsPlay without a transition.
            VisualStateManager.GoToState(this, IsPlay ? "Run" : "Stop", false);
        }

        /// <summary>
        /// The flag picks both the state and whether to animate: true goes to Run with transitions,
        /// false jumps to Stop without them.
        /// </summary>
        private void ChangeVisualState(bool tranform)
        {
            VisualStateManager.GoToState(this, tranform ? "Run" : "Stop", tranform);
        }

        static PlayButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PlayButton), new FrameworkPropertyMetadata(typeof(PlayButton)));
        }
    }
}
