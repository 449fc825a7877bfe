/*
 * Defines the object shapes that Newtonsoft.Json maps a JD voucher document onto. VoucherInfo
 * holds a signature, the voucher data, optional external data and a JOS response, and JsonProperty
 * binds each one to its JSON key, so the C# names can differ from the names in the JSON. Keys
 * missing from the JSON leave the matching property at its default: null for objects and strings,
 * 0 for the numbers.
 */
using Newtonsoft.Json;
using ZENRIREN.DoMain.Infrastructure.JdClient;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;
using ZENRIREN.Utility;
using System;
using System.Security.Cryptography;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// 京东对象结构体
    /// </summary>
    public class JdVoucherData
    {
        /// <summary>
        /// 授权码激活码，4字节字符串
        /// </summary>
        [JsonProperty("act")]
        public string Act { get; set; }
        /// <summary>
        /// 授权码有效开始期，Unix时间戳，单位秒
        /// </summary>
        [JsonProperty("effective")]
        public long Effective { get; set; }
        /// <summary>
        /// 授权码过期时间，Unix时间戳，单位秒
        /// </summary>
        [JsonProperty("expired")]
        public long Expired { get; set; }
        /// <summary>
        /// 授权码唯一ID，64字节字符，为SHA256(key)
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }
        /// <summary>
        /// 授权码密钥，16字节字符，此字段为敏感字段，不可用于签名
        /// </summary>
        [JsonProperty("key")]
        public string Key { get; set; }
        /// <summary>
        /// 授权码串，64字节，老商家可用于签名
        /// </summary>
        [JsonProperty("service")]
        public string Service { get; set; }
        /// <summary>
        /// 风险状态，0-正常，1-风险，2-次数限制，3-封锁，4-未实名
        /// </summary>
        [JsonProperty("stype")]
        public int Stype { get; set; }
    }
    /// <summary>
    /// 扩展数据对象
    /// </summary>
    public class ExternalData
    {
        /// <summary>
        /// 京东分区号
        /// </summary>
        [JsonProperty("zone")]
        public string Zone { get; set; }
    }
    /// <summary>
    /// 授权码类
    /// </summary>
    public class VoucherInfo : ICloneable
    {
        /// <summary>
        /// 签名
        /// </summary>
        [JsonProperty("sig")]
        public string Sig { get; set; }
        /// <summary>
        /// 原有数据
        /// </summary>
        [JsonProperty("data")]
        public JdVoucherData Data { get; set; }
        /// <summary>
        /// 京东授权的扩展信息。新加的字段，只有66加的密钥有该字段。老的密钥，以及平台颁发的密钥，无该字段
        /// </summary>
        [JsonProperty("externalData")]
        public ExternalData ExternalData { get; set; }
        /// <summary>
        /// 订单查询成功的字段（具体字段在京东转字段文档中会详细定义），若sys_err_code为0，是成功，返回此。若不为0，则是失败的错误response
        /// </summary>
        [JsonProperty("Response")]
        public JdSdk.domain.secret.JosMasterResponse JosMasterResponse { get; set; }

        /// <summary>
        /// MemberwiseClone gives a shallow copy: Data, ExternalData and JosMasterResponse are the
        /// same objects in both instances, so changing Data.Key on the clone also changes it on the
        /// original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
