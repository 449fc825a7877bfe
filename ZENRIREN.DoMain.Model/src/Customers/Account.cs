/*
 * Account entity keyed by an int through EntityBase, holding a creation time, a long account id, a
 * password and two token strings.
 */
using System;
using Newtonsoft.Json;
using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Model.Customers
{
    public class Account:EntityBase<int>
    {
        public DateTime CreateTime { get; set; }
        public long AccountId { get; set; }
        public string Pwd { get; set; }
        /// <summary>
        /// Newtonsoft reads and writes this property under the JSON name Mobile, not License.
        /// </summary>
        [JsonProperty("Mobile")]
        public string License { get; set; }
        public string Token { get; set; }

        public string TempToken { get; set; }

        
    }
}
