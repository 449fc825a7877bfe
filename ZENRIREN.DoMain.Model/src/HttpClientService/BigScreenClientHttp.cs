namespace ZENRIREN.DoMain.Model.HttpClientService
{
    /// <summary>
    /// Client of the big-screen (dashboard) collector: POSTs the JSON records to BigScreenUrl and
    /// returns the reply text, which the caller checks for "ok". An error status gives only
    /// "HTTP {status}", so that no error page can pass that check.
    /// </summary>
    public static class BigScreenClientHttp
    {
        public static string Post(string json)
        {
            int status;
            var text = ClientHttpHelper.Send("POST", ClientHttpHelper.Setting("BigScreenUrl"), "application/json;charset=utf-8", json, null, out status);
            return ClientHttpHelper.IsSuccessStatus(status) ? text : ClientHttpHelper.FailText(status, null);
        }
    }
}
