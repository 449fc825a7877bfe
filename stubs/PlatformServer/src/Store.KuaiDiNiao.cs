// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace PlatformServer
{
    /// <summary>
    /// KuaiDiNiao's part of the stand-in's data (KuaiDiNiaoHandler): kuaidiniao_apps.json
    /// [{ebusiness_id, app_key}], the business ids whose signed calls are accepted; and what the
    /// calls record: the members registered (9001), their relationships (8303) and their senders
    /// (8302).
    /// </summary>
    public partial class Store
    {
        private KuaiDiNiaoState _kuaiDiNiao;

        public KuaiDiNiaoState KuaiDiNiao
        {
            get
            {
                return _kuaiDiNiao ?? (_kuaiDiNiao = new KuaiDiNiaoState
                {
                    Apps = Read<JObject>(DataDir, "kuaidiniao_apps.json"),
                    Members = new List<JObject>(),
                    Relationships = new List<JObject>(),
                    Senders = new List<JObject>()
                });
            }
        }
    }

    public class KuaiDiNiaoState
    {
        public List<JObject> Apps { get; set; }
        public List<JObject> Members { get; set; }
        public List<JObject> Relationships { get; set; }
        public List<JObject> Senders { get; set; }
    }
}
