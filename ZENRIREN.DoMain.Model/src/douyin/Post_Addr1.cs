/*
 * Shipping address of a Douyin order, split into province, city, town and street parts, with plain
 * and encrypted detail text.
 */
namespace ZENRIREN.DoMain.Model.douyin
{
    public class Post_Addr1
    {
        public City1 city { get; set; }
        public string detail { get; set; }
        public string encrypt_detail { get; set; }
        public Province1 province { get; set; }
        public Street1 street { get; set; }
        public Town1 town { get; set; }
    }


    /// <summary>
    /// City1, Province1, Street1 and Town1 share the same two string fields, id and name.
    /// </summary>
    public class City1
    {
        public string id { get; set; }
        public string name { get; set; }
    }

    public class Province1
    {
        public string id { get; set; }
        public string name { get; set; }
    }

    public class Street1
    {
        public string id { get; set; }
        public string name { get; set; }
    }

    public class Town1
    {
        public string id { get; set; }
        public string name { get; set; }
    }
}
