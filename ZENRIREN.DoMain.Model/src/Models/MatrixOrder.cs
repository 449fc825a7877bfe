/*
 * Holds one order of a MatrixTrades trade and wraps its items in MatrixOrderItems. Here the ids
 * oid and iid are strings, unlike the long-typed ids of MatrixEcshopOrder.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.Models
{
    public class MatrixOrder
    {
        public string status { get; set; }
        public string logistics_company { get; set; }
        public string total_order_fee { get; set; }
        public string weight { get; set; }
        public string title { get; set; }
        public string discount_fee { get; set; }
        public string type { get; set; }
        public string bn { get; set; }
        public string oid { get; set; }
        public string logistics_code { get; set; }
        public MatrixOrderItems order_items { get; set; }
        public string price { get; set; }
        public bool is_oversold { get; set; }
        public string cid { get; set; }
        public string type_alias { get; set; }
        public string sale_price { get; set; }
        public int items_num { get; set; }
        public string iid { get; set; }
    }

    public class MatrixOrderItems
    {
        /// <summary>
        /// The list is named order_item and starts null, so both levels need a null check before
        /// iterating.
        /// </summary>
        public List<MatrixOrderItem> order_item { get; set; }
    }
}
