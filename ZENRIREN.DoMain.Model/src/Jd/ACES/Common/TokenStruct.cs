/*
 * JSON shape of a token for Newtonsoft.Json. Each property is bound to the lowercase or camelCase
 * key named in its JsonProperty attribute. A signature string sits beside a nested data object and
 * an external-data object. Any key absent from the JSON leaves its property at the default: null
 * for strings and objects, 0 for numbers.
 */
using Newtonsoft.Json;

namespace Jd.ACES.Common
{
    public class TokenStruct
    {
        [JsonProperty("sig")]
        public string Sig { get; set; }

        [JsonProperty("data")] public InnerStruct Data { get; set; }

        [JsonProperty("externalData")] public ExternalStruct ExternalData { get; set; }

        public class ExternalStruct
        {
            [JsonProperty("zone")]
            public string Zone { get; set; }
        }

        public class InnerStruct
        {
            [JsonProperty("act")]
            public string Act { get; set; }

            /// <summary>
            /// Effective and Expired are plain longs. The code only stores them and never checks or
            /// converts them.
            /// </summary>
            [JsonProperty("effective")]
            public long Effective { get; set; }

            [JsonProperty("expired")]
            public long Expired { get; set; }

            [JsonProperty("id")]
            public string Id { get; set; }

            [JsonProperty("key")]
            public string Key { get; set; }

            [JsonProperty("service")]
            public string Service { get; set; }

            [JsonProperty("stype")]
            public int Stype { get; set; }
        }   
    }
}
