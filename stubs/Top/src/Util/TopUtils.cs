// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Top.Api.Util
{
    /// <summary>
    /// Helpers of the TOP calls: signing, parameter names and values, the JSON form of the
    /// request and response objects (snake_case names, nulls left out).
    /// </summary>
    public abstract class TopUtils
    {
        private static readonly SnakeCaseNamingStrategy SnakeCase = new SnakeCaseNamingStrategy();

        internal static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings
        {
            ContractResolver = new DefaultContractResolver { NamingStrategy = SnakeCase },
            NullValueHandling = NullValueHandling.Ignore,
            DateFormatString = "yyyy-MM-dd HH:mm:ss"
        };

        internal static readonly JsonSerializer Serializer = JsonSerializer.Create(JsonSettings);

        /// <summary>
        /// The TOP md5 sign: MD5 (UTF-8) of secret + every non-empty key and value in ordinal key
        /// order + secret, as upper-case hex.
        /// </summary>
        public static string SignTopRequest(IDictionary<string, string> parameters, string secret)
        {
            var sorted = new SortedDictionary<string, string>(parameters, StringComparer.Ordinal);
            var text = new StringBuilder(secret);
            foreach (var parameter in sorted)
            {
                if (!string.IsNullOrEmpty(parameter.Key) && !string.IsNullOrEmpty(parameter.Value))
                {
                    text.Append(parameter.Key).Append(parameter.Value);
                }
            }
            text.Append(secret);
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text.ToString()));
                var hex = new StringBuilder(hash.Length * 2);
                foreach (var b in hash)
                {
                    hex.Append(b.ToString("X2"));
                }
                return hex.ToString();
            }
        }

        internal static string ToParameterName(string propertyName)
        {
            return SnakeCase.GetPropertyName(propertyName.TrimEnd('_'), false);
        }

        internal static string FormatValue(object value)
        {
            if (value is string)
            {
                return (string)value;
            }
            if (value is bool)
            {
                return (bool)value ? "true" : "false";
            }
            if (value is DateTime)
            {
                return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            if (value is IFormattable)
            {
                return ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
            }
            return JsonConvert.SerializeObject(value, JsonSettings);
        }
    }
}
