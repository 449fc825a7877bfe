/*
 * Buyer contact inside C2MBaseInfo: name, mobile and an address split into province, city, area,
 * town and street, plus caid and oaid strings kept as received.
 */
namespace ZENRIREN.DoMain.Model.Models
{
    public class C2MBuyerContact
    {
        public string address { get; set; }
        public string area { get; set; }
        public string city { get; set; }
        public string mobile { get; set; }
        public string name { get; set; }
        public string province { get; set; }
        public string town { get; set; }
        public string caid { get; set; }
        public string oaid { get; set; }
    }
}
