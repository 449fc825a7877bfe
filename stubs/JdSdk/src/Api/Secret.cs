// Stand-in for the JD open platform SDK (JdSdk), written from the project's calls; not the vendor's code.
using System.Collections.Generic;
using JdSdk.domain.secret;
using JdSdk.response.secret;
using Newtonsoft.Json;

namespace JdSdk.request.secret
{
    /// <summary>Asks for the shop's TDE voucher (the token that unlocks its master keys).</summary>
    public class JosVoucherInfoGetRequest : JdRequest<JosVoucherInfoGetResponse>
    {
        public JosVoucherInfoGetRequest() : base("jingdong.jos.voucher.info.get") { }

        [JsonProperty("access_token")]
        public string AccessToken { get; set; }
    }

    /// <summary>
    /// Asks the key service for the master keys of a voucher: Sig is the HMAC-SHA256 (Base64) of
    /// the MasterKey JSON {sdk_ver, ts, tid}, keyed with the voucher's key.
    /// </summary>
    public class JosMasterKeyGetRequest : JdRequest<JosMasterKeyGetResponse>
    {
        public JosMasterKeyGetRequest() : base("jingdong.jos.master.key.get") { }

        [JsonProperty("sdk_ver")]
        public int SdkVer { get; set; }

        [JsonProperty("ts")]
        public long Ts { get; set; }

        [JsonProperty("tid")]
        public string Tid { get; set; }

        [JsonProperty("sig")]
        public string Sig { get; set; }
    }
}

namespace JdSdk.response.secret
{
    public class JosVoucherInfoGetResponse : JdResponse
    {
        [JsonProperty("response")]
        public VoucherResult Response { get; set; }

        public class VoucherResult
        {
            [JsonProperty("data")]
            public VoucherData Data { get; set; }
        }
    }

    public class JosMasterKeyGetResponse : JdResponse
    {
        [JsonProperty("jingdong_jos_master_key_get_responce")]
        public JingdongJosMasterKeyGetResponce JingdongJosMasterKeyGetResponce { get; set; }
    }

    public class JingdongJosMasterKeyGetResponce
    {
        [JsonProperty("response")]
        public JosMasterResponse Response { get; set; }
    }
}

namespace JdSdk.domain.secret
{
    /// <summary>The text signed for a master key request; its fields are written in this order.</summary>
    public class MasterKey
    {
        public int sdk_ver { get; set; }

        public long ts { get; set; }

        public string tid { get; set; }
    }

    public class VoucherData
    {
        /// <summary>Base64 of the voucher JSON: sig, data {act, effective, expired, id, key, service, stype}, externalData {zone}.</summary>
        [JsonProperty("voucher")]
        public string Voucher { get; set; }
    }

    /// <summary>The key service's answer: the master keys granted to the voucher.</summary>
    public class JosMasterResponse
    {
        /// <summary>0 when the keys are granted.</summary>
        [JsonProperty("status_code")]
        public int StatusCode { get; set; }

        [JsonProperty("tid")]
        public string Tid { get; set; }

        [JsonProperty("ts")]
        public long Ts { get; set; }

        [JsonProperty("service_key_list")]
        public List<ServiceKeyInfo> ServiceKeyList { get; set; }
    }

    public class ServiceKeyInfo
    {
        [JsonProperty("service")]
        public string Service { get; set; }

        [JsonProperty("grant_usage")]
        public string GrantUsage { get; set; }

        [JsonProperty("keys")]
        public List<KeyInfo> Keys { get; set; }
    }

    /// <summary>One master key: Id and KeyString are Base64 of its 16-byte id and its 16-byte AES key.</summary>
    public class KeyInfo
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("key_string")]
        public string KeyString { get; set; }

        [JsonProperty("key_status")]
        public int KeyStatus { get; set; }

        [JsonProperty("key_type")]
        public string KeyType { get; set; }

        /// <summary>Unix milliseconds.</summary>
        [JsonProperty("key_effective")]
        public long KeyEffective { get; set; }

        /// <summary>Unix milliseconds.</summary>
        [JsonProperty("key_exp")]
        public long KeyExp { get; set; }

        [JsonProperty("version")]
        public int Version { get; set; }
    }
}
