/*
 * Holds a decrypt reply on top of the shared C2M message base. It carries a success flag and a
 * result with one trade contact (name, phones and split address) plus two invoke-day counters.
 */
namespace ZENRIREN.DoMain.Model.Models
{
    public class A1688C2MDecyrptRecevierResult:C2MBaseMessage
    {
        public A1688C2MDecyrptResult result { get; set; }
        public bool success { get; set; }
    }

    public class A1688C2MDecyrptResult
    {
        public Ascptradecontact ascpTradeContact { get; set; }
        /// <summary>
        /// Reported together with totalInvokeDayCount; nothing here checks one against the other.
        /// </summary>
        public int remainInvokeDayCount { get; set; }
        public int totalInvokeDayCount { get; set; }
    }

    public class Ascptradecontact
    {
        public string name { get; set; }
        public string mobile { get; set; }
        public string phone { get; set; }
        public string province { get; set; }
        public string city { get; set; }
        public string area { get; set; }
        public string town { get; set; }
        public string address { get; set; }
        public string zip { get; set; }
    }

}
