/*
 * Exposes invoice-template and document-template operations as Response objects by delegating each
 * call to an injected ITemplateRepository. Every public method has the same shape: it calls the
 * repository inside a try block and wraps the return value in a Response; on an exception it logs
 * it at debug level and returns a failed Response carrying the exception message. Removing an
 * invoice template also deletes its XML and settings files on disk, and removing a document
 * template also deletes its printer record, each only after the repository reports that the
 * removal succeeded.
 */
namespace ZENRIREN.DoMain.Model.Shop
{
    #region using

    using System;
    using System.IO;
    using System.Reflection;

    using log4net;

    using ZENRIREN.DoMain.Infrastructure.Response;
    using ZENRIREN.DoMain.Infrastructure.Services;
    using ZENRIREN.Utility;

    using System.Collections.Generic;

    #endregion using

    /// <summary>
    /// Declares no fields beyond the repository and the shared logger, so its operations can be
    /// called in any order.
    /// </summary>
    public class TemplateService : BaseService
    {
        #region Fields

        /// <summary>
        /// Set only in the constructor and used by every operation.
        /// </summary>
        private readonly ITemplateRepository _templateRepository;

        /// <summary>
        /// One logger shared by all instances, named after the declaring type found through
        /// reflection.
        /// </summary>
        private static readonly ILog Logger = LogManager
            .GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion Fields

        #region Methods

        public Response AddInvoiceTemplate(
            InvoiceTemplate invoiceTemplate)
        {
            // The success flag comes straight from the repository's boolean, so both a false from
            // the repository and a thrown exception give a failed response; only the exception
            // case carries a message.
            try
            {
                return CreateResponse(_templateRepository.AddInvoiceTemplate(invoiceTemplate), "");
            }
            catch (Exception ex)
            {
                // Logged at debug level only, so these errors show up in the logs only when debug
                // output is enabled for this logger.
                Logger.DebugFormat("【AddInvoiceTemplate】{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        public Response UpdateInvoiceIndex(
         InvoiceTemplate invoiceTemplate)
        {
            try
            {
                return CreateResponse(_templateRepository.UpdateInvoiceIndex(invoiceTemplate), "");
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【UpdateInvoiceIndex】{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        public Response<IEnumerable<InvoiceTemplate>> GetInvoiceTemplates()
        {
            try
            {
                var result = _templateRepository.GetInvoiceTemplates();
                // A non-null result counts as success even when the collection is empty; only a
                // null result gives a failed response.
                return CreateResponse(result != null, result, "");
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【GetInvoiceTemplates】{0}", ex);
                return CreateResponse<IEnumerable<InvoiceTemplate>>(false, ex.Message);
            }
        }

        public Response UpdateInvoiceTemplate(
            InvoiceTemplate invoiceTemplate)
        {
            try
            {
                return CreateResponse(_templateRepository.UpdateInvoiceTemplate(invoiceTemplate), "");
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【UpdateInvoiceTemplate】{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        public Response<InvoiceTemplate> GetInvoiceTemplate(string templateName)
        {
            try
            {
                var result = _templateRepository.GetInvoiceTemplate(templateName);
                // An unknown template name that makes the repository return null gives a failed
                // response rather than an exception.
                return CreateResponse(result != null, result, "");
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【GetInvoiceTemplate】{0}", ex);
                return CreateResponse<InvoiceTemplate>(false, ex.Message);
            }
        }

        public Response RemoveInvoiceTemplate(int templateId)
        {
            try
            {
                // The files are keyed by the numeric id: for templateId 7 the code looks for 7.xml
                // under the invoice-templates path and 7.txt under the settings path. They are
                // touched only when the repository reports a removal, so a failed removal leaves
                // them in place.
                var result = _templateRepository.RemoveInvoiceTemplate(templateId);
                if (result)
                {
                    var filePath = Path.Combine(SystemPathHelper.InvoiceTemplatesPath,
                        $"{templateId}.xml");
                    var settingFilePath = Path.Combine(SystemPathHelper.InvoiceTemplatesSettingsPath,
                        $"{templateId}.txt");

                    // A missing file is skipped, so a template that never had a settings file
                    // still removes cleanly. If a delete throws, the catch block returns failure
                    // even though the repository record is already gone.
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                    if (File.Exists(settingFilePath))
                    {
                        File.Delete(settingFilePath);
                    }
                }
                return CreateResponse(result, "");
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【RemoveInvoiceTemplate】{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        /// <summary>
        /// 根据模版名称获取单据模版
        /// </summary>
        /// <param name="templateName">模版名称</param>
        /// <returns>单据模版</returns>
        public Response<Template> GeTemplateByName(string templateName)
        {
            try
            {
                var result = _templateRepository.GeTemplateByName(templateName);
                // Same null check as the other lookups: a name the repository cannot match gives a
                // failed response.
                return CreateResponse(result != null, result, "");
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【GeTemplateByName】{0}", ex);
                return CreateResponse<Template>(false, ex.Message);
            }
        }

        public TemplateService(ITemplateRepository templateRepository)
        {
            this._templateRepository = templateRepository;
        }

        public Response<bool> UpdateTemplateIndex(
          Template template)
        {
            try
            {
                // Unlike the invoice methods, the success flag is fixed at true and the
                // repository's result becomes the payload. Callers must read the data value to
                // learn whether the index update took effect.
                return CreateResponse(true, _templateRepository.UpdateIndex(template), "");
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【UpdateTemplateIndex】{0}", ex);
                return CreateResponse<bool>(false, ex.Message);
            }
        }

        public Response<bool> UpdateTemplate(Template template)
        {
            try
            {
                // A save returning false still yields a successful response whose data is false.
                return CreateResponse(true, _templateRepository.Save(template), "");
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【UpdateTemplate】{0}", ex);
                return CreateResponse<bool>(false, ex.Message);
            }
        }

        /// <summary>
        /// 删除单据模版
        /// </summary>
        /// <param name="template">单据模版</param>
        /// <returns>是否删除成功</returns>
        public Response<bool> RemoveTemplate(Template template)
        {
            try
            {
                // Printer cleanup runs only after a successful Remove and is keyed by the
                // template's TemplateId. A false result returns a failure with the message 删除失败
                // ("delete failed").
                if (_templateRepository.Remove(template))
                {
                    // If this throws, the catch returns failure although the template itself has
                    // already been removed.
                    _templateRepository.DeletePrinter(template.TemplateId);
                    return CreateResponse(true, true, "");
                }
                return CreateResponse<bool>(false, "删除失败");
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【RemoveTemplate】{0}", ex);
                return CreateResponse<bool>(false, ex.Message);
            }
        }

        public Response<bool> AddTemplate(Template template)
        {
            try
            {
                // As with UpdateTemplate, a false from Add is reported as a successful response
                // with false data.
                return CreateResponse(true, _templateRepository.Add(template), "");
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【AddTemplate】{0}", ex);
                return CreateResponse<bool>(false, ex.Message);
            }
        }

        /// <summary>
        /// 获取所有的模版
        /// </summary>
        /// <returns>服务响应，包含所有单据模版</returns>
        public Response<IEnumerable<Template>> GetTemplates()
        {
            try
            {
                var result = _templateRepository.FindAll();
                // An empty collection from FindAll is a success; only null yields failure.
                return CreateResponse(result != null, result, "");
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【GetTemplates】{0}", ex);
                return CreateResponse<IEnumerable<Template>>(false, ex.Message);
            }
        }

        #endregion Methods
    }
}
