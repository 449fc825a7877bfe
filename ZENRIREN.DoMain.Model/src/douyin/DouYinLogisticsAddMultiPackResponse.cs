/*
 * Holds the pack types for the multi-pack shipping request. Each DouYinPack names a carrier and
 * waybill and lists shipped_order_info entries, each giving an order id and a shipped quantity.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    /// <summary>
    /// 【发货】接口调用类
    /// </summary>
    public class shipped_order_info
    {
        public int shipped_num { get; set; }
        public string shipped_order_id { get; set; }
    }
    public class DouYinPack
    {
        public string company { get; set; }
        public string company_code { get; set; }
        public string logistics_code { get; set; }
        public string logistics_id { get; set; }
        public List<shipped_order_info> shipped_order_info { get; set; }
        
    }
}
