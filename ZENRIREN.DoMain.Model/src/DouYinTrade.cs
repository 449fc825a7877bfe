/// <summary>
/// 抖音订单 (shop_order_list item, shop_order_detail): the shop order shape of ShopOrderDetail.
/// </summary>
public class DouYinTrade : ZENRIREN.DoMain.Model.douyin.ShopOrderDetail
{
}

/// <summary>
/// 拼多多店铺信息 (mall_info_get_response)
/// </summary>
public class Mall_Info_Get_Response
{
    public long mall_id { get; set; }

    public string mall_name { get; set; }

    public string mall_desc { get; set; }

    public string logo { get; set; }

    public int merchant_type { get; set; }
}
