// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Newtonsoft.Json.Linq;

namespace PlatformServer
{
    /// <summary>
    /// Stand-in for the vendor's Kuaishou custom-template service (the program's
    /// KuaiShouTemplateServiceUrl setting, "{base}/kuaishou-template"): POST "templates" with
    /// {UserId, TemplateId, XmlData} keeps the template's XML and answers {success, templateUrl,
    /// error}, the url being "{base}/kuaishou-template/{userId}/{templateId}"; DELETE of that url
    /// removes it (404 when there is none).
    /// </summary>
    public class KuaiShouTemplateHandler : Handler
    {
        public override string Prefix
        {
            get { return "/kuaishou-template/"; }
        }

        public override void Handle(Call call, string path, Store store)
        {
            var templates = store.KuaiShou.UploadedTemplates;
            if (path == "templates" && call.Method == "POST")
            {
                Upload(call, templates);
                return;
            }
            var parts = path.Split('/');
            long userId;
            int templateId;
            if (parts.Length != 2 || !long.TryParse(parts[0], NumberStyles.None, CultureInfo.InvariantCulture, out userId)
                || !int.TryParse(parts[1], NumberStyles.None, CultureInfo.InvariantCulture, out templateId))
            {
                call.Text("no template at " + path, 404);
                return;
            }
            var key = Key(userId, templateId);
            if (call.Method != "DELETE")
            {
                call.Text("method not allowed", 405);
                return;
            }
            if (!templates.Remove(key))
            {
                call.Text("模板不存在:" + key, 404);
                return;
            }
            call.Text("", 200);
        }

        private static string Key(long userId, int templateId)
        {
            return userId.ToString(CultureInfo.InvariantCulture) + "/" + templateId.ToString(CultureInfo.InvariantCulture);
        }

        private void Upload(Call call, Dictionary<string, string> templates)
        {
            JObject body;
            try
            {
                body = PlatformData.ParseBody(call.Body);
            }
            catch (Exception)
            {
                call.Text("请求体不是合法的JSON", 400);
                return;
            }
            var userId = (long?)body["UserId"] ?? 0;
            var templateId = (int?)body["TemplateId"] ?? 0;
            var xml = (string)body["XmlData"];
            if (userId <= 0 || templateId <= 0 || string.IsNullOrWhiteSpace(xml))
            {
                call.Json(Result(false, null, "UserId、TemplateId和XmlData不能为空"));
                return;
            }
            try
            {
                new XmlDocument().LoadXml(xml);
            }
            catch (XmlException ex)
            {
                call.Json(Result(false, null, "模板XML无效:" + ex.Message));
                return;
            }
            var key = Key(userId, templateId);
            templates[key] = xml;
            call.Json(Result(true, call.BaseAddress + Prefix + key, null));
        }

        private static Dictionary<string, object> Result(bool success, string url, string error)
        {
            return new Dictionary<string, object> { { "success", success }, { "templateUrl", url }, { "error", error } };
        }
    }
}
