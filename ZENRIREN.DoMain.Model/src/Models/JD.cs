/*
 * Holds one element of a JD waybill print template as flat layout, font, colour and content
 * properties, and defines a pair of internal Top SDK request and response types. The request
 * reports the API name taobao.ump.tools.get, builds an empty parameter dictionary and runs no
 * validation. Its generic argument is AlibabaEinvoiceApplyGetResponse, not UmpToolsGetResponse, so
 * that is the response type a Top client is bound to when executing it.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.Models
{
    /// <summary>
    /// 京东面单模板
    /// </summary>
    public class JdPrintItem
    {
        /// <summary>
        /// type tells the element kind; left/top and width/height place it, and the style fields
        /// keep CSS-like names such as writingMode, whiteSpace and justifyContent, with their
        /// values held as strings.
        /// </summary>
        public string type { get; set; }
        public double width { get; set; }
        public double height { get; set; }
        public double left { get; set; }
        public double top { get; set; }
        public int rotate { get; set; }
        public int alpha { get; set; }
        public double fontSize { get; set; }
        public int letterSpacing { get; set; }
        public int lineHeight { get; set; }
        public string fontWeight { get; set; }
        public string writingMode { get; set; }
        public string fontStyle { get; set; }
        public string textDecoration { get; set; }
        public string whiteSpace { get; set; }
        public string alignItem { get; set; }
        public string justifyContent { get; set; }
        public string alias { get; set; }
        public bool hasParent { get; set; }
        /// <summary>
        /// 背景色
        /// </summary>
        public string backgroundColor { get; set; }
        public string index { get; set; }
        /// <summary>
        /// 字体
        /// </summary>
        public string fontName { get; set; }
        /// <summary>
        /// 前景色
        /// </summary>
        public string foreColor { get; set; }
        public string content { get; set; }
    }



    /// <summary>
    /// 淘宝Api接口伪装实体，以适用于框架的设计，否则通用配置需要单独
    /// </summary>
    internal class UmpToolsGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.AlibabaEinvoiceApplyGetResponse>
    {
        public override string GetApiName()
        {
            return "taobao.ump.tools.get";
        }

        /// <summary>
        /// A new empty TopDictionary is built on each call, so this request adds no business
        /// parameters of its own.
        /// </summary>
        public override IDictionary<string, string> GetParameters()
        {
            Top.Api.TopDictionary parameters = new Top.Api.TopDictionary();
            return parameters;
        }

        /// <summary>
        /// Left empty, so no argument check runs before the request is sent.
        /// </summary>
        public override void Validate()
        {
        }
    }

    /// <summary>
    /// 淘宝Api接口伪装实体，以适用于框架的设计，否则通用配置需要单独
    /// </summary>
    internal class UmpToolsGetResponse : Top.Api.TopResponse
    {
    }
}
