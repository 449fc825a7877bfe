// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;

namespace Top.Api.Response
{
    /// <summary>
    /// Reply of cainiao.cloudprint.stdtemplates.get.
    /// </summary>
    public class CainiaoCloudprintStdtemplatesGetResponse : TopResponse
    {
        public CloudPrintBaseResultDomain Result { get; set; }

        /// <summary>
        /// The result: the templates of each courier.
        /// </summary>
        public class CloudPrintBaseResultDomain
        {
            public bool Success { get; set; }

            public List<StandardTemplateResultDomain> Datas { get; set; }
        }

        /// <summary>
        /// One courier's templates.
        /// </summary>
        public class StandardTemplateResultDomain
        {
            public string CpCode { get; set; }

            public List<StandardTemplateDoDomain> StandardTemplates { get; set; }
        }

        /// <summary>
        /// One standard template.
        /// </summary>
        public class StandardTemplateDoDomain
        {
            public long StandardTemplateId { get; set; }

            public string StandardTemplateName { get; set; }

            public string StandardTemplateUrl { get; set; }

            public long StandardWaybillType { get; set; }

            public string BrandCode { get; set; }
        }
    }
}
