// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PlatformServer
{
    /// <summary>
    /// SF Express's part of the stand-in's data (SFHandler). Seeded from the data folder, each
    /// file a JSON array:
    /// sf_customers.json      [{customer_code, check_word, cust_id}]: the customers (the
    ///                        request's Head) and their check words and monthly-account numbers.
    /// sf_waybill_ranges.json WaybillRange items (shop = customer_code, cp_code "SF").
    /// sf_cities.json         [{province, city, code}]: the city codes routing is done by.
    /// sf_products.json       [{express_type, pro_code, pro_name}]: the products by express type.
    /// </summary>
    public partial class Store
    {
        private SFState _sf;

        public SFState SF
        {
            get
            {
                return _sf ?? (_sf = new SFState
                {
                    Customers = Read<SFCustomer>(DataDir, "sf_customers.json"),
                    Ranges = Read<WaybillRange>(DataDir, "sf_waybill_ranges.json"),
                    Cities = Read<JObject>(DataDir, "sf_cities.json"),
                    Products = Read<JObject>(DataDir, "sf_products.json"),
                    Waybills = new List<WaybillIssue>()
                });
            }
        }
    }

    public class SFState
    {
        public List<SFCustomer> Customers { get; set; }
        public List<WaybillRange> Ranges { get; set; }
        public List<JObject> Cities { get; set; }
        public List<JObject> Products { get; set; }

        /// <summary>The orders placed, one waybill each (OrderId is the customer's order id).</summary>
        public List<WaybillIssue> Waybills { get; set; }
    }

    public class SFCustomer
    {
        [JsonProperty("customer_code")]
        public string CustomerCode { get; set; }
        [JsonProperty("check_word")]
        public string CheckWord { get; set; }
        [JsonProperty("cust_id")]
        public string CustId { get; set; }
    }
}
