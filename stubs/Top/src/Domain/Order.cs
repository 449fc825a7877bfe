// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
namespace Top.Api.Domain
{
    /// <summary>
    /// An order line of a trade: the item, its count and amounts, its state, and once shipped the
    /// courier code (logistics_company) and waybill number (invoice_no).
    /// </summary>
    public class Order
    {
        public long Oid { get; set; }

        public string Status { get; set; }

        public long NumIid { get; set; }

        public string Title { get; set; }

        public string OuterIid { get; set; }

        public string OuterSkuId { get; set; }

        public string SkuPropertiesName { get; set; }

        public long Num { get; set; }

        public string Price { get; set; }

        public string Payment { get; set; }

        public string ConsignTime { get; set; }

        public string LogisticsCompany { get; set; }

        public string InvoiceNo { get; set; }
    }
}
