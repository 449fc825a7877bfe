/*
 * Defines two KuaiDiNiao requests and one empty response. KuaiDiNiaoRegistRequest, type 9001,
 * posts member and company details to the API host's registration path.
 * KuaiDiNiaoRelactionShipRequest, type 8303, posts a user business ID, a store source and a member
 * code to the same freight settlement path as the 8302 sender request. Each request gives the
 * shared base its path, its type code and its parameters through overrides.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.KuaiDiNiao
{
    public class KuaiDiNiaoRegistRequest : KuaiDiNiaoRequestBase<KuaiDiNiaoRegistResponse>
    {
        public string MemberCode { get; set; }
        public string CompanyName { get; set; }
        public string Name { get; set; }
        public string Mobile { get; set; }
        public string SiteUrl { get; set; }
        /// <summary>
        /// JoinTime is a plain string and is sent exactly as set, so its format is left to the
        /// caller.
        /// </summary>
        public string JoinTime { get; set; }


        public override string ApiName
        {
            get { return KuaiDiNiaoHelper.ApiUrl + "/api/reg"; }
        }
        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("MemberCode", MemberCode);
            paramters.Add("CompanyName", CompanyName);
            paramters.Add("Name", Name);
            paramters.Add("Mobile", Mobile);
            paramters.Add("SiteUrl", SiteUrl);
            paramters.Add("JoinTime", JoinTime);
        }

        public override string RequestType
        {
            get { return "9001"; }
        }
    }

    public class KuaiDiNiaoRelactionShipRequest : KuaiDiNiaoRequestBase<KuaiDiNiaoRelactionShipResponse>
    {
         public override string ApiName
        {
             get { return KuaiDiNiaoHelper.FreightUrl + "/settlement/settlementServerInvoke.json"; }
        }

         public string UserEBusinessID { get; set; }
         public string StoreSource { get; set; }
         public string MemberCode { get; set; }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("UserEBusinessID", UserEBusinessID);
            paramters.Add("StoreSource", StoreSource);
            // Same pattern as the registration request: keys match the property names, and unset
            // values go in as null.
            paramters.Add("MemberCode", MemberCode);
        }

        public override string RequestType
        {
            get { return "8303"; }
        }
    }

    public class KuaiDiNiaoRelactionShipResponse:KuaiDiNiaoResponse
    {
       
    }
}
