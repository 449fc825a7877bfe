/*
 * Checks, starts and stops Windows services by exact, case-sensitive service name, acting on the
 * first match from ServiceController.GetServices. Start and stop return true at once when the
 * service is already in the target state.
 */
using System;
using System.Linq;
using System.ServiceProcess;
using System.Threading;

namespace ZENRIREN.Utility
{
    public class ServicesHelper
    {
        /// <summary>
        ///     检查服务状态
        /// </summary>
        /// <param name="srvName">服务名称</param>
        /// <returns></returns>
        public static Tuple<bool, bool> CheckServiceStatus(string srvName)
        {
            //是否已安装服务.
            var isInstalled = false;
            //服务是否运行
            var isRunned = false;
            // Only Running counts as running: StartPending or Paused gives false, and a service
            // that is not found gives (false, false).
            foreach (var srv in ServiceController.GetServices().Where(service => service.ServiceName == srvName))
            {
                isInstalled = true;
                isRunned = (srv.Status == ServiceControllerStatus.Running);
                break;
            }
            return Tuple.Create(isInstalled, isRunned);
        }


        /// <summary>
        ///     开启服务
        /// </summary>
        /// <param name="serverName">服务名称</param>
        /// <returns></returns>
        public static bool StartService(string serverName)
        {
            try
            {
                foreach (var srv in ServiceController.GetServices().Where(service => service.ServiceName == serverName))
                {
                    if (srv.Status == ServiceControllerStatus.Running)
                        return true;
                    // Start only issues the request, so true does not mean the service has reached
                    // Running. A service that is not found, or an exception such as a lack of
                    // rights, gives false.
                    srv.Start();
                    return true;
                }
            }
            catch
            {
                return false;
            }
            return false;
        }

        /// <summary>
        ///     根据服务名称，停止制定服务
        /// </summary>
        /// <param name="serverName">服务名称</param>
        public static bool StopService(string serverName)
        {
            try
            {
                foreach (var srv in ServiceController.GetServices())
                {
                    if (srv.ServiceName != serverName)
                        continue;

                    if (srv.Status == ServiceControllerStatus.Stopped)
                        return true;

                    srv.Stop();

                    // Waits 2 s, then polls up to five more times at 1 s intervals, so the call
                    // can block the thread for about 7 s. Refresh is needed because Status keeps
                    // its cached value until it is refreshed.
                    Thread.Sleep(2000);
                    srv.Refresh();
                    var i = 0;
                    while (i < 5 && srv.Status != ServiceControllerStatus.Stopped)
                    {
                        i++;
                        Thread.Sleep(1000);
                        srv.Refresh();
                    }
                    // Returns true only if the service has stopped by the end of the polling.
                    return srv.Status == ServiceControllerStatus.Stopped;
                }
            }
            catch
            {
                return false;
            }
            return false;
        }
    }

}
