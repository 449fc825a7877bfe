using System;
using System.Configuration;
using System.IO;
using Newtonsoft.Json;

namespace ZENRIREN.Tests
{
    /// <summary>
    /// Starts the platforms' stand-in server (stubs/PlatformServer) in-process on the port that the
    /// test settings (App.config) point every client at, with a data folder written from the given
    /// files (name -> object serialised as JSON). Dispose stops it.
    /// </summary>
    public static class StandIn
    {
        public static PlatformServer.Server Start(params (string file, object data)[] files)
        {
            var dir = Path.Combine(Path.GetTempPath(), "zr-standin-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (var (file, data) in files)
                File.WriteAllText(Path.Combine(dir, file), JsonConvert.SerializeObject(data));
            var server = new PlatformServer.Server();
            server.Start(new Uri(ConfigurationManager.AppSettings["VendorApiUrl"]).Port, dir);
            return server;
        }
    }
}
