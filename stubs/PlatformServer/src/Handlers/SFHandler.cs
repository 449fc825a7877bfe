// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace PlatformServer
{
    /// <summary>
    /// Stand-in for SF Express's XML service (the program's SFApiUrl, called through
    /// SFApiClient): a form with xml (the &lt;Request service=".."&gt; with the customer code in
    /// Head) and verifyCode (Base64 of the MD5 of xml + the customer's check word) POSTed to
    /// "/sf/". OrderService places an order and gives it a waybill number from the customer's
    /// range, with its routing (origin and destination city codes from sf_cities.json);
    /// OrderConfirmService with dealtype 2 cancels it ("已消单" when it already is);
    /// OrderSearchService finds it again. The reply is &lt;Response service=".."&gt; with Head OK
    /// and the Body, or Head ERR and &lt;ERROR code=".."&gt;.
    /// </summary>
    public class SFHandler : Handler
    {
        public override string Prefix
        {
            get { return "/sf/"; }
        }

        public override void Handle(Call call, string path, Store store)
        {
            var xml = call["xml"];
            XElement request;
            try
            {
                request = XDocument.Parse(xml ?? "").Root;
            }
            catch (XmlException)
            {
                Reply(call, "", Error("4003", "报文格式错误"));
                return;
            }
            var service = (string)request.Attribute("service") ?? "";
            var customer = store.SF.Customers.FirstOrDefault(c => c.CustomerCode == ((string)request.Element("Head") ?? "").Trim());
            if (customer == null)
            {
                Reply(call, service, Error("4002", "顾客编码不存在"));
                return;
            }
            if (PlatformData.Md5Base64(xml + customer.CheckWord) != call["verifyCode"])
            {
                Reply(call, service, Error("4001", "校验码错误"));
                return;
            }
            var body = request.Element("Body") ?? new XElement("Body");
            switch (service)
            {
                case "OrderService":
                    Order(call, store, customer, body.Element("Order"));
                    return;
                case "OrderConfirmService":
                    Confirm(call, store, customer, body.Element("OrderConfirm"));
                    return;
                case "OrderSearchService":
                    Search(call, store, customer, body.Element("OrderSearch"));
                    return;
            }
            Reply(call, service, Error("4004", "不支持的服务:" + service));
        }

        private static XElement Error(string code, string message)
        {
            return new XElement("ERROR", new XAttribute("code", code), message);
        }

        private static void Reply(Call call, string service, XElement content)
        {
            var ok = content.Name != "ERROR";
            var response = new XElement("Response", new XAttribute("service", service),
                new XElement("Head", ok ? "OK" : "ERR"), content);
            call.Text(new XDocument(new XDeclaration("1.0", "utf-8", null), response).Declaration + response.ToString(SaveOptions.DisableFormatting));
        }

        private static string A(XElement element, string name)
        {
            return element == null ? null : (string)element.Attribute(name);
        }

        private static JObject City(Store store, string province, string city)
        {
            return store.SF.Cities.FirstOrDefault(c => (string)c["city"] == city && (string.IsNullOrEmpty(province) || (string)c["province"] == province))
                   ?? store.SF.Cities.FirstOrDefault(c => (string)c["city"] == city);
        }

        private static WaybillIssue Live(Store store, SFCustomer customer, string orderId)
        {
            return store.SF.Waybills.LastOrDefault(w => w.Shop == customer.CustomerCode && w.OrderId == orderId);
        }

        private static void Order(Call call, Store store, SFCustomer customer, XElement order)
        {
            var orderId = A(order, "orderid");
            if (string.IsNullOrWhiteSpace(orderId))
            {
                Reply(call, "OrderService", Error("8013", "订单号不能为空"));
                return;
            }
            var placed = Live(store, customer, orderId);
            if (placed != null && !placed.Cancelled)
            {
                Reply(call, "OrderService", Error("8016", "重复下单"));
                return;
            }
            var payMethod = A(order, "pay_method") ?? "1";
            if (payMethod == "1" && A(order, "custid") != customer.CustId)
            {
                Reply(call, "OrderService", Error("8003", "月结卡号不正确"));
                return;
            }
            if (string.IsNullOrWhiteSpace(A(order, "d_contact")) || string.IsNullOrWhiteSpace(A(order, "d_address"))
                || (string.IsNullOrWhiteSpace(A(order, "d_mobile")) && string.IsNullOrWhiteSpace(A(order, "d_tel"))))
            {
                Reply(call, "OrderService", Error("8017", "收件人、收件电话或收件地址不能为空"));
                return;
            }
            var origin = City(store, A(order, "j_province"), A(order, "j_city"));
            var dest = City(store, A(order, "d_province"), A(order, "d_city"));
            if (origin == null || dest == null)
            {
                Reply(call, "OrderService", Error("8038", (origin == null ? "寄件" : "收件") + "地址不在服务范围"));
                return;
            }
            var expressType = A(order, "express_type") ?? "1";
            var product = store.SF.Products.FirstOrDefault(p => (string)p["express_type"] == expressType);
            if (product == null)
            {
                Reply(call, "OrderService", Error("8009", "不支持的快件产品类别:" + expressType));
                return;
            }
            var range = store.SF.Ranges.FirstOrDefault(r => r.Shop == customer.CustomerCode && r.Available > 0);
            var issue = range == null ? null : PlatformData.Take(range, store.SF.Waybills, orderId);
            if (issue == null)
            {
                Reply(call, "OrderService", Error("8024", "运单号资源不足"));
                return;
            }
            issue.Details = new JObject
            {
                { "origin", origin["code"] }, { "dest", dest["code"] }, { "express_type", expressType },
                { "pro_code", product["pro_code"] }, { "pro_name", product["pro_name"] },
                { "receiver", new JObject(order.Attributes().Where(a => a.Name.LocalName.StartsWith("d_", StringComparison.Ordinal))
                                               .Select(a => new JProperty(a.Name.LocalName, a.Value))) }
            };
            Reply(call, "OrderService", new XElement("Body", OrderResponse(issue)));
        }

        private static XElement OrderResponse(WaybillIssue issue)
        {
            var d = issue.Details;
            var origin = (string)d["origin"];
            var dest = (string)d["dest"];
            var serial = issue.Number.Length > 3 ? issue.Number.Substring(issue.Number.Length - 3) : issue.Number;
            // filter_result is always 2 here, so every address counts as deliverable. SF Express's
            // service decides it for each address and may answer 1 or 3.
            return new XElement("OrderResponse",
                new XAttribute("orderid", issue.OrderId), new XAttribute("mailno", issue.Number),
                new XAttribute("origincode", origin), new XAttribute("destcode", dest), new XAttribute("filter_result", "2"),
                new XElement("rls_info",
                    new XAttribute("invoke_result", "OK"), new XAttribute("rls_code", "1000"), new XAttribute("rls_errormsg", ""),
                    new XElement("rls_detail",
                        new XAttribute("waybillNo", issue.Number),
                        new XAttribute("sourceTransferCode", origin + "W"),
                        new XAttribute("sourceCityCode", origin),
                        new XAttribute("destCityCode", dest),
                        new XAttribute("destTransferCode", dest + "W"),
                        new XAttribute("destDeptCode", dest + "A"),
                        new XAttribute("destRouteLabel", dest + "A-" + serial),
                        new XAttribute("codingMapping", dest + "A"),
                        new XAttribute("twoDimensionCode", "MMM={'k1':'" + dest + "W','k2':'" + dest + "A','k5':'" + issue.Number + "'}"),
                        new XAttribute("proCode", (string)d["pro_code"]),
                        new XAttribute("proName", (string)d["pro_name"]),
                        new XAttribute("expressTypeCode", (string)d["express_type"]),
                        new XAttribute("printFlag", "0"))));
        }

        private static void Confirm(Call call, Store store, SFCustomer customer, XElement confirm)
        {
            var orderId = A(confirm, "orderid");
            var issue = Live(store, customer, orderId);
            if (issue == null)
            {
                Reply(call, "OrderConfirmService", Error("8018", "订单不存在:" + orderId));
                return;
            }
            // Only cancelling (dealtype 2) is served here. SF Express's OrderConfirmService also
            // takes dealtype 1 to confirm an order, which this stub refuses with 8019.
            if (A(confirm, "dealtype") != "2")
            {
                Reply(call, "OrderConfirmService", Error("8019", "只支持dealtype=2(消单)"));
                return;
            }
            if (issue.Cancelled)
            {
                Reply(call, "OrderConfirmService", Error("8252", "已消单"));
                return;
            }
            PlatformData.Cancel(issue);
            Reply(call, "OrderConfirmService", new XElement("Body",
                new XElement("OrderResponse", new XAttribute("orderid", orderId), new XAttribute("res_status", "2"))));
        }

        private static void Search(Call call, Store store, SFCustomer customer, XElement search)
        {
            var orderId = A(search, "orderid");
            var issue = Live(store, customer, orderId);
            if (issue == null || issue.Cancelled)
            {
                Reply(call, "OrderSearchService", Error("8018", issue == null ? "订单不存在:" + orderId : "已消单"));
                return;
            }
            Reply(call, "OrderSearchService", new XElement("Body", OrderResponse(issue)));
        }
    }
}
