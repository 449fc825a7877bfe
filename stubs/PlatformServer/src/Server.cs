// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace PlatformServer
{
    /// <summary>
    /// Stand-in for the platforms' servers that the program calls: one HttpListener on 127.0.0.1
    /// that hands each call to the handler of the server whose path prefix it starts with. The
    /// handlers work on one Store, seeded from a data folder; calls are served one at a time, so the
    /// store needs no locking of its own.
    /// Tests start it in-process on the fixed port that their settings name; a port of 0 picks a free one.
    /// </summary>
    public class Server : IDisposable
    {
        private readonly List<Handler> _handlers = new List<Handler>(VendorAuthHandler.Handlers())
        {
            new PddCloudHandler(), new PddRouterHandler(),
            new JdCloudTemplateHandler(), new JdHandler(),
            new TopVendorHandler("/vendor/taotrade/"), new TopVendorHandler("/vendor/taorefund/"),
            new YouzanHandler("/vendor/youzan/get_trade"), new YouzanHandler("/vendor/youzan/trade_deliver"),
            new Ali1688Handler("/vendor/ali1688c2m/"), new Ali1688Handler("/vendor/ali1688/get_seller_order"), new Ali1688Handler("/vendor/ali1688/decyrpt_recevier"),
            new Ali1688Handler("/vendor/ali1688/send_order_offline"), new Ali1688Handler("/vendor/ali1688/order_memo_update"),
            new Ali1688Handler("/vendor/ali1688/ebill_openstatus_save"), new Ali1688Handler("/vendor/ali1688/get_product_list"),
            new FxwHandler("/vendor/fxw/get_trade"), new FxwHandler("/vendor/fxw/trade_deliver"),
            new MallMatrixHandler("/vendor/matrix/get_trade"), new MallMatrixHandler("/vendor/matrix/trade_delivery"),
            new LogisticsHandler(), new MallHandler(), new MallYLHandler(),
            new VendorApiHandler(),
            new YunApiHandler(),
            new BigScreenHandler(),
            new AliOseHandler(),
            new TopHandler(), new CainiaoLinkHandler(),
            new DouyinHandler(), new DouyinRelayHandler(),
            new KuaiShouHandler(), new KuaiShouTemplateHandler(),
            new SFHandler(), new SmsHandler(), new PrismHandler(), new SmsGiftHandler(),
            new KuaiDiNiaoHandler()
        };

        private HttpListener _listener;
        private Thread _thread;

        public Store Store { get; private set; }

        public int Port { get; private set; }

        /// <summary>
        /// "http://127.0.0.1:{port}" without a trailing '/'.
        /// </summary>
        public string BaseAddress
        {
            get { return "http://127.0.0.1:" + Port; }
        }

        /// <summary>
        /// Where one line per call is written; null writes nothing.
        /// </summary>
        public TextWriter Log { get; set; }

        /// <summary>
        /// Loads the store from dataDir and starts listening on 127.0.0.1:port (a free port when
        /// port is 0).
        /// </summary>
        public void Start(int port, string dataDir)
        {
            Store = Store.Load(dataDir);
            Store.Log = Log;
            Port = port == 0 ? FreePort() : port;
            _listener = new HttpListener();
            _listener.Prefixes.Add(BaseAddress + "/");
            _listener.Start();
            _thread = new Thread(Listen) { IsBackground = true, Name = "PlatformServer" };
            _thread.Start();
        }

        public void Stop()
        {
            if (_listener == null) return;
            var listener = _listener;
            _listener = null;
            listener.Stop();
            listener.Close();
        }

        public void Dispose()
        {
            Stop();
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private void Listen()
        {
            var listener = _listener;
            while (listener != null && listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Serve(context));
            }
        }

        private void Serve(HttpListenerContext context)
        {
            Call call;
            try
            {
                call = new Call(context, BaseAddress);
            }
            catch (Exception)
            {
                // A request the listener has already given up on (Mono answers some itself, such
                // as a POST without a length): nothing left to read or answer.
                context.Response.Abort();
                return;
            }
            var handler = _handlers.FirstOrDefault(h => call.Path.StartsWith(h.Prefix, StringComparison.Ordinal));
            try
            {
                if (handler == null)
                {
                    call.Text("no server at " + call.Path, 404);
                }
                else
                {
                    lock (Store)
                    {
                        handler.Handle(call, call.Path.Substring(handler.Prefix.Length), Store);
                    }
                }
            }
            catch (Exception ex)
            {
                call.Text(ex.ToString(), 500);
            }
            var log = Log;
            if (log != null)
            {
                lock (log)
                {
                    log.WriteLine("{0:HH:mm:ss} {1} {2} -> {3}", DateTime.Now, call.Method, call.Path, call.Status);
                    log.Flush();
                }
            }
            call.Send();
        }
    }

    /// <summary>
    /// The part of the stand-in that plays one server: it answers the calls whose path starts
    /// with Prefix ("/vendor/" and so on; the program's setting for that server is
    /// BaseAddress + Prefix).
    /// </summary>
    public abstract class Handler
    {
        public abstract string Prefix { get; }

        /// <summary>
        /// Answers one call; path is the call's path after Prefix.
        /// </summary>
        public abstract void Handle(Call call, string path, Store store);
    }
}
