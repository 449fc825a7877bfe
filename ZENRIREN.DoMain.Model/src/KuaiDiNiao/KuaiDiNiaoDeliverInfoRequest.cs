/*
 * Describes the KuaiDiNiao request with type code 8302, which posts a merchant's sender details to
 * the freight settlement path, along with an empty response type that adds nothing to the shared
 * KuaiDiNiao response.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.KuaiDiNiao
{
    public class KuaiDiNiaoDeliverInfoRequest : KuaiDiNiaoRequestBase<KuaiDiNiaoDeliverInfoResponse>
    {
        public override string ApiName
        {
            get { return KuaiDiNiaoHelper.FreightUrl + "/settlement/settlementServerInvoke.json"; }
        }
        public string UserEBusinessID { get; set; }
        public string SenderName { get; set; }
        public string MemberCode { get; set; }
        public string SenderPhone { get; set; }
        public string SenderProvince { get; set; }
        public string SenderCity { get; set; }
        public string SenderArea { get; set; }
        public string SenderAddress { get; set; }
        /// <summary>
        /// Each property is added under a key spelled like the property, and unset ones go in as
        /// null, so renaming a property changes nothing on the wire but editing a key string does.
        /// </summary>
        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("UserEBusinessID", UserEBusinessID);
            paramters.Add("SenderName", SenderName);
            paramters.Add("MemberCode", MemberCode);
            paramters.Add("SenderPhone", SenderPhone);
            paramters.Add("SenderProvince", SenderProvince);
            paramters.Add("SenderCity", SenderCity);
            paramters.Add("SenderArea", SenderArea);
            paramters.Add("SenderAddress", SenderAddress);
        }

        public override string RequestType
        {
            // The 8303 request in the relationship file uses the same settlement URL, so this code
            // is what tells the two requests apart.
            get { return "8302"; }
        }
    }

    public class KuaiDiNiaoDeliverInfoResponse : KuaiDiNiaoResponse
    {
       
    }
}
