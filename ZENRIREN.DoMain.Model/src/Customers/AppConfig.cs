using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Model.Customers
{
    /// <summary>
    /// app配置表实体
    /// </summary>
    public class AppConfig : BaseModel
    {

        /// <summary>
        /// 主键
        /// </summary>
        public int ConfigId { get; set; }
        /// <summary>
        /// 键
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// 值
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// 店铺标识
        /// </summary>
        public  string ShopIdnet { get; set; }
    }
}
