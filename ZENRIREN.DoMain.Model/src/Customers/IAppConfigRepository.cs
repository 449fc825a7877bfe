using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Model.Customers
{
    /// <summary>
    /// Key/value settings, read by key (and by key and shop) and deleted by key.
    /// </summary>
    public interface IAppConfigRepository : IRepository<AppConfig, int>, IReadOnlyRepository<AppConfig, int>
    {
        /// <summary>
        /// 根据Key获取配置
        /// </summary>
        AppConfig GetByKey(string key);

        /// <summary>
        /// 根据Key和店铺获取配置
        /// </summary>
        AppConfig GetByKey(string key, string shopIdent);

        /// <summary>
        /// Key是否存在
        /// </summary>
        bool ExistsByKey(string key);

        /// <summary>
        /// 根据Key删除
        /// </summary>
        bool DeleteByKey(string key);
    }
}
