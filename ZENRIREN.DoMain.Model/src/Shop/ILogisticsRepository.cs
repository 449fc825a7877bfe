using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// 物流公司操作。
    /// </summary>
    public interface ILogisticsRepository : IRepository<Logistics, int>, IReadOnlyRepository<Logistics, int>
    {
        /// <summary>
        /// 获取单签物流公司。
        /// </summary>
        /// <param name="logisticsId"></param>
        /// <returns></returns>
        Logistics GetGetLogistics(int id);

        /// <summary>
        /// 获取物流公司。
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        Logistics GetLogisticsForCode(string code);
    }
}
