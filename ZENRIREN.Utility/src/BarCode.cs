/*
 * Draws a one-dimensional barcode as black rectangles into a WPF DrawingGroup. DrawBarCode lays
 * out, left to right, the START pattern, one pattern per character of Value, the check pattern and
 * the STOP pattern. DrawSingleBar turns each digit string into alternating bars and gaps scaled by
 * LineWidth. Subclasses supply the Bars table and may override DrawValue, GetCheckCode, GetWidth
 * and GetLineWidth; the base class sets no table itself.
 */
using System.Collections.Specialized;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;
using System;
using System.Globalization;

namespace ZENRIREN.Utility
{
    /// <summary>
    /// 条形码基类
    /// </summary>
    public class BarCode
    {
        public Color BackColor;

        public short Direction;

        public short Height;

        public float LineWidth;

        public bool ShowText;

        public string Value;

        protected short BarHeight;
        /// <summary>
        /// Pattern table that maps keys, such as a character code or "START", to digit strings in
        /// which each digit is a module count.
        /// </summary>
        protected NameValueCollection Bars;

        protected short CharWidth;

        protected DrawingGroup DrawingGroupg;

        protected float Left;

     
        protected short MinBlankWidth;

        protected float Top;

        public BarCode()
        {
            DrawingGroupg = null;
            Left = 0F;
            Top = 0F;
            BarHeight = 60;
            MinBlankWidth = 0;
            CharWidth = 11;
            ShowText = true;
            Height = 60;
            Direction = 0;
            LineWidth = 1;
            BackColor = Colors.White;
        }

        /// <summary>
        /// Left is the running x position shared with DrawSingleBar, so each pattern starts where
        /// the previous one ended. A null Value draws nothing.
        /// </summary>
        public virtual void DrawBarCode(DrawingGroup drawingGroupg, int x, int y)
        {
            if (Value == null) return;

            Left = x + MinBlankWidth;

            Top = y;

            DrawingGroupg = drawingGroupg;

            BarHeight = Height;

            DrawSingleBar(Bars["START"]);

            DrawValue();

            DrawSingleBar(GetCheckCode()); //绘制校验码

            DrawSingleBar(Bars["STOP"]);
        }


        /// <summary>
        /// Divides the available width, less the blank margin on both sides, by the code's module
        /// count. Value.Length/2 is integer division, so "12345" counts as 2. For example, width
        /// 200 with "1234" and no margin gives 200 / (2*11 + 35) ≈ 3.51.
        /// </summary>
        protected virtual float GetLineWidth(int width)
        {
            return Convert.ToSingle(Convert.ToSingle(width - 2*MinBlankWidth)
                                    /
                                    (Convert.ToSingle(Convert.ToSingle(Value.Length/2)*CharWidth) + 35));
        }

        protected virtual void DrawSingleBar(string bar)
        {
            if (string.IsNullOrEmpty(bar))
                return;

            // Even positions are bars and odd positions are gaps. At LineWidth 1, "211214" draws a
            // 2-wide bar, skips 1, draws 1, skips 2, draws 1 and skips 4, moving Left by 11 in
            // total. An odd-length pattern ends with a bar and no trailing gap.
            for (int i = 0; i < bar.Length; i += 2)
            {
                char currentChar = bar[i];

                float barWidth = Int32.Parse(currentChar.ToString(CultureInfo.InvariantCulture))*LineWidth;

                var geometryDrawing = new GeometryDrawing
                    {
                        Brush = new SolidColorBrush(Colors.Black),
                        Geometry =
                            new RectangleGeometry(new Rect(new Point(Left, Top),
                                                           new Size(barWidth, BarHeight)))
                    };

                DrawingGroupg.Children.Add(geometryDrawing);

                Left += barWidth;

                if (i + 1 >= bar.Length)
                    continue;
                currentChar = bar[i + 1];
                Left += Int32.Parse(currentChar.ToString(CultureInfo.InvariantCulture))*LineWidth;
            }
        }

        protected virtual void DrawValue()
        {
            string value = Value;

            for (int j = 0; j <= value.Length - 1; j++)
            {
                char sa = value[j];
                int i = sa;

                // Each character is looked up by its decimal code, so 'A' uses key "65"; a
                // character with no entry throws.
                string bar = Bars[i.ToString(CultureInfo.InvariantCulture)];

                if (bar == null)
                    throw new Exception("Invalid\u00A0Char\u00A0" + sa);

                DrawSingleBar(bar);
            }
        }

        /// <summary>
        /// Empties and drops the table, after which this instance can no longer look up patterns to
        /// draw.
        /// </summary>
        public void Dispose()
        {
            if (Bars != null)
            {
                Bars.Clear();
                Bars = null;
            }
        }

        /// <summary>
        /// A null check pattern makes DrawSingleBar draw nothing.
        /// </summary>
        protected virtual string GetCheckCode()
        {
            return null;
        }

        public virtual int GetWidth()
        {
            return 200;
        }
    }
}
