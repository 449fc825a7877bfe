// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System.Collections.Generic;
using System.Linq;

namespace PlatformServer
{
    /// <summary>
    /// Stand-in for the YunQi user server (the program's YunApiUrl, called through
    /// ApiClientHttp.YunPostString): a form posted to "/yun/{api}", answered with
    /// {success, msg, code, totalCount, data}, data in plain JSON.
    /// </summary>
    public class YunApiHandler : Handler
    {
        public override string Prefix
        {
            get { return "/yun/"; }
        }

        public override void Handle(Call call, string path, Store store)
        {
            if (path != "yun_user/getUser")
            {
                call.Json(Reply(false, 404, "未知接口:" + path, 0, null), 404);
                return;
            }
            var userName = call["username"];
            if (string.IsNullOrWhiteSpace(userName))
            {
                call.Json(Reply(false, VendorApiHandler.BadParameter, "username不能为空", 0, null));
                return;
            }
            var user = store.YunQiUsers.FirstOrDefault(u => u.LoginName == userName);
            if (user == null)
            {
                call.Json(Reply(false, VendorApiHandler.NotFound, "云起账号不存在", 0, null));
                return;
            }
            call.Json(Reply(true, 0, "", 1, new Dictionary<string, object>
            {
                { "Uid", user.Uid },
                { "login_name", user.LoginName },
                { "passport_id", user.PassportId },
                { "created", user.Created },
                { "modified", user.Modified },
                { "eid", user.Eid },
                { "operator_id", user.OperatorId },
                { "expire", user.Expire }
            }));
        }

        private static Dictionary<string, object> Reply(bool success, int code, string msg, int totalCount, object data)
        {
            return new Dictionary<string, object>
            {
                { "success", success }, { "code", code }, { "msg", msg }, { "totalCount", totalCount }, { "data", data }
            };
        }
    }
}
