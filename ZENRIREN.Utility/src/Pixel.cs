/*
 * Converts lengths between screen pixels, millimetres and printer units using the screen's
 * horizontal DPI. Dpi reads that value through GDI on first use and caches it in _dpi. Millimetres
 * are computed as pixels / DPI × 25.4, since 25.4 mm is one inch.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace ZENRIREN.Utility
{
    public static class Pixel
    {
        private const Int32 LOGPIXELSX = 88;
        /// <summary>
        /// -1 means the DPI has not been read yet; any other value is returned directly by Dpi.
        /// </summary>
        private static int _dpi = -1;
        [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr CreateDC(string lpszDriver, string lpszDeviceName, string lpszOutput,
            IntPtr devMode);
        [DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern Boolean DeleteDC(IntPtr hdc);
        [DllImport("gdi32.dll", SetLastError = true)]
        private static extern Int32 GetDeviceCaps(IntPtr hdc,
            Int32 capindex);
        /// <summary>
        /// 获取屏幕的分辨率
        /// </summary>
        /// <returns></returns>
        public static int Dpi
        {
            get
            {
                if (_dpi != -1)
                    return _dpi;
                // 96 is stored before the query, so a failed CreateDC leaves 96 cached and later
                // reads do not retry. A GetDeviceCaps result of 0 is also replaced by 96.
                _dpi = 96; //默认的dpi，获取失败时使用
                IntPtr hdcscreen = CreateDC("DISPLAY", null, null, IntPtr.Zero);
                if (hdcscreen != IntPtr.Zero)
                {
                    _dpi = GetDeviceCaps(hdcscreen, LOGPIXELSX);
                    if (_dpi == 0)
                    {
                        _dpi = 96;
                        //使用96dpi作为默认值
                    }
                    DeleteDC(hdcscreen);
                }
                return _dpi;
            }
        }

        /// <summary>
        /// 像素转换为毫米
        /// </summary>
        /// <param name="pixel">像素数量</param>
        /// <returns></returns>
        public static double PixelToMM(this double pixel)
        {
            // At 96 DPI, 96 px gives 25.4 mm; at 144 DPI the same 96 px gives about 16.9 mm.
            return pixel/Dpi*25.4f;
        }
        
        public static float PixelToMM(this float pixel)
        {
            return pixel/Dpi*25.4f;
        }

        public static int PixelToMMForInt32(this double pixel)
        {
            // The cast truncates toward zero, so 50 px at 96 DPI (about 13.23 mm) becomes 13.
            return (int) (pixel/Dpi*25.4f);
        }

        /// <summary>
        /// 将Pixel转为打印的单位
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="printerDpi"></param>
        /// <returns></returns>
        public static System.Drawing.Rectangle RectPixel2Printer(System.Drawing.Rectangle rect, float printerDpi)
        {
            // Scales by the ratio of printer DPI to screen DPI, then Rectangle.Ceiling rounds each
            // component up. At 600/96 = 6.25, (10, 10, 100, 50) becomes (62.5, 62.5, 625, 312.5)
            // and then (63, 63, 625, 313).
            var f = printerDpi / Dpi;
            return System.Drawing.Rectangle.Ceiling(new System.Drawing.RectangleF(f * rect.Left, f * rect.Top, f * rect.Width, f * rect.Height));
        }


        /// <summary>
        /// 将毫米转为像素数量
        /// </summary>
        /// <param name="mm"></param>
        /// <returns></returns>
        public static double MMToPixel(this double mm)
        {
            return (mm/25.4f)*Dpi;
        }
        /// <summary>
        /// 将毫米转为像素数量
        /// </summary>
        /// <param name="mm"></param>
        /// <returns></returns>
        public static double MMToPixel(this float mm)
        {
            return (mm/25.4f)*Dpi;
        }

        public static double MMToPixel(this int mm)
        {
            // mm / 25.4f is float division, so whole millimetres are not truncated before scaling:
            // 10 mm at 96 DPI gives about 37.8 px.
            return (mm/25.4f)*Dpi;
        }

        public static int MMToInch(this float mm)
        {
            // Yields hundredths of an inch, rounded by Convert.ToInt32: 25.4 mm gives 100 and 10
            // mm gives 39.
            return Convert.ToInt32((mm * 100) / 25.4f);
        }

        

        public static RectangleF RectPixel2MM(float x, float y, float width, float height)
        {
            return new RectangleF(PixelToMM(x), PixelToMM(y), PixelToMM(width), PixelToMM(height));
        }

       

    }


    
}
