/*
 * Order detail reply; order_info_get_response has no JsonProperty attribute and so binds by its
 * property name.
 */
using ZENRIREN.DoMain.Model.Models;
using ZENRIREN.DoMain.Model.Pdd;

namespace ZENRIREN.DoMain.Model.pdd
{
    public class PddOrderInformationGetResponse:PddResponse
    {
        public Order_Info_Get_Response order_info_get_response { get; set; }
    }
}
