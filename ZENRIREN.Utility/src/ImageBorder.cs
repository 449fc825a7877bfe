/*
 * Shows a picture as a Border's background, loaded from the path given to the constructor.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ZENRIREN.Utility
{
    /// <summary>
    /// 功能：图片控件，背景为所给路径的图片
    /// </summary>
    public class ImageBorder : Border
    {
        /// <summary>
        /// 功能：初始化图片控件
        /// </summary>
        public ImageBorder(string imagePath)
        {
            // RelativeOrAbsolute accepts either a full path or URI or a relative one.
            Background = new ImageBrush(new BitmapImage(new Uri(imagePath, UriKind.RelativeOrAbsolute)));
        }
    }
}
