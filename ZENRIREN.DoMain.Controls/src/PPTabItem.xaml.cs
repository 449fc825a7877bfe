/*
 * TabItem subclass that adds header icon settings and an untyped TabMenu slot as dependency
 * properties for its template. It keeps separate icons for mouse enter and mouse leave, along with
 * the icon's width, height and margin. The attributes declare two Image parts and Enter/Leave view
 * states, but this class neither fetches those parts nor calls the visual state manager, so any
 * use of them has to come from the template.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;

namespace ZENRIREN.DoMain.Controls
{
    [TemplatePart(Name = "TabHeaderMouseEnter", Type = typeof(Image))]
    [TemplateVisualState(Name = "Leave", GroupName = "ViewStates")]
    [TemplatePart(Name = "TabHeaderMouseLeave", Type = typeof(Image))]
    [TemplateVisualState(Name = "Enter", GroupName = "ViewStates")]
    public class PPTabItem:TabItem
    {

        /// <summary>
        /// Typed as object, so any content or menu instance can be assigned; it defaults to null.
        /// </summary>
        public static readonly DependencyProperty TabMenuProperty =
            DependencyProperty.Register("TabMenu", typeof(object), typeof(PPTabItem), null);

        /// <summary>
        /// Registered without metadata, like every property here, so both header icons start as
        /// null.
        /// </summary>
        public static readonly DependencyProperty TabHeaderMouseEnterIconProperty =
           DependencyProperty.Register("TabHeaderMouseEnterIcon", typeof(ImageSource), typeof(PPTabItem), null);

        public static readonly DependencyProperty TabHeaderMouseLeaveIconProperty =
           DependencyProperty.Register("TabHeaderMouseLeaveIcon", typeof(ImageSource), typeof(PPTabItem), null);

        /// <summary>
        /// With no metadata, both size properties default to 0 and the margin to a zero Thickness.
        /// </summary>
        public static readonly DependencyProperty TabHeaderIconWidthProperty =
         DependencyProperty.Register("TabHeaderIconWidth", typeof(double), typeof(PPTabItem), null);

        public static readonly DependencyProperty TabHeaderIconHeightProperty =
         DependencyProperty.Register("TabHeaderIconHeight", typeof(double), typeof(PPTabItem), null);

        public static readonly DependencyProperty TabIconMarginProperty =
         DependencyProperty.Register("TabIconMargin", typeof(Thickness), typeof(PPTabItem), null);

        public Thickness TabIconMargin
        {
            get { return (Thickness)GetValue(TabIconMarginProperty); }
            set { SetValue(TabIconMarginProperty, value); }
        }

        public double TabHeaderIconWidth
        {
            get { return (double)GetValue(TabHeaderIconWidthProperty); }
            set { SetValue(TabHeaderIconWidthProperty, value); }
        }

        public double TabHeaderIconHeight
        {
            get { return (double)GetValue(TabHeaderIconHeightProperty); }
            set { SetValue(TabHeaderIconHeightProperty, value); }
        }


        public ImageSource TabHeaderMouseEnterIcon
        {
            get { return (ImageSource)GetValue(TabHeaderMouseEnterIconProperty); }
            set { SetValue(TabHeaderMouseEnterIconProperty, value); }
        }


        public ImageSource TabHeaderMouseLeaveIcon
        {
            get { return (ImageSource)GetValue(TabHeaderMouseLeaveIconProperty); }
            set { SetValue(TabHeaderMouseLeaveIconProperty, value); }
        }


        public object TabMenu
        {
            get { return (object)GetValue(TabMenuProperty); }
            set { SetValue(TabMenuProperty, value); }
        }

        static PPTabItem()
        {
            // Without a style keyed by PPTabItem, the item gets no default template of its own.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PPTabItem), new FrameworkPropertyMetadata(typeof(PPTabItem)));
        }
    }
}
