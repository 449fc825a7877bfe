/*
 * Holds the shapes for a paged product listing read from JSON. A1688ProductResponse holds a
 * success string and a result whose pageResult carries sizePerPage, pageIndex, totalRecords and
 * the resultList of products. Each ResultListItem bundles attributes, images, SKU name-value
 * pairs, a saleInfo with quantity price tiers, shipping data and key-value extendInfos. No type
 * has logic, so paging and tier choice belong to callers, and any nested object or list can be
 * null when its key is absent.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZENRIREN.DoMain.Model.Models
{
    public class AttributesItem
    {
        public int attributeID { get; set; }
        public string attributeName { get; set; }
        public string value { get; set; }
        public string isCustom { get; set; }
    }

    public class Image
    {
        public List<string> images { get; set; }
    }

    public class PriceRangesItem
    {
        public int startQuantity { get; set; }
        public double price { get; set; }
    }

    public class SaleInfo
    {
        public string supportOnlineTrade { get; set; }
        public string mixWholeSale { get; set; }
        public string saleType { get; set; }
        public string priceAuth { get; set; }
        public List<PriceRangesItem> priceRanges { get; set; }
        public string unit { get; set; }
        public int minOrderQuantity { get; set; }
        public int quoteType { get; set; }
        public string invReduceType { get; set; }
    }

    public class ShippingInfo
    {
        public int freightTemplateID { get; set; }
        public int sendGoodsAddressId { get; set; }
        public string sendGoodsAddressText { get; set; }
    }

    public class ExtendInfosItem
    {
        public string key { get; set; }
        public string value { get; set; }
    }

    public class BizGroupInfosItem
    {
        public string support { get; set; }
        public string description { get; set; }
        public string code { get; set; }
    }

    public class ReserveInfo
    {
        public string supportReserve { get; set; }
    }

    /// <summary>
    /// productID is a long while categoryID and the ids in ShippingInfo are ints; all time fields
    /// stay strings, so date parsing is left to the reader.
    /// </summary>
    public class ResultListItem
    {
        public long productID { get; set; }
        public string productType { get; set; }
        public int categoryID { get; set; }
        public List<AttributesItem> attributes { get; set; }
        /// <summary>
        /// groupID is a list, so a product may list several groups or none.
        /// </summary>
        public List<int> groupID { get; set; }
        public string status { get; set; }
        public string subject { get; set; }
        public string description { get; set; }
        public string language { get; set; }
        public int periodOfValidity { get; set; }
        public int bizType { get; set; }
        public string pictureAuth { get; set; }
        public Image image { get; set; }
        public List<SkuInfosItem> skuInfos { get; set; }
        public SaleInfo saleInfo { get; set; }
        public ShippingInfo shippingInfo { get; set; }
        public List<ExtendInfosItem> extendInfos { get; set; }
        public int qualityLevel { get; set; }
        public string categoryName { get; set; }
        public string referencePrice { get; set; }
        public string createTime { get; set; }
        public string lastUpdateTime { get; set; }
        public string expireTime { get; set; }
        public string modifyTime { get; set; }
        public string approvedTime { get; set; }
        public List<BizGroupInfosItem> bizGroupInfos { get; set; }
        public string sevenDaysRefunds { get; set; }
        public ReserveInfo reserveInfo { get; set; }
    }

    /// <summary>
    /// Paging values come straight from the JSON; a caller deriving a page count can use ceiling
    /// division, e.g. totalRecords 45 with sizePerPage 20 gives 3 pages.
    /// </summary>
    public class PageResult
    {
        public int sizePerPage { get; set; }
        public List<ResultListItem> resultList { get; set; }
        public int totalRecords { get; set; }
        public int pageIndex { get; set; }
    }

    public class A1688ProductResult
    {
        public PageResult pageResult { get; set; }
    }

    /// <summary>
    /// success is kept as a string, so callers compare its text rather than test a bool.
    /// </summary>
    public class A1688ProductResponse
    {
        public A1688ProductResult result { get; set; }
        public string success { get; set; }
    }
}
