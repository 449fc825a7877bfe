/*
 * Deserialization target for the templateList reply. data.template_data holds one entry per
 * carrier code, and each entry lists Template_Infos with the template's id, code, name, type,
 * version and its template and preview URLs.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    public class DouYinLogisticsTemplateListResponse
    {
        public Data data { get; set; }
        public int err_no { get; set; }
        public string log_id { get; set; }
        public string message { get; set; }
        public int code { get; set; }
        public string sub_code { get; set; }
        public string sub_msg { get; set; }
    }

    public class Data
    {
        public List<Template_Data> template_data { get; set; }

    }
    
    public class Template_Data
    {
        public string logistics_code { get; set; }
        public List<Template_Infos> template_infos { get; set; }
    }

    public class Template_Infos
    {
        /// <summary>
        /// Json.NET matches these properties to JSON keys by name, so renaming perview_url or any
        /// other field here changes which key it binds to.
        /// </summary>
        public string perview_url { get; set; }
        public string template_code { get; set; }
        public int template_id { get; set; }
        public string template_name { get; set; }
        public int template_type { get; set; }
        public string template_url { get; set; }
        public int version { get; set; }
    }
}
