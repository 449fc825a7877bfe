/*
 * Waybill reply; pdd_waybill_get_response binds by property name and errors come through
 * error_response.
 */
using ZENRIREN.DoMain.Model.Models;
using ZENRIREN.DoMain.Model.Pdd;

namespace ZENRIREN.DoMain.Model.pdd
{
    public class PddWayBillGetResponse:PddResponse
    {
        public PddWaybillGetResponse pdd_waybill_get_response { get; set; }
    }
}
