/*
 * A WPF Border that shows a barcode as its background and can print the value as text.
 * DrawingImage must be called after DrawValue and BarCodeType are set. It builds a fresh encoder
 * for the current type, draws into a new DrawingGroup at the origin and wraps that in an
 * ImageBrush. OnRender adds the text on each render pass.
 */
namespace ZENRIREN.Utility
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// 绘制一维码的边框
    /// </summary>
    public class BarCodeBorder : Border
    {
        private BarCode _barCode;

        public string DrawValue { get; set; }

        public bool IsDrawText { get; set; }

        public BarCodeType BarCodeType { get; set; }
        public BarValueType BarValueType { get; set; }

        public BarCodeBorder()
        {
            // This runs in the constructor, before any property can be set, so BarCodeType still
            // has its default value here; the encoder is chosen again when the image is drawn.
            _barCode = BarCodeType == BarCodeType.Code128B ? (BarCode) new BarCode128B() : new BarCode128C();
        }

        public void DrawingImage()
        {
            // Any BarCodeType value other than Code128B selects BarCode128C.
            _barCode = BarCodeType == BarCodeType.Code128B ? (BarCode) new BarCode128B() : new BarCode128C();
            _barCode.Value = DrawValue;
            var drawingImage = new DrawingImage();
            var drawingGroup = new DrawingGroup();

            _barCode.DrawBarCode(drawingGroup, 0, 0);
            drawingImage.Drawing = drawingGroup;
            // The ImageBrush stretches the drawing to the border's size by default, so the drawn
            // bar widths are scaled rather than fixed pixels.
            Background = new ImageBrush(drawingImage);
        }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);

            if (IsDrawText)
            {
                // The text starts at y = ActualHeight, the bottom edge, and 25 units left of the
                // centre. DrawValue must not be null while IsDrawText is set, because
                // FormattedText requires text.
                dc.DrawText(new FormattedText(DrawValue,
                                              System.Globalization.CultureInfo.CurrentCulture,
                                              FlowDirection.LeftToRight, new Typeface("Tahoma"), 10,
                                              Brushes.Black),
                            new Point(ActualWidth/2 - 25, ActualHeight));
            }
        }
    }
}
