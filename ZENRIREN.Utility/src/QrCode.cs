/*
 * Renders text as a QR code bitmap with ZXing and turns it into a WPF ImageSource; QrCodeBorder
 * uses that image as its background brush. The GDI bitmap handle lives only between GetHbitmap and
 * DeleteObject, because CreateBitmapSourceFromHBitmap copies the pixels into the returned source.
 */
using System;
using System.Drawing;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Runtime.InteropServices;
using ZXing;
using ZXing.QrCode;
using ZXing.Common;

namespace ZENRIREN.Utility
{
    public class QrCode
    {
        public System.Windows.Media.ImageSource CreateQrCode(string content, int width, int height)
        {
            QrCodeEncodingOptions options = new QrCodeEncodingOptions
            {
                DisableECI = true,
                //设置内容编码
                CharacterSet = "UTF-8",  //设置二维码的宽度和高度
                Width = width,
                Height = height,
                Margin = 0
                //设置二维码的边距,单位不是固定像素
            };
            BarcodeWriter writer = new BarcodeWriter();
            writer.Format = BarcodeFormat.QR_CODE;
            writer.Options = options;

            // GetHbitmap allocates a GDI object that the garbage collector does not free, which is
            // why DeleteObject must release it once the copy is made.
            IntPtr handleBitmap = writer.Write(content).GetHbitmap();
            var imageSource = Imaging.CreateBitmapSourceFromHBitmap(
                handleBitmap,
                IntPtr.Zero,
                System.Windows.Int32Rect.Empty,
                BitmapSizeOptions.FromEmptyOptions());
            DeleteObject(handleBitmap);
            return imageSource;
        }

        [DllImport("gdi32")]
        private static extern int DeleteObject(IntPtr o);
    }

    /// <summary>
    /// 功能：二维码控件
    /// </summary>
    public class QrCodeBorder : System.Windows.Controls.Border
    {
        /// <summary>
        /// 功能：需要绘制二维码的值
        /// </summary>
        public string DrawValue
        {
            get;
            set;
        }

        /// <summary>
        /// 功能：需要绘制的区域
        /// </summary>
        public Size Size
        {
            get;
            set;
        }

        /// <summary>
        /// 功能：初始化二维码控件
        /// </summary>
        /// <param name="drawValue"></param>
        /// <param name="size"></param>
        public QrCodeBorder(string drawValue, Size size)
        {
            DrawValue = drawValue;
            this.Size = size;
            Draw();
        }

        /// <summary>
        /// 功能：开始绘制处理
        /// </summary>
        public void Draw()
        {
            // The constructor calls Draw once, so later changes to DrawValue or Size have no
            // visible effect until Draw is called again. A null DrawValue is replaced by a fixed
            // default string before encoding.
            Background = new ImageBrush(new QrCode().CreateQrCode(DrawValue ?? "http://www.baidu.com/", Size.Width,Size.Height ));    

        }
    }
}
