/*
 * Pairs a tip's text with the URL it points to.
 */
namespace ZENRIREN.DoMain.Model.Models
{
    public class SystemTip
    {
        public string TipContent { get; set; }
        public string TipUrl { get; set; }
    }
}
