namespace ZENRIREN.DoMain.Model.HttpClientService
{
    /// <summary>
    /// The program's Taobao and SF clients. TaobaoClient calls the TOP gateway at TopApiUrl,
    /// TaobaoHttpsClient the one at TopHttpsApiUrl; SFHttpClient is the SF Express client.
    /// </summary>
    public static class TBApi
    {
        private static readonly TaobaoApiClient Taobao = new TaobaoApiClient("TopApiUrl");
        private static readonly TaobaoApiClient TaobaoHttps = new TaobaoApiClient("TopHttpsApiUrl");
        private static readonly SFApiClient SF = new SFApiClient();

        public static TaobaoApiClient TaobaoClient
        {
            get { return Taobao; }
        }

        public static TaobaoApiClient TaobaoHttpsClient
        {
            get { return TaobaoHttps; }
        }

        public static SFApiClient SFHttpClient
        {
            get { return SF; }
        }
    }
}
