using System.Reflection;
using log4net;
using Top.Api;

namespace ZENRIREN.DoMain.Model.HttpClientService
{
    /// <summary>
    /// The program's client of the Taobao open platform (TBApi.TaobaoClient and
    /// TBApi.TaobaoHttpsClient): a DefaultTopClient for the gateway address in the named setting,
    /// with the app key and secret of the settings TopAppKey and TopAppSecret, made at the first
    /// call. Each call that names its user (TopUseLogParams) is logged with that user.
    /// </summary>
    public class TaobaoApiClient : ITopClient
    {
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly string _urlSetting;
        private readonly object _sync = new object();
        private ITopClient _client;

        internal TaobaoApiClient(string urlSetting)
        {
            _urlSetting = urlSetting;
        }

        /// <summary>
        /// This client as the SDK's ITopClient, for SDK classes that take one.
        /// </summary>
        public ITopClient TopClient
        {
            get { return this; }
        }

        public T Execute<T>(ITopRequest<T> request, string session = null, TopUseLogParams logParams = null) where T : TopResponse
        {
            if (logParams != null)
            {
                Logger.InfoFormat("[TOP]{0} userId:{1} userIp:{2} ati:{3}", request.GetApiName(), logParams.UserID, logParams.UserIP, logParams.Ati);
            }
            return Client.Execute(request, session);
        }

        T ITopClient.Execute<T>(ITopRequest<T> request)
        {
            return Execute(request, null, null);
        }

        T ITopClient.Execute<T>(ITopRequest<T> request, string session)
        {
            return Execute(request, session, null);
        }

        private ITopClient Client
        {
            get
            {
                lock (_sync)
                {
                    return _client ?? (_client = new DefaultTopClient(ClientHttpHelper.Setting(_urlSetting),
                               ClientHttpHelper.Setting("TopAppKey"), ClientHttpHelper.Setting("TopAppSecret")));
                }
            }
        }
    }

    /// <summary>
    /// TaobaoClient.Execute(request, logParams): a call without a session key.
    /// </summary>
    public static class TaobaoApiClientExtensions
    {
        public static T Execute<T>(this TaobaoApiClient client, ITopRequest<T> request, TopUseLogParams logParams) where T : TopResponse
        {
            return client.Execute(request, null, logParams);
        }
    }
}
