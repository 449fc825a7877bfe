using System.Collections.Generic;
using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Model.Customers
{
    /// <summary>
    /// 短信模板
    /// </summary>
    public interface ISMSTemplateInfoRepository : IRepository<SMSTemplateInfo, int>, IReadOnlyRepository<SMSTemplateInfo, int>
    {
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        bool Exists(string caption, int type);

        /// <summary>
        /// 批量删除数据
        /// </summary>
        bool DeleteList(string smsTemplateIdlist);

        /// <summary>
        /// 根据模板名和业务类型查询模板
        /// </summary>
        SMSTemplateInfo GetTemplateByNameAndType(string name, int type);

        /// <summary>
        /// 获取默认模板
        /// </summary>
        SMSTemplateInfo GetDefaultTemplate(int type);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        IEnumerable<SMSTemplateInfo> GetList(string strWhere);
    }
}
