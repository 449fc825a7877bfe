// Stand-in for the JD open platform SDK (JdSdk), written from the project's calls; not the vendor's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace JdSdk
{
    public static class JdUtils
    {
        internal const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";

        /// <summary>The converters the SDK writes and reads JD JSON with (dates as yyyy-MM-dd HH:mm:ss).</summary>
        public static JsonConverter[] GetJsonConverters()
        {
            return new JsonConverter[] { new IsoDateTimeConverter { DateTimeFormat = DateTimeFormat } };
        }

        internal static readonly JsonSerializerSettings ParamJsonSettings = new JsonSerializerSettings
        {
            ContractResolver = new DefaultContractResolver { NamingStrategy = new CamelCaseNamingStrategy() },
            NullValueHandling = NullValueHandling.Ignore,
            Converters = GetJsonConverters()
        };

        /// <summary>
        /// The request sign: MD5 over secret + every non-empty parameter as name and value, in
        /// ordinal name order + secret (UTF-8), as upper-case hex.
        /// </summary>
        internal static string Sign(IDictionary<string, string> parameters, string secret)
        {
            var text = new StringBuilder(secret);
            foreach (var p in parameters.Where(p => !string.IsNullOrEmpty(p.Value)).OrderBy(p => p.Key, StringComparer.Ordinal))
            {
                text.Append(p.Key).Append(p.Value);
            }
            text.Append(secret);
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text.ToString()));
                return BitConverter.ToString(hash).Replace("-", "");
            }
        }
    }
}
