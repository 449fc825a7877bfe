using System.Collections.Generic;
using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Model.Customers
{
    /// <summary>
    /// 短信发送包
    /// </summary>
    public interface ISMSentPackageRepository : IRepository<SMSentPackageInfo, int>, IReadOnlyRepository<SMSentPackageInfo, int>
    {
        /// <summary>
        /// 获取某个sendId下的数据列表
        /// </summary>
        IEnumerable<SMSentPackageInfo> GetBy(int sendId);
    }
}
