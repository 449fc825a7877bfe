using System.Collections.Generic;
using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Model.Customers
{
    /// <summary>
    /// Signatures are keyed by int, but they can also be checked and fetched by their content text.
    /// </summary>
    public interface ISmsSignatureRepository : IRepository<SmsSignatureInfo, int>
    {
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        bool Exists(string content);

        /// <summary>
        /// 批量删除数据
        /// </summary>
        bool DeleteList(string signatureIdlist);

        /// <summary>
        /// 清除所有记录
        /// </summary>
        bool ClearAllRecords();

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        SmsSignatureInfo GetModel(string content);
        /// <summary>
        /// 获得数据列表
        /// </summary>
        IEnumerable<SmsSignatureInfo> GetList(string strWhere);
    }
}
