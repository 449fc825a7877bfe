// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PlatformServer
{
    /// <summary>
    /// Stand-in for the big-screen (dashboard) collector (the program's BigScreenUrl, called
    /// through BigScreenClientHttp.Post): a JSON {data: [trade records]} posted to "/bigscreen/".
    /// The records are kept; the reply tells how many ("ok" is what the caller looks for).
    /// </summary>
    public class BigScreenHandler : Handler
    {
        public override string Prefix
        {
            get { return "/bigscreen/"; }
        }

        public override void Handle(Call call, string path, Store store)
        {
            JArray records;
            try
            {
                records = JObject.Parse(call.Body)["data"] as JArray;
            }
            catch (Newtonsoft.Json.JsonException)
            {
                call.Text("请求不是JSON", 400);
                return;
            }
            if (records == null || records.Count == 0 || records.Any(r => string.IsNullOrEmpty((string)r["tid"])))
            {
                call.Text("data为空或缺少tid", 400);
                return;
            }
            store.Keep("bigscreen", "bigscreen", call);
            call.Json(new { status = "ok", count = records.Count });
        }
    }
}
