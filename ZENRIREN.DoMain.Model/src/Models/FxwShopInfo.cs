/*
 * Nested shop reply: FxwShopInfoResult holds status text and an info object whose data holds store
 * name, area and address, so reaching the store goes through info.data.
 */
namespace ZENRIREN.DoMain.Model.Models
{
    public class FxwShopInfoResult
    {
        public string msg { get; set; }
        public string msg_code { get; set; }
        public string result { get; set; }
        public FxwShopInfoData info { get; set; }
        public int shopex_time { get; set; }
    }

    public class FxwShopInfoData
    {
        public FxwShopInfo data { get; set; }
    }

    public class FxwShopInfo
    {
        public string store_name { get; set; }
        public string area { get; set; }
        public string address { get; set; }
    }
}
