/*
 * Pairs a display text with its numeric double value.
 */
namespace ZENRIREN.DoMain.Presentation.Model
{
    public class ScaleModel
    {
        public string DisplayValue { get; set; }

        public double Value { get; set; }
    }
}
