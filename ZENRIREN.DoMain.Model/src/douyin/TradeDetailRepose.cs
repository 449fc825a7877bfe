/*
 * Reply shapes for the order-detail call. DouyinTradeDetailResponse adds a data property whose
 * shop_order_detail carries the order as a DouYinTrade. ShopOrderDetail and its helper classes
 * describe the full order JSON: timestamps as longs, money amounts as ints, the address split into
 * province, city, town and street, discounts grouped by party, and presale payment phases in a
 * list.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    /// <summary>
    /// 订单详情响应
    /// </summary>
    public class DouyinTradeDetailResponse : DouYinResponse<DouyinTradeDetailResponse>
    {
        /// <summary>
        /// Wraps the payload one level deeper: the order sits at data.shop_order_detail, not
        /// directly under data.
        /// </summary>
        public DouyinTradeDetailResult data { get; set; }
    }


    /// <summary>
    /// Holder for the single order object returned under data.
    /// </summary>
    public class DouyinTradeDetailResult
    {
        public DouYinTrade shop_order_detail { get; set; }
    }

    #region 
    /// <summary>
    /// Flat order record. Time fields such as create_time, pay_time and ship_time are long
    /// integers, and money fields are int amounts. Codes such as b_type and biz come with parallel
    /// *_desc text fields.
    /// </summary>
    public class ShopOrderDetail
    {
        public int app_id { get; set; }
        /// <summary>
        /// b_type is an integer code with its display text in b_type_desc; neither is checked by
        /// this class.
        /// </summary>
        public int b_type { get; set; }
        public string b_type_desc { get; set; }
        public int biz { get; set; }
        /// <summary>
        /// 预售类型0非预售1全款预售2定金预售3全额预售
        /// </summary>
        public string biz_desc { get; set; }
        /// <summary>
        /// 买家留言
        /// </summary>
        public string buyer_words { get; set; }
        /// <summary>
        /// 订单取消原因
        /// </summary>
        public string cancel_reason { get; set; }
        public string channel_payment_no { get; set; }
        /// <summary>
        /// Long, unlike the string create_time in Order_Info of the refund reply, so the two cannot
        /// be compared without conversion.
        /// </summary>
        public long create_time { get; set; }
        /// <summary>
        /// A separate string from open_id further down; the two are not linked by any code here.
        /// </summary>
        public string doudian_open_id { get; set; }
        /// <summary>
        /// 加密过的收件人姓名
        /// </summary>
        public string encrypt_post_receiver { get; set; }
        /// <summary>
        /// 加密过的收件人手机号
        /// </summary>
        public string encrypt_post_tel { get; set; }
        /// <summary>
        /// exp_ship_time and finish_time are long integers like create_time; no conversion to
        /// DateTime happens in this class.
        /// </summary>
        public long exp_ship_time { get; set; }
        public long finish_time { get; set; }
        /// <summary>
        /// 物流信息
        /// </summary>
        public List<Logistics_Info> logistics_info { get; set; }
        /// <summary>
        /// 订单大状态
        /// </summary>
        public int main_status { get; set; }
        /// <summary>
        /// 订单大状态文本
        /// </summary>
        public string main_status_desc { get; set; }
        /// <summary>
        /// 订单价格改价金额
        /// </summary>
        public int modify_amount { get; set; }
        /// <summary>
        /// 订单运费改价金额
        /// </summary>
        public int modify_post_amount { get; set; }
        /// <summary>
        /// 用户对应的dy_open_id
        /// </summary>
        public string open_id { get; set; }
        /// <summary>
        /// 订单金额（分）
        /// </summary>
        public int order_amount { get; set; }
        /// <summary>
        /// 主订单操作超时时间(未确认订单-确认超时时间;未支付订单-支付超时时间;已支付订单-发货超时时间)
        /// </summary>
        public int order_expire_time { get; set; }
        /// <summary>
        /// 订单id
        /// </summary>
        public string order_id { get; set; }
        /// <summary>
        /// 订单风险等级 1：低风险订单 2：中风险订单3：高风险订单 4:暂停发货
        /// </summary>
        public int order_level { get; set; }
        /// <summary>
        /// 订单付款批次
        /// </summary>
        public List<Order_Phase_List> order_phase_list { get; set; }
        /// <summary>
        /// 订单状态1待付款3待发货4已发货(待收货)5已收货(待评价)6完成7取消15物流发货成功(待揽件)25备货中55异常件(所有异常状态都为此状态)!
        /// </summary>
        public int order_status { get; set; }
        /// <summary>
        /// 订单状态描述
        /// </summary>
        public string order_status_desc { get; set; }
        /// <summary>
        /// 订单类型0:普通订单1:货到付款2:视频下单3:扫码下单4:直播下单60分销福利CPS-普通订单(授权场景)61分销福 利CPS-普通订单(非授权场景)62极速退款完成订单70流量币订单71电 子资产订单131:物料购配送服务 132：物料购自提服务  133：活动物料产品
        /// </summary>
        public int order_type { get; set; }
        /// <summary>
        /// 订单类型描述
        /// </summary>
        public string order_type_desc { get; set; }
        /// <summary>
        /// 支付金额（分）
        /// </summary>
        public int pay_amount { get; set; }
        /// <summary>
        /// 支付时间
        /// </summary>
        public long pay_time { get; set; }
        /// <summary>
        /// 支付渠道，1.微信支付，2.支付宝 ，12银联
        /// </summary>
        public int pay_type { get; set; }
        /// <summary>
        /// 平台承担费用(分)
        /// </summary>
        public int platform_cost_amount { get; set; }
        /// <summary>
        /// 邮寄地址
        /// </summary>
        public Post_Addr post_addr { get; set; }
        /// <summary>
        /// 邮费
        /// </summary>
        public int post_amount { get; set; }
        /// <summary>
        /// 保价金额（分）
        /// </summary>
        public int post_insurance_amount { get; set; }
        /// <summary>
        /// 收件人(密文)
        /// </summary>
        public string post_receiver { get; set; }
        /// <summary>
        /// 手机号(密文)
        /// </summary>
        public string post_tel { get; set; }
        /// <summary>
        /// 总优惠金额
        /// </summary>
        public int promotion_amount { get; set; }
        /// <summary>
        /// 优惠详情
        /// </summary>
        public Promotion_Detail promotion_detail { get; set; }
        /// <summary>
        /// 实际支付的优惠金额
        /// </summary>
        public int promotion_pay_amount { get; set; }
        /// <summary>
        /// 平台优惠
        /// </summary>
        public int promotion_platform_amount { get; set; }
        /// <summary>
        /// 店铺优惠
        /// </summary>
        public int promotion_shop_amount { get; set; }
        /// <summary>
        /// 达人优惠
        /// </summary>
        public int promotion_talent_amount { get; set; }
        /// <summary>
        /// 0：无星1：一颗星...5：五颗星
        /// </summary>
        public int seller_remark_stars { get; set; }
        /// <summary>
        /// 商家留言
        /// </summary>
        public string seller_words { get; set; }
        public long ship_time { get; set; }
        public int shop_cost_amount { get; set; }
        /// <summary>
        /// shop_id is int here, matching Order_Info.shop_id in the refund reply, while the order id
        /// differs in type between the two.
        /// </summary>
        public int shop_id { get; set; }
        public string shop_name { get; set; }
        /// <summary>
        /// An array rather than a List&lt;T&gt;, unlike logistics_info and order_phase_list, so
        /// entries cannot be appended in place.
        /// </summary>
        public Sku_Order_List[] sku_order_list { get; set; }
        /// <summary>
        /// sub_b_type is a raw integer code; its text form is in sub_b_type_desc.
        /// </summary>
        public int sub_b_type { get; set; }
        /// <summary>
        /// 订单业务描述(仅参考，不做收发货判断)
        /// </summary>
        public string sub_b_type_desc { get; set; }
        /// <summary>
        /// 0:普通单(非预售)1:一阶段定金单2:一阶段尾款单3:二阶段定金单4:二阶段尾款单5:三阶段定金单6:三阶段尾款单
        /// </summary>
        public int trade_type { get; set; }
        /// <summary>
        /// 0:普通单(非预售)1:一阶段定金单2:一阶段尾款单3:二阶段定金单4:二阶段尾款单5:三阶段定金单6:三阶段尾款单
        /// </summary>
        public string trade_type_desc { get; set; }
        /// <summary>
        /// Last of the long time fields; converting any of them to DateTime is left to the code
        /// that reads this record.
        /// </summary>
        public long update_time { get; set; }
    }



    /// <summary>
    /// Address split by level. detail and encrypt_detail are separate strings, and each level is an
    /// id/name pair whose id is a string.
    /// </summary>
    public class Post_Addr
    {
        public City city { get; set; }
        public string detail { get; set; }
        public string encrypt_detail { get; set; }
        public Province province { get; set; }
        public Street street { get; set; }
        public Town town { get; set; }
    }

    /// <summary>
    /// Same id/name shape as City, Province and Town, declared here for the street level.
    /// </summary>
    public class Street
    {
        public string id { get; set; }
        public string name { get; set; }
    }

    /// <summary>
    /// Discounts grouped by who grants them; the three detail classes share one shape and must be
    /// changed together.
    /// </summary>
    public class Promotion_Detail
    {
        public Kol_Discount_Detail kol_discount_detail { get; set; }
        public Platform_Discount_Detail platform_discount_detail { get; set; }
        public Shop_Discount_Detail shop_discount_detail { get; set; }
    }

    /// <summary>
    /// coupon_info and full_discount_info are object[], so their elements stay as generic JSON
    /// tokens, and the amounts are ints as returned.
    /// </summary>
    public class Kol_Discount_Detail
    {
        public int coupon_amount { get; set; }
        public object[] coupon_info { get; set; }
        public int full_discount_amount { get; set; }
        public object[] full_discount_info { get; set; }
        public int total_amount { get; set; }
    }

    public class Platform_Discount_Detail
    {
        public int coupon_amount { get; set; }
        public object[] coupon_info { get; set; }
        public int full_discount_amount { get; set; }
        public object[] full_discount_info { get; set; }
        public int total_amount { get; set; }
    }

    public class Shop_Discount_Detail
    {
        public int coupon_amount { get; set; }
        public object[] coupon_info { get; set; }
        public int full_discount_amount { get; set; }
        public object[] full_discount_info { get; set; }
        public int total_amount { get; set; }
    }

    /// <summary>
    /// One presale payment phase. current_phase and total_phase position it, phase_open_time,
    /// phase_close_time and phase_pay_time are longs, and sku_order_id ties it to one SKU order.
    /// </summary>
    public class Order_Phase_List
    {
        /// <summary>
        /// campaign_id is a string here, whereas Shop_full_campaign holds it as long and
        /// CampaignInfo as object.
        /// </summary>
        public string campaign_id { get; set; }
        public string channel_payment_no { get; set; }
        public int current_phase { get; set; }
        public string current_phase_status_desc { get; set; }
        public bool pay_success { get; set; }
        public long phase_close_time { get; set; }
        public long phase_open_time { get; set; }
        public int phase_order_amount { get; set; }
        public string phase_order_id { get; set; }
        /// <summary>
        /// phase_pay_amount and phase_payable_price sit beside phase_order_amount and
        /// phase_sum_amount as separate int fields, none derived from the others in this code.
        /// </summary>
        public int phase_pay_amount { get; set; }
        public long phase_pay_time { get; set; }
        public int phase_pay_type { get; set; }
        public int phase_payable_price { get; set; }
        /// <summary>
        /// 阶段运费金额
        /// </summary>
        public int phase_post_amount { get; set; }
        /// <summary>
        /// 阶段优惠金额
        /// </summary>
        public int phase_promotion_amount { get; set; }
        /// <summary>
        /// 预售阶段的总金额
        /// </summary>
        public int phase_sum_amount { get; set; }
        /// <summary>
        /// sku_order_id is a string, matching the string order_id of the parent order.
        /// </summary>
        public string sku_order_id { get; set; }
        public int sku_price { get; set; }
        public int total_phase { get; set; }
    }

    #endregion

}
