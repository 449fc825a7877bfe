/*
 * Holds one payment phase: status, method, amount as double, phase number and pay time.
 */
namespace ZENRIREN.DoMain.Model.Models
{
    public class TradeTerm
    {
        public string payStatus { get; set; }

        public string payWay { get; set; }

        public double phasAmount { get; set; }

        public long phase { get; set; }

        public string payTime { get; set; }
    }
}
