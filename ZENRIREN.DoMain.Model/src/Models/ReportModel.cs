/*
 * Pairs a price held as a double with a creation time held as a string.
 */
namespace ZENRIREN.DoMain.Model.Models
{
    public class ReportModel
    {
        public double Price { get; set; }
        public string CreateTime { get; set; }
    }
}
