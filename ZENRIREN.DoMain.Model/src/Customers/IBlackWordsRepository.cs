using System.Collections.Generic;
using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Model.Customers
{
    /// <summary>
    /// 黑词管理
    /// </summary>
    public interface IBlackWordsRepository : IRepository<BlackWordsInfo, int>, IReadOnlyRepository<BlackWordsInfo, int>
    {
        /// <summary>
        /// 重置黑词
        /// </summary>
        bool ResetBlackWords(List<string> list);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        IEnumerable<BlackWordsInfo> GetList(string strWhere);
    }
}
