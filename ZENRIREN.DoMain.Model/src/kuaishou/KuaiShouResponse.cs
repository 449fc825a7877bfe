/*
 * Holds the status fields shared by every response model here, plus address, contact and item
 * DTOs. Each typed response adds its own data property on top of these fields. IsSuccess is true
 * when any one of three signals holds: Result equals 1, Code equals "1", or Msg equals "success"
 * ignoring case. For example, Result 0, Code "0" and Msg "Success" still count as success.
 */
using Newtonsoft.Json;
using System;

namespace ZENRIREN.DoMain.Model.kuaishou
{
    /// <summary>
    /// 快手API响应基类，所有响应都继承自此类
    /// </summary>
    public class KuaiShouResponse
    {
        /// <summary>
        /// 响应码, 0表示成功
        /// </summary>
        [JsonProperty("code")]
        public string Code { get; set; }

        /// <summary>
        /// 响应消息
        /// </summary>
        [JsonProperty("msg")]
        public string Msg { get; set; }

        /// <summary>
        /// 子错误码
        /// </summary>
        [JsonProperty("sub_code")]
        public string SubCode { get; set; }

        /// <summary>
        /// 子错误消息
        /// </summary>
        [JsonProperty("sub_msg")]
        public string SubMsg { get; set; }

        /// <summary>
        /// 接口直接返回结果（0表示失败，1表示成功）
        /// </summary>
        [JsonProperty("result")]
        public int Result { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        [JsonProperty("error_msg")]
        public string ErrorMsg { get; set; }

        /// <summary>
        /// 响应描述信息
        /// </summary>
        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>
        /// 是否成功响应
        /// </summary>
        public bool IsSuccess => Result == 1 || Code == "1" || string.Equals(Msg, "success", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Flat address with a separate name field for each level from province down to street, and the
    /// rest of the address as free text in DetailAddress.
    /// </summary>
    public class KuaiShouAddressDto
    {
        [JsonProperty("provinceName")]
        public string ProvinceName { get; set; }

        [JsonProperty("cityName")]
        public string CityName { get; set; }

        [JsonProperty("districtName")]
        public string DistrictName { get; set; }

        [JsonProperty("streetName")]
        public string StreetName { get; set; }

        [JsonProperty("detailAddress")]
        public string DetailAddress { get; set; }

        [JsonProperty("countryCode")]
        public string CountryCode { get; set; }
    }

    /// <summary>
    /// Contact with Mobile and Phone as two separate optional strings.
    /// </summary>
    public class KuaiShouContractDto
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("mobile")]
        public string Mobile { get; set; }

        [JsonProperty("phone")]
        public string Phone { get; set; }
    }

    public class KuaiShouItemDto
    {
        /// <summary>
        /// The JSON key is itemTitle while the property is ItemName, so renaming the property keeps
        /// the name sent over the wire, but editing the attribute changes it.
        /// </summary>
        [JsonProperty("itemTitle")]
        public string ItemName { get; set; }

        [JsonProperty("itemQuantity")]
        public int ItemQuantity { get; set; }

        /// <summary>
        /// Nullable, so a weight missing from the JSON stays null instead of becoming 0.
        /// </summary>
        [JsonProperty("itemWeight")]
        public double? ItemWeight { get; set; }
    }
}
