using System.Collections.Generic;
using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Model.Customers
{
    /// <summary>
    /// Sent-message store keyed by int. Besides the base operations, it reads by type, package type
    /// or hours, and deletes in batches or by expiry.
    /// </summary>
    public interface ISMSentRepository : IRepository<SMSentInfo, int>
    {
        /// <summary>
        /// 批量增加数据
        /// </summary>
        void Add(List<SMSentInfo> list);

        /// <summary>
        /// 批量删除数据
        /// </summary>
        bool DeleteList(string sendIdlist);

        /// <summary>
        /// 根据条件获取数据列表
        /// </summary>
        /// <param name="type">条件</param>
        /// <returns>数据列表</returns>
        List<SMSentInfo> GetByType(int type);

        /// <summary>
        /// 根据条件获取数据列表
        /// </summary>
        /// <param name="type">条件</param>
        /// <returns>数据列表</returns>
        List<SMSentInfo> GetByPackageType(int type);

        /// <summary>
        /// 根据条件获取数据列表
        /// </summary>
        /// <param name="hours">条件</param>
        /// <returns>数据列表</returns>
        List<SMSentInfo> GetByHours(int hours);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        IEnumerable<SMSentInfo> GetList(string strWhere);

        /// <summary>
        /// 清除过期短信
        /// </summary>
        bool DeleteExpireSMS();

        /// <summary>
        ///获取最大发送时间
        /// </summary>
        string GetMaxSendTime();
    }

    /// <summary>
    /// Links each sent message to its orders. Entries are read by the message's sendId or by a
    /// condition string.
    /// </summary>
    public interface ISMSentTradeRepository : IRepository<SMSentTradeInfo, int>
    {
        /// <summary>
        /// 获取某个sendId下的subTid列表
        /// </summary>
        IEnumerable<SMSentTradeInfo> GetBy(int sendId);

        /// <summary>
        /// 获取某个查询语句下的subTid列表
        /// </summary>
        IEnumerable<SMSentTradeInfo> GetList(string strWhere);
    }
}
