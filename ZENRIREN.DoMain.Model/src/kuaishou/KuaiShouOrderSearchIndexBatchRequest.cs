/*
 * Models a POST batch call that turns plain-text values into search indexes, plus the list of
 * indexes returned. GetParameters sends IndexParamList as it is under one key, so a null list goes
 * out as a null value. Each result repeats PlainText and FieldName next to its Index, which lets
 * results be matched to their inputs by those two values.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZENRIREN.DoMain.Model.kuaishou
{
    /// <summary>
    /// 批量检索密文结果请求
    /// </summary>
    public class KuaiShouOrderSearchIndexBatchRequest : KuaiShouRequestBase
    {
        public override string Method => "open.order.search.index.batch";

        /// <summary>
        /// Overrides the default GET of the base class.
        /// </summary>
        public override string HttpMethod => "POST";

        /// <summary>
        /// 批量获取搜索索引信息列表(最大支持100个)
        /// </summary>
        public List<KuaiShouIndexParamData> IndexParamList { get; set; }

        public override IDictionary<string, object> GetParameters()
        {
            return new Dictionary<string, object>
            {
                { "indexParamList", IndexParamList }
            };
        }
    }

    /// <summary>
    /// One entry per value to index; PlainText and FieldName together identify the entry.
    /// </summary>
    public class KuaiShouIndexParamData
    {
        /// <summary>
        /// 加密前的用户数据
        /// </summary>
        [JsonProperty("plainText")]
        public string PlainText { get; set; }

        /// <summary>
        /// 检索字段类型
        /// </summary>
        [JsonProperty("fieldName")]
        public string FieldName { get; set; }
    }

    public class KuaiShouOrderSearchIndexBatchResponse : KuaiShouResponse
    {
        /// <summary>
        /// 批量获取搜索索引结果列表
        /// </summary>
        [JsonProperty("indexResultList")]
        public List<KuaiShouIndexResultData> IndexResultList { get; set; }
    }

    public class KuaiShouIndexResultData
    {
        /// <summary>
        /// 加密索引
        /// </summary>
        [JsonProperty("index")]
        public string Index { get; set; }

        /// <summary>
        /// 加密前的用户数据
        /// </summary>
        [JsonProperty("plainText")]
        public string PlainText { get; set; }

        /// <summary>
        /// 检索字段类型
        /// </summary>
        [JsonProperty("fieldName")]
        public string FieldName { get; set; }
    }
}
