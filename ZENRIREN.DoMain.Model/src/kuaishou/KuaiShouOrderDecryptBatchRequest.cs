/*
 * Describes a POST call that sends a batch of cipher texts for decryption, plus the per-item
 * results that come back. GetParameters places the whole BatchDecryptList under one key without
 * filtering, so a null list is still sent as a null value under that key. Each result echoes the
 * cipher text and field name it came from, which lets a caller match plain text back to its input.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZENRIREN.DoMain.Model.kuaishou
{
    /// <summary>
    /// 批量解密数据脱敏请求
    /// </summary>
    public class KuaiShouOrderDecryptBatchRequest : KuaiShouRequestBase
    {
        public override string Method => "open.order.decrypt.batch";

        /// <summary>
        /// Overrides the default GET used by the base class.
        /// </summary>
        public override string HttpMethod => "POST";

        /// <summary>
        /// 批量解密脱敏字段列表（最大支持100个)
        /// </summary>
        public List<KuaiShouDecryptBaseMetaInfo> BatchDecryptList { get; set; }

        /// <summary>
        /// Unlike the other requests, this skips AddIfNotNull and SortParameters; with a single
        /// key, sorting would change nothing.
        /// </summary>
        public override IDictionary<string, object> GetParameters()
        {
            return new Dictionary<string, object>
            {
                { "batchDecryptList", BatchDecryptList }
            };
        }
    }

    public class KuaiShouDecryptBaseMetaInfo
    {
        /// <summary>
        /// 待解密密文
        /// </summary>
        [JsonProperty("cipherText")]
        public string CipherText { get; set; }

        /// <summary>
        /// 解密类型
        /// </summary>
        [JsonProperty("encryptType")]
        public string EncryptType { get; set; }

        /// <summary>
        /// 脱敏字段类型
        /// </summary>
        [JsonProperty("fieldName")]
        public string FieldName { get; set; }

        /// <summary>
        /// 买家密文信息对应的订单号
        /// </summary>
        [JsonProperty("tradeOrderCode")]
        public string TradeOrderCode { get; set; }
    }

    public class KuaiShouOrderDecryptBatchResponse : KuaiShouResponse
    {
        /// <summary>
        /// 批量解密脱敏字段响应列表
        /// </summary>
        [JsonProperty("batchDecryptResultList")]
        public List<KuaiShouDecryptResultMetaInfo> BatchDecryptResultList { get; set; }
    }

    /// <summary>
    /// A batch can partly fail, so check Result on each item, and ErrorMsg when Result is not 1,
    /// rather than relying only on the response-level IsSuccess.
    /// </summary>
    public class KuaiShouDecryptResultMetaInfo
    {
        /// <summary>
        /// 解密后的明文
        /// </summary>
        [JsonProperty("plainText")]
        public string PlainText { get; set; }

        /// <summary>
        /// 解密前密文
        /// </summary>
        [JsonProperty("cipherText")]
        public string CipherText { get; set; }

        /// <summary>
        /// 脱敏字段类型
        /// </summary>
        [JsonProperty("fieldName")]
        public string FieldName { get; set; }

        /// <summary>
        /// 解密处理结果，1成功
        /// </summary>
        [JsonProperty("result")]
        public int Result { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        [JsonProperty("errorMsg")]
        public string ErrorMsg { get; set; }
    }
}
