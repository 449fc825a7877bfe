namespace ZENRIREN.DoMain.Model.Models
{
    /// <summary>
    /// Links a trade number to the waybill number used for the import.
    /// </summary>
    public class ImportInfo
    {
        /// <summary>
        /// 发货id
        /// </summary>
        public string TradeNo { set; get; }

        /// <summary>
        /// 运单号
        /// </summary>
        public string DlyBillNo { set; get; }

    }
}
