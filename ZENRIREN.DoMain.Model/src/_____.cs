/*
 * Typed shapes for JSON replies from a marketplace open API and a separate user lookup. Most
 * *Result classes have a single property named after the reply's top-level key, which holds the
 * actual payload. The list and single-get fulfilment replies both carry Fulfillment_Info, so
 * records read either way have identical fields. Ids, counts and timestamps are mostly Int32, and
 * times and prices are often plain strings.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Like LogisticsAvailableCompanyRecommendResult, this expects its payload under a plain response
/// key rather than a method-specific *_response key.
/// </summary>
public class PddNoteResponse
{
    public NoteResponse response { get; set; }
}
public class NoteResponse
{
    public bool success { get; set; }
    public int error_code { get; set; }
    public String request_id { get; set; }

}
/// <summary>
/// The has_next and total_count fields arrive with each page of records, so a caller paging through
/// the results can stop once has_next is false.
/// </summary>
public class FulfillmentListResult
{
    public List_Response list_response { get; set; }
}
public class List_Response
{
    public List<Fulfillment_Info> fulfillment_list { get; set; }
    public bool has_next { get; set; }
    public int total_count { get; set; }
}
public class FulfillmentInfoResult
{
    public Fulfillment_Info_Get_Response fulfillment_info_get_response { get; set; }
}
public class Fulfillment_Info_Get_Response
{
    public Fulfillment_Info fulfillment_info { get; set; }
}
/// <summary>
/// One fulfilment record. Goods and sku ids are long (PDD's run past Int32); the Int32 ids and
/// counts fail to deserialize if a reply carries a number beyond Int32 range or a non-numeric value.
/// </summary>
public class Fulfillment_Info
{
    public string city { get; set; }

    public Int32 city_id { get; set; }

    /// <summary>
    /// confirm_time, shipping_time, promise_delivery_time and updated_at are strings, so
    /// deserializing them does no date parsing or time-zone conversion.
    /// </summary>
    public string confirm_time { get; set; }

    public string fulfillment_sn { get; set; }

    public Int32 fulfillment_status { get; set; }

    public Int32 goods_count { get; set; }

    public long goods_id { get; set; }

    public string goods_img { get; set; }

    public string goods_name { get; set; }

    /// <summary>
    /// goods_price is text, not a number, so any arithmetic on it needs an explicit parse first.
    /// </summary>
    public string goods_price { get; set; }

    public Int32 logistics_id { get; set; }

    public string out_goods_sn { get; set; }

    public string out_sku_sn { get; set; }

    public string promise_delivery_time { get; set; }

    public string province { get; set; }

    public Int32 province_id { get; set; }

    public string receiver_address { get; set; }

    public string receiver_name { get; set; }

    public string receiver_phone { get; set; }

    public string shipping_time { get; set; }

    public long sku_id { get; set; }

    public string spec { get; set; }

    public string town { get; set; }

    public Int32 town_id { get; set; }

    public string tracking_number { get; set; }

    public string updated_at { get; set; }
}
public class FulfillmentSendResult
{
    public Logistics_Send_Response logistics_send_response { get; set; }
}
public class Logistics_Send_Response
{
    public string error_msg { get; set; }

    public bool is_success { get; set; }
}
public class RefundAddressListResult
{
    public Refund_Address_List_Get_Response refund_address_list_get_response { get; set; }
}

public class Refund_Address_List_Get_Response
{
    /// <summary>
    /// This is left null when the reply omits the key.
    /// </summary>
    public Refund_Address_List[] refund_address_list { get; set; }

}
public class Refund_Address_List
{
    public Int32 city_id { get; set; }

    public string city_name { get; set; }

    public Int32 district_id { get; set; }

    public string district_name { get; set; }

    public Int32 id { get; set; }

    /// <summary>
    /// is_default is a string while is_legal and is_validated are bools, so checking for the
    /// default address is a string comparison.
    /// </summary>
    public string is_default { get; set; }

    public bool is_legal { get; set; }

    public bool is_validated { get; set; }

    public Int32 mall_id { get; set; }

    public Int32 province_id { get; set; }

    public string province_name { get; set; }

    public string refund_address { get; set; }

    /// <summary>
    /// The numeric id and the string refund_address_id are separate fields, and neither is derived
    /// from the other.
    /// </summary>
    public string refund_address_id { get; set; }

    public string refund_name { get; set; }

    public string refund_phone { get; set; }

    public string refund_tel { get; set; }
}
public class Open_Virtual_Number_Check_Response
{
    public Result result { get; set; }
}

public class Result
{
    /// <summary>
    /// bind_timestamp and expired_timestamp are Int32, so they hold second counts only up to
    /// 2147483647.
    /// </summary>
    public Int32 bind_timestamp { get; set; }

    public Int32 error_code { get; set; }

    public string error_msg { get; set; }

    public Int32 expired_timestamp { get; set; }

    public bool match { get; set; }

    /// <summary>
    /// The attribute maps the JSON key "virtual" onto _virtual, because virtual is a reserved word
    /// in C#.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(PropertyName = "virtual")]
    public bool _virtual { get; set; }
}

public class PddOpenVirtualNumberCheckResponse
{
    public Open_Virtual_Number_Check_Response open_virtual_number_check_response { get; set; }
}
public class LogisticsPreCheckResult
{
    public Logistics_Pre_Check_Response logistics_pre_check_response { get; set; }
}
public class Logistics_Pre_Check_Response
{
    public bool allowed { get; set; }
}
public class MallInfoResult
{
    public Mall_Info_Get_Response mall_info_get_response { get; set; }
}
public class LogisticsAvailableCompanyRecommendResult
{
    public CommendResponse response { get; set; }
}
public class CommendResponse
{
    public List<CommendResult> result { get; set; }
}
/// <summary>
/// Each entry pairs one city_id with a list of company ids, so a single city can list several
/// companies.
/// </summary>
public class CommendResult
{
    public Int32 city_id { get; set; }

    public List<Int32> company_id { get; set; }
}
public class MergeOrderSnInfo
{
    public string order_sn { get; set; }
}
public class MergeShipOrderGroupResult
{
    public MergeShipOrderGroupResponse merge_ship_order_group_response { get; set; }
}
public class MergeShipOrderGroupResponse
{
    public List<OrderGroupList> order_group_list { get; set; }
}
/// <summary>
/// Each group is one list of order_sn strings, and a response may hold several groups.
/// </summary>
public class OrderGroupList
{
    public List<string> order_sn_list { get; set; }
}
/// <summary>
/// data holds a single YunUser alongside the success flag, code, message and totalCount.
/// </summary>
public class YunResult
{
    public bool success { get; set; }
    public string msg { get; set; }
    public YunUser data { get; set; }
    public Int32 code { get; set; }

    public Int32 totalCount { get; set; }
}

public class YunUser
{
    public Int32 Uid { get; set; }

    public string login_name { get; set; }

    public Int32 passport_id { get; set; }

    /// <summary>
    /// created and modified are Int32 while expire is long, so only expire can exceed 2147483647.
    /// </summary>
    public Int32 created { get; set; }

    public Int32 modified { get; set; }

    public Int32 eid { get; set; }

    public Int32 operator_id { get; set; }

    public long expire { get; set; }
}
