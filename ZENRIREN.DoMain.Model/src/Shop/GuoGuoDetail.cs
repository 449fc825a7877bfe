/*
 * Plain data holder that ties a TradeId and TdOrderId to a CpCode, MailNo and PrintData string.
 */
namespace ZENRIREN.DoMain.Model.Shop
{
    public class GuoGuoDetail
    {
        public long TradeId { get; set; }
        public long TdOrderId { get; set; }
        public string CpCode { get; set; }
        public string MailNo { get; set; }
        public string PrintData { get; set; }
    }
}
