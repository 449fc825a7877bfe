// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace PlatformServer
{
    /// <summary>
    /// The stand-in's data: seeded at start from the JSON files of the data folder (each file a
    /// JSON array; a missing file is an empty list) and changed by the calls. The records carry
    /// the field names of the wire shapes the program's clients read, so the same names are used
    /// in the data files and in the replies.
    /// </summary>
    public partial class Store
    {
        public string DataDir { get; private set; }

        /// <summary>accounts.json: the desktop accounts (account/*).</summary>
        public List<AccountRecord> Accounts { get; private set; }

        /// <summary>yunqi_users.json: the YunQi accounts (yunqi/login_yun_qi, yun_user/getUser).</summary>
        public List<YunQiUserRecord> YunQiUsers { get; private set; }

        /// <summary>matrix_shops.json: the partner shops that matrix/get_bind_api can bind.</summary>
        public List<MatrixShopRecord> MatrixShops { get; private set; }

        /// <summary>notices.json: system notices (system/get_notice).</summary>
        public List<NoticeRecord> Notices { get; private set; }

        /// <summary>seller_notices.json: notices for sellers (notice/*).</summary>
        public List<SellerNoticeRecord> SellerNotices { get; private set; }

        /// <summary>ads.json: the ads system/get_tao_up_ad serves in turn.</summary>
        public List<AdRecord> Ads { get; private set; }

        /// <summary>Verification codes sent by SMS, by mobile.</summary>
        public Dictionary<string, SmsCode> ValidCodes { get; private set; }

        /// <summary>Every SMS the stand-in "sent".</summary>
        public List<SmsCode> SentSms { get; private set; }

        /// <summary>Short URL codes and the addresses they stand for.</summary>
        public Dictionary<string, string> ShortUrls { get; private set; }

        /// <summary>Matrix shop bindings, by the guid (status code) of the binding.</summary>
        public Dictionary<string, BindingRecord> Bindings { get; private set; }

        /// <summary>The calls whose content is kept (logins, statistics, telemetry, logs).</summary>
        public List<KeptCall> Kept { get; private set; }

        public int AdTurn { get; set; }

        /// <summary>
        /// Where the stand-in writes what it would have sent elsewhere (an SMS); null writes nothing.
        /// </summary>
        public TextWriter Log { get; set; }

        public static Store Load(string dataDir)
        {
            return new Store
            {
                DataDir = dataDir,
                Accounts = Read<AccountRecord>(dataDir, "accounts.json"),
                YunQiUsers = Read<YunQiUserRecord>(dataDir, "yunqi_users.json"),
                MatrixShops = Read<MatrixShopRecord>(dataDir, "matrix_shops.json"),
                Notices = Read<NoticeRecord>(dataDir, "notices.json"),
                SellerNotices = Read<SellerNoticeRecord>(dataDir, "seller_notices.json"),
                Ads = Read<AdRecord>(dataDir, "ads.json"),
                ValidCodes = new Dictionary<string, SmsCode>(),
                SentSms = new List<SmsCode>(),
                ShortUrls = new Dictionary<string, string>(),
                Bindings = new Dictionary<string, BindingRecord>(),
                Kept = new List<KeptCall>()
            };
        }

        /// <summary>
        /// A data file's records; with DateParseHandling.None text that looks like a time stays
        /// text, so it goes out again in the form the file gives.
        /// </summary>
        internal static List<T> Read<T>(string dataDir, string file, DateParseHandling dates = DateParseHandling.DateTime)
        {
            var path = Path.Combine(dataDir ?? "", file);
            if (string.IsNullOrEmpty(dataDir) || !File.Exists(path)) return new List<T>();
            var settings = new JsonSerializerSettings { DateParseHandling = dates };
            return JsonConvert.DeserializeObject<List<T>>(File.ReadAllText(path), settings) ?? new List<T>();
        }

        public AccountRecord AccountByToken(string token)
        {
            if (string.IsNullOrEmpty(token)) return null;
            return Accounts.FirstOrDefault(a => a.Token == token);
        }

        public void Keep(string server, string api, Call call)
        {
            Kept.Add(new KeptCall
            {
                Server = server,
                Api = api,
                Time = DateTime.Now,
                Parameters = call.Form.AllKeys.Where(k => k != null).ToDictionary(k => k, k => call.Form[k]),
                Body = call.Body
            });
        }

        public List<KeptCall> KeptOf(string api)
        {
            return Kept.Where(k => k.Api == api).ToList();
        }
    }

    /// <summary>
    /// An app whose signed calls a gateway accepts (top_apps.json, jd_apps.json, douyin_apps.json).
    /// </summary>
    public class AppRecord
    {
        [JsonProperty("app_key")]
        public string AppKey { get; set; }

        [JsonProperty("app_secret")]
        public string AppSecret { get; set; }
    }

    /// <summary>
    /// A desktop account, in the shape of the program's Account (Mobile is its License).
    /// </summary>
    public class AccountRecord
    {
        public int Id { get; set; }
        public DateTime CreateTime { get; set; }
        public long AccountId { get; set; }
        public string Pwd { get; set; }
        public string Mobile { get; set; }
        public string Token { get; set; }
        public string TempToken { get; set; }

        /// <summary>The seller notices this account has marked read.</summary>
        [JsonIgnore]
        public HashSet<long> ReadNotices = new HashSet<long>();
    }

    /// <summary>
    /// A YunQi account: login name and password, and the user data its replies carry.
    /// </summary>
    public class YunQiUserRecord
    {
        [JsonProperty("loginname")]
        public string LoginName { get; set; }
        [JsonProperty("password")]
        public string Password { get; set; }
        [JsonProperty("uid")]
        public int Uid { get; set; }
        [JsonProperty("eid")]
        public int Eid { get; set; }
        [JsonProperty("passport_id")]
        public int PassportId { get; set; }
        [JsonProperty("shopexid")]
        public string ShopexId { get; set; }
        [JsonProperty("realname")]
        public string RealName { get; set; }
        [JsonProperty("ismaster")]
        public bool IsMaster { get; set; }
        [JsonProperty("operator_id")]
        public int OperatorId { get; set; }
        [JsonProperty("created")]
        public int Created { get; set; }
        [JsonProperty("modified")]
        public int Modified { get; set; }
        [JsonProperty("expire")]
        public long Expire { get; set; }

        [JsonIgnore]
        public string LastLogin;
        [JsonIgnore]
        public string AccessToken;
    }

    /// <summary>
    /// A partner shop: the login that binds it and the session (the program's SellerSession)
    /// that matrix/get_session_info gives for the binding.
    /// </summary>
    public class MatrixShopRecord
    {
        [JsonProperty("user_name")]
        public string UserName { get; set; }
        [JsonProperty("password")]
        public string Password { get; set; }
        [JsonProperty("session")]
        public SellerSessionRecord Session { get; set; }
    }

    public class SellerSessionRecord
    {
        public string Guid { get; set; }
        public string SellerNick { get; set; }
        public long SessionId { get; set; }
        public long ShopId { get; set; }
        public string AccessToken { get; set; }
        public string ExpiresIn { get; set; }
        public long UserId { get; set; }
        public string Token { get; set; }
        public DateTime TokenExpired { get; set; }
        public long TokenExpiredLong { get; set; }
        public string SubTaobaoUserNick { get; set; }
        public int SellerId { get; set; }
    }

    public class BindingRecord
    {
        public long AccountId { get; set; }
        public string Eid { get; set; }
        public SellerSessionRecord Session { get; set; }
    }

    /// <summary>
    /// A system notice, in the shape of the program's Notice (times are text there).
    /// </summary>
    public class NoticeRecord
    {
        public long NoticeId { get; set; }
        public string Title { get; set; }
        public string Summary { get; set; }
        public string CreateTime { get; set; }
        public string NoticeTime { get; set; }
        public int NoticeType { get; set; }
        public string ExpiredTime { get; set; }
        public string Link { get; set; }
        public bool IsServerNotice { get; set; }
        public List<string> TradeNoList { get; set; }
        public bool IsShowImg { get; set; }
    }

    /// <summary>
    /// A seller notice, in the shape of the program's NoticeSeller; an empty SellerNick is for
    /// every seller.
    /// </summary>
    public class SellerNoticeRecord
    {
        public long MsgId { get; set; }
        public int SellerType { get; set; }
        public string SellerNick { get; set; }
        public string MsgJson { get; set; }
        public DateTime InsertTime { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime ExpireTime { get; set; }
        public bool IsEnable { get; set; }
        public int UserId { get; set; }
        public string Title { get; set; }
        public string Summary { get; set; }
        public string Link { get; set; }
    }

    /// <summary>
    /// An ad, in the shape of the program's SystemTip.
    /// </summary>
    public class AdRecord
    {
        public string TipContent { get; set; }
        public string TipUrl { get; set; }
    }

    public class SmsCode
    {
        public string Mobile { get; set; }
        public string Code { get; set; }
        public string Content { get; set; }
        public DateTime Time { get; set; }
    }

    public class KeptCall
    {
        public string Server { get; set; }
        public string Api { get; set; }
        public DateTime Time { get; set; }
        public Dictionary<string, string> Parameters { get; set; }
        public string Body { get; set; }
    }
}
