// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using ZENRIREN.Utility;

namespace PlatformServer
{
    /// <summary>
    /// Stand-in for KuaiDiNiao (快递鸟; the program's KuaiDiNiaoFreightUrl
    /// "{base}/kuaidiniao/freight" and KuaiDiNiaoApiUrl "{base}/kuaidiniao/api" settings). Every
    /// call carries EBusinessID, RequestData (JSON) and DataSign, Base64 of the MD5 hex of
    /// RequestData + the business id's app key (kuaidiniao_apps.json). "freight/homeIndex.json"
    /// is the portal the program links to: it shows the customer the link names and the member of
    /// that phone. "api/api/reg" (RequestType 9001) registers a member; "freight/settlement/
    /// settlementServerInvoke.json" binds a member to a business id (8303) and keeps a member's
    /// sender (8302). Replies are {EBusinessID, Success, ResultCode, Reason, ...}.
    /// </summary>
    public class KuaiDiNiaoHandler : Handler
    {
        public override string Prefix
        {
            get { return "/kuaidiniao/"; }
        }

        public override void Handle(Call call, string path, Store store)
        {
            var state = store.KuaiDiNiao;
            var id = call["EBusinessID"];
            var app = state.Apps.FirstOrDefault(a => (string)a["ebusiness_id"] == id);
            var data = call["RequestData"] ?? "";
            if (app == null || Cryp.KuaiDiNiaoEncrypt(data, (string)app["app_key"], "UTF-8") != call["DataSign"])
            {
                Reply(call, id, false, "101", "DataSign签名验证失败", null);
                return;
            }
            JObject request;
            try
            {
                request = PlatformData.ParseBody(data);
            }
            catch (Exception)
            {
                Reply(call, id, false, "102", "RequestData不是合法的JSON", null);
                return;
            }
            var type = call["RequestType"];
            if (path == "freight/homeIndex.json")
            {
                var member = state.Members.FirstOrDefault(m => (string)m["Mobile"] == (string)request["PhoneNo"]);
                Reply(call, id, true, "100", "", new JObject { { "Customer", request }, { "Member", member } });
            }
            else if (path == "api/api/reg" && type == "9001")
            {
                if (string.IsNullOrWhiteSpace((string)request["MemberCode"]) || string.IsNullOrWhiteSpace((string)request["Mobile"]))
                {
                    Reply(call, id, false, "105", "MemberCode和Mobile不能为空", null);
                    return;
                }
                if (state.Members.Any(m => (string)m["MemberCode"] == (string)request["MemberCode"]))
                {
                    Reply(call, id, false, "106", "会员已注册:" + (string)request["MemberCode"], null);
                    return;
                }
                request["EBusinessID"] = id;
                state.Members.Add(request);
                Reply(call, id, true, "100", "", new JObject { { "MemberCode", request["MemberCode"] } });
            }
            else if (path == "freight/settlement/settlementServerInvoke.json" && (type == "8303" || type == "8302"))
            {
                if (state.Members.All(m => (string)m["MemberCode"] != (string)request["MemberCode"]))
                {
                    Reply(call, id, false, "107", "会员不存在:" + (string)request["MemberCode"], null);
                    return;
                }
                var book = type == "8303" ? state.Relationships : state.Senders;
                book.RemoveAll(r => (string)r["MemberCode"] == (string)request["MemberCode"] && (string)r["UserEBusinessID"] == (string)request["UserEBusinessID"]);
                book.Add(request);
                Reply(call, id, true, "100", "", null);
            }
            else
            {
                Reply(call, id, false, "404", "不支持的接口:" + path + " RequestType=" + type, null, 404);
            }
        }

        private static void Reply(Call call, string id, bool success, string code, string reason, JObject data, int status = 200)
        {
            var reply = new JObject { { "EBusinessID", id }, { "Success", success }, { "ResultCode", code }, { "Reason", reason } };
            if (data != null) reply["Data"] = data;
            call.Json(reply, status);
        }
    }
}
