using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.Models
{
    /// <summary>
    /// In an error reply info is a plain string, while success replies carry an object there, so
    /// each shape needs its own type.
    /// </summary>
    public class FXWErrorResponse
    {
        public string result { get; set; }
        public string msg_code { get; set; }
        public string msg { get; set; }
        public string info { get; set; }
        public long shopex_time { get; set; }
    }

    /// <summary>
    /// Money fields mix types: price is a string while sale_price and discount_fee are decimal, so
    /// convert price before arithmetic.
    /// </summary>
    public class FxwOrderItem
    {
        ///SKU ID
        public string iid { get; set; }

        ///商品货号
        public string bn { get; set; }

        ///商品单价
        public string price { get; set; }

        ///商品标题
        public string name { get; set; }

        ///商品质量
        public string weight { get; set; }

        ///商品数量
        public int num { get; set; }

        /// <summary>
        /// As a decimal it reads 0 when the key is missing.
        /// </summary>
        public decimal total_item_fee { get; set; }


        ///商品属性 颜色:灰色;尺码:XXXL
        public string sku_properties { get; set; }

        ///已发货件数
        public int sendnum { get; set; }

        ///商品类型（goods:商品, giftcard:礼品卡）
        public string item_type { get; set; }

        ///市场价 产品
        public decimal sale_price { get; set; }

        ///子订单折扣价 
        public decimal discount_fee { get; set; }

        ///返点积分
        public string score { get; set; }

        ///商品状态 
        ///normal 正常 
        ///close 关闭 
        ///finish 完成 
        ///truncated 删除
        public string item_status { get; set; }
    }

    /// <summary>
    /// Mirrors the nested JSON, where order_items is an object whose item key holds the list.
    /// </summary>
    public class FxwOrderItems
    {
        public List<FxwOrderItem> item { get; set; }
    }

    /// <summary>
    /// status values here are upper case, while FxwOrderItem.item_status uses lower case.
    /// </summary>
    public class FxwOrder
    {
        public string iid { get; set; }
        public string title { get; set; } ///商品名称
        public string weight { get; set; } ///重量
        public string bn { get; set; }
        public string orders_bn { get; set; } ///主订单的编号
        public int items_num { get; set; } ///商品件数
        public decimal total_order_fee { get; set; }
        public string oid { get; set; } ///订单编号
        public string status { get; set; } ///状态 ：ACTIVE (有效)，TRUNCATED (删除) FINISH(完成)，CLOSED (关闭)
        public string type { get; set; } ///类型 ：商品 GOODS，赠品 GIFT

        public FxwOrderItems order_items { get; set; }
    }

    /// <summary>
    /// Same nesting for orders: an object whose order key holds the list.
    /// </summary>
    public class FxwOrders
    {
        public List<FxwOrder> order { get; set; }
    }

    /// <summary>
    /// Most fields stay strings even when numeric or boolean, so parse them before comparing or
    /// summing.
    /// </summary>
    public class FxwTrade
    {
        public string tid { get; set; } ///分销平台订单号
        public string dealer_order_id { get; set; } /// 经销平台单编号（经销单回传用） 3.0新增
        public string created { get; set; } ///创建时间
        public string modified { get; set; } ///修改时间
        public string lastmodify { get; set; } ///最后修改时间
        public string pay_time { get; set; } ///支付时间
        public string status { get; set; } ///状态 ：WAIT_BUYER_PAY(等买家付款)TRADE_CLOSED(交易关闭)TRADE_FINISHED(已完成)WAIT_SELLER_SEND_GOODS(等待发货)WAIT_BUYER_CONFIRM_GOODS(待收货确认)
        /// <summary>
        /// A code string, so compare with "2", not the number 2.
        /// </summary>
        public string pay_status { get; set; } ///付款状态: 0：未付款2：已付款3：部分付款
        /// <summary>
        /// Codes 1 and 4 both mean shipped, and 2, 3 and 9 are partial variants; a completion check
        /// must allow for more than one code.
        /// </summary>
        public string ship_status { get; set; } ///发货状态: 0：未发货   1：已发货   2：部分发货   3：部分发货（已完成）  4：已发货（已完成） 5：已取消6、部分退货 7、已退货 8、异常 9、部分仓储发货
        public string payed_fee { get; set; } ///已付金额
        /// <summary>
        /// Per its note, this is the order total minus freight, for example 120.00 - 10.00 =
        /// 110.00.
        /// </summary>
        public decimal total_goods_fee { get; set; } ///商品总额 (订单总额- 运费)
        public string total_trade_fee { get; set; } ///订单总额
        public string currency { get; set; } ///币种
        public string currency_rate { get; set; } ///币种汇率
        public string buyer_obtain_point_fee { get; set; } ///获得积分
        public string is_protect { get; set; } ///是否有保价：true、false
        public string protect_fee { get; set; } ///保价费
        public string discount_fee { get; set; } ///整单折扣金额的合计(等同于orders_discount_fee字段，被弃用，请使用orders_discount_fee代替)
        public string pmt_order { get; set; } ///整单优惠总金额
        public string pmt_goods { get; set; } ///子订单优惠总金额
        public string is_cod { get; set; } ///是否货到付款 ：true,false
        public string promotion_details { get; set; } ///促销条件及费用减免明细
        public decimal orders_discount_fee { get; set; } ///整单折扣金额的合计
        public string payment_tid { get; set; } ///支付单号
        public string payment_type { get; set; } ///支付方式ONLINE 在线支付 COD 货到付款 PX 面单付款
        public string orders_number { get; set; } ///托珠
        public string total_weight { get; set; } ///重量
        public string buyer_uname { get; set; } ///买家会员名
        public string buyer_name { get; set; } ///买家姓名
        public string buyer_phone { get; set; } ///电话号码（固定电话或者小灵通）
        public string buyer_mobile { get; set; } ///手机号码
        public string buyer_email { get; set; } ///邮箱
        public string buyer_zip { get; set; } ///邮编
        public string buyer_address { get; set; } ///地址
        public string buyer_state { get; set; } ///地区（省）
        public string buyer_city { get; set; } ///地区（市）
        public string buyer_district { get; set; } ///地区（区）
        public string receiver_name { get; set; } ///收货人（必填）
        public string receiver_phone { get; set; } ///手机号码
        public string receiver_mobile { get; set; } ///固定电话/小灵通
        public string receiver_state { get; set; } ///地区（省） -- 限制10字
        public string receiver_city { get; set; } ///地区（市） -- 限制10字
        public string receiver_district { get; set; } ///地区（区） -- 限制10字
        public string receiver_address { get; set; } ///地址
        public string receiver_zip { get; set; } ///邮编
        public string receiver_time { get; set; } ///送货时间
        /// <summary>
        /// Kept as a raw string, not as FxwOrders.
        /// </summary>
        public string orders { get; set; } ///子订单列表
        public decimal goods_discount_fee { get; set; } ///子订单折扣
        public string shipping_tid { get; set; } ///物流单号
        public string shipping_type { get; set; } ///配送方式
        public string shipping_fee { get; set; } ///物流费用
        public string has_invoice { get; set; } ///是否要发票
        public string invoice_title { get; set; } ///发票抬头
        public string invoice_fee { get; set; } ///发票费用
        public string pay_cost { get; set; } ///手续费
        public string buyer_memo { get; set; } ///买家留言
        public string trade_memo { get; set; } ///订单备注
        public string seller_name { get; set; } ///卖家姓名
        public string seller_phone { get; set; } ///卖家电话号码
        public string seller_mobile { get; set; } ///卖家手机号码
        public string seller_address { get; set; } ///卖家地址
        public string seller_zip { get; set; } ///卖家邮编
        public string seller_email { get; set; } ///卖家邮箱
        public string seller_state { get; set; } ///卖家省
        public string seller_city { get; set; } ///卖家市
        public string seller_district { get; set; } ///卖家区
        /// <summary>
        /// Kept as a raw string, not as Payment_Lists.
        /// </summary>
        public string payment_lists { get; set; } ///支付单信息
        public string order_source { get; set; } ///订单来源SELF，自有平台 HOMA，之家 TMALL天猫 TAOBAO淘宝 SUNING苏宁 PAIPAI拍拍 JD京东 GOMEW 国美网上商城
        public string logistics_no { get; set; } ///留作扩展
    }

    /// <summary>
    /// The trades are in data, with count alongside.
    /// </summary>
    public class FxwTradeInfo
    {
        public List<FxwTrade> data { get; set; }
        public int count { get; set; }

    }

    /// <summary>
    /// A success envelope: trades nest under info.data.
    /// </summary>
    public class FxwTrades
    {
        public string msg { get; set; }
        public string msg_code { get; set; }
        public string result { get; set; }
        public FxwTradeInfo info { get; set; }
        public long shopex_time { get; set; }
    }
}
