// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;
using Top.Api.Util;

namespace Top.Api
{
    /// <summary>
    /// Parameter dictionary that takes values of any type and keeps them as their wire text.
    /// </summary>
    public class TopDictionary : Dictionary<string, string>
    {
        /// <summary>
        /// Adds a parameter; a null value is left out. Strings go as they are, bool as true/false,
        /// DateTime as yyyy-MM-dd HH:mm:ss, numbers in the invariant culture, other objects as JSON.
        /// </summary>
        public void Add(string key, object value)
        {
            if (value == null)
            {
                return;
            }
            base.Add(key, TopUtils.FormatValue(value));
        }
    }
}
