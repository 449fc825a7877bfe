/*
 * Plain data holders for Douyin order JSON. The id/name pairs for province, city and district are
 * used by Post_Addr, alongside campaign, spec and points-detail shapes. They carry no logic and
 * are filled only by deserialization.
 */
namespace ZENRIREN.DoMain.Model.douyin
{
    #region 省市区--订单详情
    /// <summary>
    /// 市
    /// </summary>
    public class City
    {
        public string id { get; set; }
        public string name { get; set; }
    }

    /// <summary>
    /// 省
    /// </summary>
    public class Province
    {
        public string id { get; set; }
        public string name { get; set; }
    }

    /// <summary>
    /// 区
    /// </summary>
    public class Town
    {
        public string id { get; set; }
        public string name { get; set; }
    }
    #endregion


    #region
    /// <summary>
    /// 满减活动id
    /// </summary>
    public class Shop_full_campaign
    {
        public long campaign_id { get; set; }
        public int share_amount { get; set; }
    }

    /// <summary>
    /// 规格描述
    /// </summary>
    public class Spec_descItem
    {
        public string name { get; set; }
        public string value { get; set; }
    }

    /// <summary>
    /// 积分详情
    /// </summary>
    public class CampaignInfo
    {
        /// <summary>
        /// Typed as object, unlike the long campaign_id in Shop_full_campaign, so it accepts a JSON
        /// number or string without failing deserialization.
        /// </summary>
        public object campaign_id { get; set; }
        public string title { get; set; }
        public int sale_price { get; set; }
        public int market_price { get; set; }
    }
    #endregion


}
