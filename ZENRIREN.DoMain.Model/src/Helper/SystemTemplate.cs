using System.Xml.Serialization;

namespace ZENRIREN.DoMain.Model.Helper
{
    /// <summary>
    /// Print template settings for one courier. Nothing is validated: unset strings stay null,
    /// numbers 0, flags false, and StandardWaybillType accepts any long beyond its documented 0 and
    /// 1.
    /// </summary>
    public class SystemTemplate
    {
        /// <summary>
        /// 快递公司code
        /// </summary>
        public string CpCode { get; set; }
        /// <summary>
        /// 模板文件地址(相对于模板目录的路径)
        /// </summary>
        public string TemplateUrl { get; set; }
        /// <summary>
        /// 模板名称
        /// </summary>
        public string TemplateName { get; set; }
        /// <summary>
        /// 模板id
        /// </summary>
        public long TemplateId { get; set; }
        /// <summary>
        /// 是否三联单电子面单
        /// </summary>
        public bool IsTriplet { get; set; }
        /// <summary>
        /// 是否三合一面单
        /// </summary>
        public bool IsOneUnited { get; set; }

        /// <summary>
        /// 标准电子面单 0:三联单(不是标准电子面单) 1:代打单(菜鸟的模板)
        /// </summary>
        public long StandardWaybillType { get; set; }
        /// <summary>
        /// 物流商标识
        /// </summary>
        public string BrandCode { get; set; }
    }
}
