using System;
using System.Globalization;
using JdSdk.request.order;
using ZENRIREN.DoMain.Infrastructure.JdClient;

namespace ZENRIREN.DoMain.Infrastructure.JingDongClient
{
    /// <summary>
    /// JD SOP order calls made through the JD gateway client.
    /// </summary>
    public static class JdSpClient
    {
        /// <summary>
        /// Reports a JD order as shipped with the given carrier and waybill number. A gateway error
        /// gives its Chinese message; a refused shipment gives JD's reason.
        /// </summary>
        public static JdShipmentResult UpdateOrderShipment(long orderId, string logisticsId, string wayBillNo, string accessToken)
        {
            var response = JdBaseClient.JdProxyClient.Execute(new PopOrderShipmentRequest
            {
                OrderId = orderId.ToString(CultureInfo.InvariantCulture),
                LogisticsId = logisticsId,
                Waybill = wayBillNo
            }, accessToken, DateTime.Now);
            if (response.IsError)
            {
                return new JdShipmentResult { Success = false, ErrorMessage = response.ZhErrMsg };
            }
            if (response.SopJosShipmentResult == null)
            {
                return new JdShipmentResult { Success = false, ErrorMessage = "未知的发货结果" };
            }
            return new JdShipmentResult
            {
                Success = response.SopJosShipmentResult.Success,
                ErrorMessage = response.SopJosShipmentResult.ChineseErrCode
            };
        }
    }

    /// <summary>
    /// Outcome of a JD shipment report.
    /// </summary>
    public class JdShipmentResult
    {
        public bool Success { get; set; }

        public string ErrorMessage { get; set; }
    }
}
