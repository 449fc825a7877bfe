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
        /// 功能：图片路径
        /// </summary>
        public string ImagePath
        {
            get;
            set;
        }

        /// <summary>
        /// 功能：初始化图片控件
        /// </summary>
        public ImageBorder(string imagePath)
        {
            ImagePath = imagePath;
            Draw();
        }

        /// <summary>
        /// 功能：开始绘制处理
        /// </summary>
        public void Draw()
        {
            Background = new ImageBrush(new BitmapImage(new Uri(ImagePath, UriKind.RelativeOrAbsolute)));
        }
    }
}
