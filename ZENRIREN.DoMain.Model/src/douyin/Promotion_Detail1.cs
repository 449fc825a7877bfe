/*
 * Discount breakdown for an order line, split into kol, platform and shop parts that each have the
 * same fields.
 */
namespace ZENRIREN.DoMain.Model.douyin
{
    public class Promotion_Detail1
    {
        public Kol_Discount_Detail1 kol_discount_detail { get; set; }
        public Platform_Discount_Detail1 platform_discount_detail { get; set; }
        public Shop_Discount_Detail1 shop_discount_detail { get; set; }
    }

    /// <summary>
    /// Each of the three detail classes holds coupon and full-discount amounts as ints and a
    /// total_amount. The matching coupon and full-discount entries are untyped object arrays.
    /// </summary>
    public class Kol_Discount_Detail1
    {
        public int coupon_amount { get; set; }
        /// <summary>
        /// Because the elements are typed object, Newtonsoft turns JSON objects here into JObject
        /// instances, and callers must inspect each element themselves.
        /// </summary>
        public object[] coupon_info { get; set; }
        public int full_discount_amount { get; set; }
        public object[] full_discount_info { get; set; }
        public int total_amount { get; set; }
    }

    public class Platform_Discount_Detail1
    {
        public int coupon_amount { get; set; }
        public object[] coupon_info { get; set; }
        public int full_discount_amount { get; set; }
        public object[] full_discount_info { get; set; }
        public int total_amount { get; set; }
    }

    public class Shop_Discount_Detail1
    {
        public int coupon_amount { get; set; }
        public object[] coupon_info { get; set; }
        public int full_discount_amount { get; set; }
        public object[] full_discount_info { get; set; }
        public int total_amount { get; set; }
    }
}
