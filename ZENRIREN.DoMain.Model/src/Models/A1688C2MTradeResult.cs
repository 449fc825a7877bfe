/*
 * Single-trade reply: one ResultItem in result plus a success flag.
 */
namespace ZENRIREN.DoMain.Model.Models
{
    public class A1688C2MTradeResult : C2MBaseMessage
    {
        public ResultItem result { get; set; }
        public bool success { get; set; }
    }
}
