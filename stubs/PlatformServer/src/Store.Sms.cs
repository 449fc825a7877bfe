// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PlatformServer
{
    /// <summary>
    /// The ShopEx SMS platform's part of the stand-in's data (SmsHandler, PrismHandler,
    /// SmsGiftHandler). Seeded from the data folder, each file a JSON array:
    /// shopex_sms_tokens.json   [{certi_app, token}]: the tokens a call of that certi_app may be
    ///                          signed with (certi_ac).
    /// shopex_sms_settings.json [{des_key, black_words: [..], black_words_update_time,
    ///                          present_amount}]: the key passwords travel DES-encrypted with, the
    ///                          black-word list, and how many messages the Prism present gives.
    /// shopex_sms_accounts.json [{entid, password, mobile, email, active, month_residual,
    ///                          all_residual}]: the enterprise accounts and their balances.
    /// prism_apps.json          [{client_id, secret}]: the Prism apps whose calls are accepted.
    /// </summary>
    public partial class Store
    {
        private SmsState _sms;

        public SmsState Sms
        {
            get
            {
                if (_sms != null) return _sms;
                var settings = Read<JObject>(DataDir, "shopex_sms_settings.json").FirstOrDefault() ?? new JObject();
                return _sms = new SmsState
                {
                    Tokens = Read<JObject>(DataDir, "shopex_sms_tokens.json"),
                    DesKey = (string)settings["des_key"] ?? "",
                    BlackWords = (settings["black_words"] as JArray ?? new JArray()).Select(w => (string)w).Where(w => !string.IsNullOrEmpty(w)).ToList(),
                    BlackWordsUpdateTime = (string)settings["black_words_update_time"] ?? "",
                    PresentAmount = (long?)settings["present_amount"] ?? 0,
                    Accounts = Read<SmsAccount>(DataDir, "shopex_sms_accounts.json"),
                    PrismApps = Read<JObject>(DataDir, "prism_apps.json"),
                    Sent = new List<SentSms>(),
                    Presents = new List<JObject>(),
                    Gifts = new List<JObject>()
                };
            }
        }
    }

    public class SmsState
    {
        public List<JObject> Tokens { get; set; }
        public string DesKey { get; set; }
        public List<string> BlackWords { get; set; }
        public string BlackWordsUpdateTime { get; set; }
        public long PresentAmount { get; set; }
        public List<SmsAccount> Accounts { get; set; }
        public List<JObject> PrismApps { get; set; }

        /// <summary>Every message sent through sms.send.</summary>
        public List<SentSms> Sent { get; set; }

        /// <summary>The Prism presents made (smsapi.present), by shopexId.</summary>
        public List<JObject> Presents { get; set; }

        /// <summary>The gifts the vendor recorded (yunqi/give_short_message), in ShortMessage's shape.</summary>
        public List<JObject> Gifts { get; set; }

        public SmsAccount Account(string entId)
        {
            return Accounts.FirstOrDefault(a => a.EntId == entId);
        }
    }

    public class SmsAccount
    {
        [JsonProperty("entid")]
        public string EntId { get; set; }
        [JsonProperty("password")]
        public string Password { get; set; }
        [JsonProperty("mobile")]
        public string Mobile { get; set; }
        [JsonProperty("email")]
        public string Email { get; set; }
        [JsonProperty("active")]
        public bool Active { get; set; }
        [JsonProperty("month_residual")]
        public long MonthResidual { get; set; }
        [JsonProperty("all_residual")]
        public long AllResidual { get; set; }
    }

    public class SentSms
    {
        public string EntId { get; set; }
        public string Phone { get; set; }
        public string Content { get; set; }
        public string SendType { get; set; }
        public int Count { get; set; }
        public DateTime Time { get; set; }
    }
}
