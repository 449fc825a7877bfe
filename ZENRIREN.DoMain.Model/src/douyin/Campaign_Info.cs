/*
 * Campaign applied to a Douyin order line, with its amount, id, name and type codes.
 */
namespace ZENRIREN.DoMain.Model.douyin
{
    public class Campaign_Info
    {
        public int campaign_amount { get; set; }
        public long campaign_id { get; set; }
        public string campaign_name { get; set; }
        public int campaign_sub_type { get; set; }
        public int campaign_type { get; set; }
        public Share_Discount_Cost share_discount_cost { get; set; }
    }

    /// <summary>
    /// Splits a campaign's discount cost into a platform part and a shop part, both plain ints.
    /// </summary>
    public class Share_Discount_Cost
    {
        public int platform_cost { get; set; }
        public int shop_cost { get; set; }
    }
}
