/*
 * Shared base for the request models. A subclass supplies Method and, where needed, an HTTP verb
 * and a parameter map; the base derives the URL path by turning dots into slashes and offers
 * helpers for building the map. Subclasses with optional fields call AddIfNotNull for each of them
 * and call SortParameters last, so the map they return is ordered by key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace ZENRIREN.DoMain.Model.kuaishou
{
    /// <summary>
    /// 快手请求抽象基类
    /// </summary>
    public abstract class KuaiShouRequestBase : IKuaiShouRequest
    {
        /// <summary>
        /// 接口名称, 格式如: open.merchant.information.get
        /// </summary>
        public abstract string Method { get; }

        /// <summary>
        /// API路径名称 (用于构建请求URL)
        /// </summary>
        public string ApiName { get => Method.Replace('.', '/'); }

        /// <summary>
        /// HTTP方法, 默认为GET，子类可重写
        /// </summary>
        public virtual string HttpMethod { get => "GET"; }

        /// <summary>
        /// API版本号
        /// </summary>
        public virtual string Version { get => "1"; }

        /// <summary>
        /// 访问令牌
        /// </summary>
        public string AccessToken { get; set; }

        /// <summary>
        /// 获取业务参数，子类重写
        /// </summary>
        /// <returns>业务参数字典</returns>
        public virtual IDictionary<string, object> GetParameters()
        {
            // Default for requests with no business parameters, such as the shop info request; it
            // returns an empty map rather than null.
            return new Dictionary<string, object>();
        }

        /// <summary>
        /// 添加非空参数（用于生成签名）
        /// </summary>
        protected static void AddIfNotNull(IDictionary<string, object> parameters, string key, object value)
        {
            if (value == null)
            {
                return;
            }
            // Blank strings are dropped as well, so "  " is treated like null, while non-string
            // values such as 0 or an empty list are still added.
            if (value is string && string.IsNullOrWhiteSpace(value as string))
            {
                return;
            }
            parameters[key] = value;
        }

        /// <summary>
        /// 参数排序（生成签名时参数必须按key排序）
        /// </summary>
        protected static IDictionary<string, object> SortParameters(IDictionary<string, object> parameters)
        {
            // Builds a new Dictionary from the pairs ordered by key with the default string
            // comparer, so for example beginTime comes before cpsType, which comes before cursor.
            return parameters
                .OrderBy(r => r.Key)
                .ToDictionary(r => r.Key, r => r.Value);
        }
    }
}
