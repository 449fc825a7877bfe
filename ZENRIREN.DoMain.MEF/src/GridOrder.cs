/*
 * Plain row record for the order grid: PrintGrid's columns bind to these property names, and
 * PrintGrid fills one sample row from it.
 */
namespace ZENRIREN.DoMain.MEF
{
    public class GridOrder
    {
        public int No { get; set; }
        public string ItemName { get; set; }
        public int DealCount { get; set; }
        public float DealPrice { get; set; }
        public string OrderNo { get; set; }

        public string ItemCode { get; set; }
        public float DiscountFee { get; set; }
        public string StockAttr { get; set; }
    }
}
