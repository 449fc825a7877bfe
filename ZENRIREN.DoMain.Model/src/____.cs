/*
 * Plain data classes shaped like JSON replies, with property names spelled as the reply keys.
 * DouyinProductListData is a paged product listing whose Datum entries each carry an array of
 * Spec_Prices and one Category_Detail. DyData is a paged list of shop orders. The remaining small
 * classes are name/value pairs, name/id region pairs and a trio of after-sale status codes.
 */
using System.Collections.Generic;

/// <summary>
/// These classes have no attributes, so these property names are the keys a JSON serializer matches
/// against. The reply's paging fields and its cursor_id string come back side by side.
/// </summary>
public class DouyinProductListData
{
    public int total { get; set; }

    public int page { get; set; }

    public int size { get; set; }

    /// <summary>
    /// This stays null when the reply lacks a data key, so callers that iterate it should check
    /// first.
    /// </summary>
    public List<Datum> data { get; set; }
    public string cursor_id { get; set; }
}

public class Datum
{
    public Spec_Prices[] spec_prices { get; set; }

    public Category_Detail category_detail { get; set; }

    /// <summary>
    /// market_price and discount_price are ints, while spec_id, product_id and the two timestamps
    /// are long. Only those long fields can hold values past Int32.MaxValue (2147483647).
    /// </summary>
    public int market_price { get; set; }

    public int pay_type { get; set; }

    public long spec_id { get; set; }

    public bool is_package_product { get; set; }

    public string mobile { get; set; }

    public string extra { get; set; }

    /// <summary>
    /// can_not_combine_reason, name_prefix and name_suffix are typed object, so they accept
    /// whatever JSON value arrives, including null, without a fixed type.
    /// </summary>
    public object can_not_combine_reason { get; set; }

    public object name_prefix { get; set; }

    public long update_time { get; set; }

    public int out_product_id { get; set; }

    public string description { get; set; }

    public string outer_product_id { get; set; }

    public object name_suffix { get; set; }

    public long product_id { get; set; }

    public int check_status { get; set; }

    public int discount_price { get; set; }

    public long create_time { get; set; }

    public string img { get; set; }

    public string name { get; set; }

    public int status { get; set; }

    public int sell_num { get; set; }

    public int product_type { get; set; }

    public int cos_ratio { get; set; }

    public string recommend_remark { get; set; }
}

public class Category_Detail
{
    public int second_cid { get; set; }

    public int third_cid { get; set; }

    public int fourth_cid { get; set; }

    public string first_cname { get; set; }

    public string second_cname { get; set; }

    public string third_cname { get; set; }

    public string fourth_cname { get; set; }

    public int first_cid { get; set; }
}

public class Spec_Prices
{
    public long id { get; set; }

    public string code { get; set; }

    /// <summary>
    /// The barcodes elements are untyped objects, so each one needs a cast or conversion before
    /// use.
    /// </summary>
    public object[] barcodes { get; set; }
}

public class DyData
{
    public int page { get; set; }

    public int total { get; set; }

    public int size { get; set; }

    public List<DouYinTrade> shop_order_list { get; set; }
}
public class Sku_Specs
{
    public string name { get; set; }

    public string value { get; set; }
}


/// <summary>
/// Province, City, Town and Street all share one shape, a display name plus an id. The id is kept
/// as a string, so leading zeros survive deserialization.
/// </summary>
public class Province
{
    public string name { get; set; }

    public string id { get; set; }
}

public class City
{
    public string name { get; set; }

    public string id { get; set; }
}

public class Town
{
    public string name { get; set; }

    public string id { get; set; }
}

public class Street
{
    public string name { get; set; }

    public string id { get; set; }
}

/// <summary>
/// These are raw integer codes, and none of these classes maps them to meanings.
/// </summary>
public class After_Sale_Info
{
    public int after_sale_status { get; set; }

    public int after_sale_type { get; set; }

    public int refund_status { get; set; }
}

/// <summary>
/// Spec has the same name/value shape as Sku_Specs.
/// </summary>
public class Spec
{
    public string name { get; set; }

    public string value { get; set; }
}
