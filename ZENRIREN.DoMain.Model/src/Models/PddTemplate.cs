/*
 * Holds shapes for a standard print-template query: PddCloudprintStdtemplatesResult wraps the
 * response, whose Result lists PddSystemTemplate entries, each pairing a wp_code with its
 * StandardTemplate items.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.Models
{
    /*api description={1}   
     * request_id={21b30a10-6f2e-4d6f-a19b-51e50706balz}    
     * result ={    
     *      "datas":[ {"standard_templates":[{"standard_template_name":"电子面单76mm*130mm打印模版","standard_template_url":"http://www.pinduoduo.com/wda/template/id-432fb325e268d2cf3f2a613392465b45a1182ba4","standard_waybill_type":13}],"wp_code":"STO"}],    
     *      "error_code":1000000,    
     *      "error_msg":"success"}
     */
    public class PddSystemTemplate
    {
        public List<StandardTemplate> standard_templates { get; set; }
        public string wp_code { get; set; }
    }

    public class StandardTemplate
    {
        public string standard_template_name { get; set; }
        public string standard_template_url { get; set; }
        public int standard_waybill_type { get; set; }
    }

    /// <summary>
    /// Binds only datas; the error_code and error_msg keys in the sample have no property here, so
    /// Newtonsoft's default settings skip them.
    /// </summary>
    public class Result
    {
        public List<PddSystemTemplate> datas { get; set; }
    }

    public class PddCloudprintStdtemplatesGetResponse   //普通拼多多模版查询请求
    {
        public Result result { get; set; }
        public string request_id { get; set; }
    }

    public class PddCloudprintStdtemplatesResult
    {
        public PddCloudprintStdtemplatesGetResponse pdd_cloudprint_stdtemplates_get_response { get; set; }
    }
}
