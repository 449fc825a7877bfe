/*
 * Holds two mall admin calls, each building its JSON body from a dictionary in GetParam. The first
 * posts a list of source strings to the secret decrypt path and reads back a string-to-string
 * dictionary. The second posts a saas ID with an app key to the addAppKeySaasIdAuth path.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZENRIREN.DoMain.Model.mall
{
 

    public class MallSecretResponse : MallResponse
    {
        public MallSecretData data { get; set; }
    }

    public class MallSecretData
    {
        /// <summary>
        /// decryptRet maps strings to strings; a missing key leaves it null.
        /// </summary>
        public Dictionary<string, string> decryptRet { get; set; }
    }



    public class MallSecretDecryptRequest : IMallRequest
{
    public string ApiName
    {
        get { return "/tradeapi/v2/secret/decrypt"; }
    }

    public string SaasId { get; set; }
    public string AccessToken { get; set; }

    public List<string> Source { get; set; }

    public string GetParam()
    {
        // A null Source is sent as an empty sources array instead of null.
        return JsonConvert.SerializeObject(new Dictionary<string, object>(){{"saasId",SaasId},{"sources",Source??new List<string>()}});
    }
}


    public class MallAddAppKeySaasIdAuthRequest : IMallRequest
{
    public string ApiName
    {
        get { return "/sropapi/v1/admin/addAppKeySaasIdAuth"; }
    }

    public long SaasId { get; set; }
    public string AccessToken { get; set; }

    public string GetParam()
    {
        // SaasId is a long here, so it goes out as a JSON number, not a string as in the other
        // mall requests; the app key is fixed in code, not set per request.
        return JsonConvert.SerializeObject(new Dictionary<string, object>() { { "saasId", SaasId }, { "appKey", "YOUR_APP_KEY" } });
    }
}
}
