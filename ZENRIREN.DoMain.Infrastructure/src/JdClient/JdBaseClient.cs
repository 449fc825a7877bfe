using System.Configuration;
using JdSdk;

namespace ZENRIREN.DoMain.Infrastructure.JdClient
{
    /// <summary>
    /// The JD clients the services call. Each client's gateway address is the program's setting
    /// named after it ("JdProxyClientUrl", "JdLogClientUrl"); the calls are signed with the app key
    /// and secret of the settings "JdAppKey" and "JdAppSecret". The settings are read on each use,
    /// so a refreshed appSettings section takes effect.
    /// </summary>
    public static class JdBaseClient
    {
        /// <summary>Client of the JD open platform gateway.</summary>
        public static IJdClient JdProxyClient
        {
            get { return Create("JdProxyClientUrl"); }
        }

        /// <summary>Client of JD's ISV log service.</summary>
        public static IJdClient JdLogClient
        {
            get { return Create("JdLogClientUrl"); }
        }

        private static IJdClient Create(string urlSetting)
        {
            return new DefaultJdClient(ConfigurationManager.AppSettings[urlSetting],
                ConfigurationManager.AppSettings["JdAppKey"], ConfigurationManager.AppSettings["JdAppSecret"]);
        }
    }
}
