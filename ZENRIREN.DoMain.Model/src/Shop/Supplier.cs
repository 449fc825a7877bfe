using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Infrastructure.Services;
using log4net;
using ZENRIREN.DoMain.Infrastructure.Response;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// 供应商
    /// </summary>
    public class Supplier:BaseModel
    {
        /// <summary>
        /// 供应商代码
        /// </summary>
        public string SupplierCode { get; set; }

        /// <summary>
        /// 供应商名称
        /// </summary>
        public string SupplierName { get; set; }

    }
}
