/*
 * PddOrderResult returns total_count, a has_trade flag and pdp_tb_trade rows, each holding int
 * status codes, DateTime stamps and the raw PdpResponse text.
 */
using System;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.Models
{
    public class PddOrderResult
    {
        public int total_count { get; set; }
        public bool has_trade { get; set; }
        public List<pdp_tb_trade> trades { get; set; }
    }

    public class pdp_tb_trade
    {
        public int Id { get; set; }
        public string OrderSn { get; set; }
        public int GroupStatus { get; set; }
        public int OrderStatus { get; set; }
        public int RefundStatus { get; set; }
        public int ConfirmStatus { get; set; }
        public int TradeType { get; set; }
        public int MallId { get; set; }
        public DateTime ConfirmTime { get; set; }
        public DateTime UpdateAt { get; set; }
        public int PdpVersion { get; set; }
        public DateTime PdpCreated { get; set; }
        public DateTime PdpModified { get; set; }
        /// <summary>
        /// Kept as a string, so reading its contents needs a second parse by the caller.
        /// </summary>
        public string PdpResponse { get; set; }
    }
}
