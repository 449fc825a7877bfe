/*
 * Json.NET shapes for the expiry-check reply. MatrixBeOverdue reads data as an object with goods
 * and product codes and two dates. MatrixBeOverdueErrorModel uses the same three keys but reads
 * data as a plain string, so a reply whose data is text can be parsed with it instead.
 */
using Newtonsoft.Json;
using System;
namespace ZENRIREN.DoMain.Model.Models
{
    /// <summary>
    /// 云旗过期数据返回model;
    /// </summary>
    public class MatrixBeOverdue
    {
        [JsonProperty("code")]
        public string Code { get; set; }
        [JsonProperty("data")]
        public MatrixBeOverdueData Data { get; set; }
        [JsonProperty("status")]
        public string Status { get; set; }

    }

    /// <summary>
    /// 判断是否过期返回的model;
    /// </summary>
    public class MatrixBeOverdueErrorModel
    {
        [JsonProperty("code")]
        public string Code { get; set; }
        /// <summary>
        /// Same key as MatrixBeOverdue.Data but typed string; Json.NET throws when an object meets
        /// this string or a string meets the object type, so the reply's shape decides which model
        /// parses.
        /// </summary>
        [JsonProperty("data")]
        public string Data { get; set; }
        [JsonProperty("status")]
        public string Status { get; set; }
    }

    public class MatrixBeOverdueData
    {
        /// <summary>
        /// GoodsCode is the value YunQiInfo.IsVip compares.
        /// </summary>
        [JsonProperty("goods_code")]
        public string GoodsCode { get; set; }
        [JsonProperty("product_code")]
        public string ProductCode { get; set; }
        /// <summary>
        /// 授权结束时间
        /// </summary>
        [JsonProperty("service_end_time")]
        public DateTime ServiceEndTime { get; set; }
        /// <summary>
        /// 授权剩余时间
        /// </summary>
        [JsonProperty("beOverdueDate")]
        public DateTime BeOverdueDate { get; set; }
    }
}
