using System.Collections.Generic;
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Model.Assist;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// Besides express templates, this also owns the printers, ship-from addresses and invoice
    /// templates that are keyed by template id.
    /// </summary>
    public interface ITemplateRepository : IRepository<Template, int>, IReadOnlyRepository<Template, int>
    {
        /// <summary>
        /// 根据模板名称 获取模板对象
        /// </summary>
        /// <param name="templateName"></param>
        /// <returns></returns>
        Template GeTemplateByName(string templateName);

        /// <summary>
        /// 当前模板修改。
        /// </summary>
        /// <param name="template"></param>
        /// <returns></returns>
        bool UpdateIndex(Template template);

        /// <summary>
        /// 获取打印机。
        /// </summary>
        /// <returns></returns>
        IEnumerable<Printer> GetPrinters(int templateid);
        /// <summary>
        /// 添加选中打印机。
        /// </summary>
        /// <param name="printers"></param>
        /// <returns></returns>
        bool AddPrinter(Printer printer);
        /// <summary>
        /// 判断是否存在打印机。
        /// </summary>
        bool ExistsPrinter(Printer printer);
        /// <summary>
        /// 批量添加数据。
        /// </summary>
        /// <param name="printers"></param>
        void AddPrinters(IEnumerable<Printer> printers);
        /// <summary>
        /// 更新打印机。
        /// </summary>
        /// <returns></returns>
        bool UpdatePrinter(Printer printer);

        /// <summary>
        /// 删除打印机。
        /// </summary>
        /// <returns></returns>
        bool DeletePrinter(int id);

        #region 发货地址
        /// <summary>
        /// 获取发货地址。
        /// </summary>
        /// <returns></returns>
        IEnumerable<DeliveryAddress> GetDeliveryAddresses(int templateid);
        /// <summary>
        /// 获取发货地址。
        /// </summary>
        /// <returns></returns>
        DeliveryAddress GetDeliveryAddress(int templateid);
        /// <summary>
        /// 更新发货地址。
        /// </summary>
        /// <returns></returns>
        bool UpdateDeliveryAddresses(DeliveryAddress deliveryAddress);

        /// <summary>
        /// 删除发货地址。
        /// </summary>
        /// <returns></returns>
        bool DeleteDeliveryAddresses(int id);

        /// <summary>
        /// 根据模板ID删除此模板所以的配置的所有的发送地址
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        bool DeleteAllDeliveryAddresses(int templateid);
        /// <summary>
        /// 是否存在发货地址信息。
        /// </summary>
        /// <param name="deliveryAddress"></param>
        /// <returns></returns>
        bool ExistsDeliveryAddress(DeliveryAddress deliveryAddress);

        /// <summary>
        /// 批量添加发货地址列表。
        /// </summary>
        /// <param name="deliveryAddresses"></param>
        void AddlDeliveryAddresses(IEnumerable<DeliveryAddress> deliveryAddresses);
        /// <summary>
        /// 添加发送地址
        /// </summary>
        /// <param name="deliveryAddre"></param>
        /// <returns></returns>
        bool AddlDeliveryAddress(DeliveryAddress deliveryAddre);
        #endregion

        #region 发货单模板

        /// <summary>
        /// 发货单模板
        /// </summary>
        /// <param name="invoiceTemplate"></param>
        /// <returns></returns>
        bool AddInvoiceTemplate(InvoiceTemplate invoiceTemplate);

        /// <summary>
        /// 更新当前发送单模板。
        /// </summary>
        /// <param name="template"></param>
        /// <returns></returns>
        bool UpdateInvoiceIndex(InvoiceTemplate invoiceTemplate);

        /// <summary>
        /// 获取所有的发货单模板。
        /// </summary>
        /// <returns></returns>
        IEnumerable<InvoiceTemplate> GetInvoiceTemplates();

        /// <summary>
        /// 获取发送单模板
        /// </summary>
        /// <param name="templateName"></param>
        /// <returns></returns>
        InvoiceTemplate GetInvoiceTemplate(string templateName);

        /// <summary>
        /// 更新发货单记录
        /// </summary>
        /// <param name="invoiceTemplate"></param>
        /// <returns></returns>
        bool UpdateInvoiceTemplate(InvoiceTemplate invoiceTemplate);

        /// <summary>
        /// 根据发货单模板ID 删除发货单模板
        /// </summary>
        /// <param name="templateId"></param>
        /// <returns></returns>
        bool RemoveInvoiceTemplate(int templateId);

        #endregion
    }
}
