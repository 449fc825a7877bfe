// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.IO;
using System.Threading;

namespace PlatformServer
{
    /// <summary>
    /// Starts the stand-in for the platforms' servers: PlatformServer.exe &lt;port&gt; &lt;data folder&gt;.
    /// It serves until Ctrl+C (or until it is killed) and writes one line per call.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length != 2 || !int.TryParse(args[0], out port) || !Directory.Exists(args[1]))
            {
                Console.Error.WriteLine("usage: mono PlatformServer.exe <port> <data folder>");
                return 2;
            }
            var server = new Server { Log = Console.Out };
            server.Start(port, args[1]);
            Console.WriteLine("PlatformServer on {0}, data from {1}", server.BaseAddress, Path.GetFullPath(args[1]));
            Console.WriteLine("  VendorApiUrl = {0}/vendor/", server.BaseAddress);
            Console.WriteLine("  YunApiUrl    = {0}/yun/", server.BaseAddress);
            Console.WriteLine("  BigScreenUrl = {0}/bigscreen/", server.BaseAddress);
            Console.WriteLine("  Ali OSE      = {0}/ose/event/order, {0}/ose/event/Decrypt", server.BaseAddress);
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            stop.WaitOne();
            server.Stop();
            return 0;
        }
    }
}
