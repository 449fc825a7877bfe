/*
 * Builds the body for the mall call on the finish/delivery path and reads its boolean data result.
 * The request carries the saas ID, the order number and an optional parameter. That parameter
 * holds a delivery type and a list of logistics entries, each with carrier fields, a tracking
 * number and the shipped items. GetParam serializes all of this with Json.NET, and the property
 * names go out exactly as declared.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZENRIREN.DoMain.Model.mall
{
    public class MallDeliveryResponse : MallResponse
    {
        public bool data { get; set; }
    }

    

    public class deliveryOrderItemList
    {
        public long itemId { get; set; }
        public long skuId { get; set; }
        /// <summary>
        /// Quantities and IDs here are longs, so they are written as JSON numbers, not strings.
        /// </summary>
        public long skuQuantity { get; set; }
    }

    

    public class logisticsDetail
    {
        public int logisticsChannel { get; set; }
        public string logisticsCompanyCode { get; set; }
        public string logisticsCompanyName { get; set; }
        public string logisticsNo { get; set; }
        public string orderNo { get; set; }
        public List<deliveryOrderItemList> deliveryOrderItemList { get; set; }
    }

    

    public class parameter
    {
        public string deliverType { get; set; }
        public List<logisticsDetail> logisticsDetails { get; set; }
        public string orderNo { get; set; }
    }

    public class MallDeliveryRequest:IMallRequest
{
    public string ApiName
    {
        get { return "/tradeapi/v1/businessOrderOpenApi/finish/delivery"; }
    }

    public string SaasId { get; set; }
    public string AccessToken { get; set; }

    public string OrderNo { get; set; }

    /// <summary>
    /// The order number appears both at the top level and, through parameter, inside the parameter
    /// object and each logistics entry, and this code does not keep them in step.
    /// </summary>
    public parameter parameter { get; set; }

    public string GetParam()
    {
        var dict = new Dictionary<string, object>();
        dict.Add("saasId", SaasId);
        dict.Add("orderNo", OrderNo);
        // When parameter is null the key is left out entirely instead of being sent as null.
        if (parameter != null)
        {
            dict.Add("parameter", parameter);
        }
       
        var parameterStr = JsonConvert.SerializeObject(dict);
        return parameterStr;
    }
}
}
