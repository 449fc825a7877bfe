/*
 * BigScreenInfos wraps a list of BigScreenTradeInfo rows, each one trade with its ID, shop,
 * platform, province, paid amount and times kept as strings.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.Models
{
    public class BigScreenTradeInfo
    {
        public string province { get; set; }
        public string created { get; set; }
        /// <summary>
        /// payed_fee is the only numeric field in the row; it is a double.
        /// </summary>
        public double payed_fee { get; set; }
        public string cid { get; set; }
        public string modified { get; set; }
        public string shop_name { get; set; }
        public string platform { get; set; }
        public string tid { get; set; }
    }
    public class BigScreenInfos
    {
        public List<BigScreenTradeInfo> data { get; set; }
    }
}
