/*
 * Button subclass with two ImageSource dependency properties, Source for the normal look and
 * HoverSource for hover, which its default style, looked up by this type, can display. Neither has
 * a default, so each is null until set.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;

namespace ZENRIREN.DoMain.Controls
{
    public class PPImageButton:Button
    {
        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register("Source", typeof(ImageSource), typeof(PPImageButton), null);

        public static readonly DependencyProperty HoverSourceProperty =
           DependencyProperty.Register("HoverSource", typeof(ImageSource), typeof(PPImageButton), null);


        /// <summary>
        /// ImageSource of Button when hover occur
        /// </summary>
        public ImageSource HoverSource
        {
            get { return (ImageSource)GetValue(HoverSourceProperty); }
            set { SetValue(HoverSourceProperty, value); }
        }

        /// <summary>
        /// ImageSource of Button
        /// </summary>
        public ImageSource Source
        {
            get { return (ImageSource)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        static PPImageButton()
        {
            // Registers PPImageButton as its own default style key, so the plain Button style is
            // not used.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PPImageButton), new FrameworkPropertyMetadata(typeof(PPImageButton)));
        }
    }
}
