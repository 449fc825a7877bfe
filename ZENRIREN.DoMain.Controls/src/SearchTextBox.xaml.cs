/*
 * TextBox subclass for search input whose template provides a PPImageButton named ImageButton;
 * clicking that button raises the Search event. It also exposes a placeholder text and brush, a
 * search icon with its width and height, a close icon and a corner radius, all as dependency
 * properties with no metadata, for the template to bind to.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;

namespace ZENRIREN.DoMain.Controls
{
    [TemplatePart(Name = "ImageButton", Type = typeof(PPImageButton))]
    public class SearchTextBox:TextBox
    {
        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(SearchTextBox), null);

        /// <summary>
        /// Raised from the image button's click, with that button as sender rather than this text
        /// box, and with the click's RoutedEventArgs passed through.
        /// </summary>
        public event RoutedEventHandler Search;

        public static readonly DependencyProperty PlaceHolderProperty =
           DependencyProperty.Register("PlaceHolder", typeof(string), typeof(SearchTextBox), null);

        public static readonly DependencyProperty SearchIconProperty =
           DependencyProperty.Register("SearchIcon", typeof(ImageSource), typeof(SearchTextBox), null);

        /// <summary>
        /// 标识SearchIconWidth依赖属性。
        /// </summary>
        public static readonly DependencyProperty SearchIconWidthProperty =
            DependencyProperty.Register("SearchIconWidth", typeof(double), typeof(SearchTextBox), null);

        /// <summary>
        /// 标识SearchIconHeight依赖属性。
        /// </summary>
        public static readonly DependencyProperty SearchIconHeightProperty =
            DependencyProperty.Register("SearchIconHeight", typeof(double), typeof(SearchTextBox), null);

        public static readonly DependencyProperty CloseIconProperty =
           DependencyProperty.Register("CloseIcon", typeof(ImageSource), typeof(SearchTextBox), null);


        /// <summary>
        /// Typed as Brush and null by default, so the placeholder has no brush of its own until one
        /// is set.
        /// </summary>
        public static readonly DependencyProperty PlaceHolderForegroundProperty =
           DependencyProperty.Register("PlaceHolderForeground", typeof(Brush), typeof(SearchTextBox), null);

        /// <summary>
        /// Makes WPF look for the SearchTextBox style, which must contain the ImageButton part.
        /// </summary>
        static SearchTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SearchTextBox), new FrameworkPropertyMetadata(typeof(SearchTextBox)));
        }

        public Brush PlaceHolderForeground
        {
            get { return (Brush)GetValue(PlaceHolderForegroundProperty); }
            set { SetValue(PlaceHolderForegroundProperty, value); }
        }

        /// <summary>
        /// 搜索图标的宽度
        /// </summary>
        public double SearchIconWidth
        {
            get { return (double)GetValue(SearchIconWidthProperty); }
            set { SetValue(SearchIconWidthProperty, value); }
        }

        /// <summary>
        /// 搜索图标的高度
        /// </summary>
        public double SearchIconHeight
        {
            get { return (double)GetValue(SearchIconHeightProperty); }
            set { SetValue(SearchIconHeightProperty, value); }
        }


        /// <summary>
        /// 关闭图标
        /// </summary>
        public ImageSource CloseIcon
        {
            get { return (ImageSource)GetValue(CloseIconProperty); }
            set { SetValue(CloseIconProperty, value); }
        }


        /// <summary>
        /// 搜索图标的模板
        /// </summary>
        public ImageSource SearchIcon
        {
            get { return (ImageSource)GetValue(SearchIconProperty); }
            set { SetValue(SearchIconProperty, value); }
        }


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


        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The template must contain a PPImageButton named ImageButton; otherwise the cast
            // yields null and the subscription throws when the template is applied.
            var path = this.GetTemplateChild("ImageButton") as PPImageButton;
            // Subscribes on every template application; each call adds the handler to the button
            // in the newly applied template.
            path.Click += path_Click;
        }

        /// <summary>
        /// Forwards the image button's click to Search subscribers without changing the arguments;
        /// nothing is raised when no handler is attached.
        /// </summary>
        private void path_Click(object sender, RoutedEventArgs e)
        {
            if (Search != null)
            {
                Search.Invoke(sender, e);
            }
        }
    }
}
