using System;
using System.Threading;
using DataWriterLib;

namespace DataWriterEngineSvc
{
    /// <summary>
    /// The DataWriter server as a console program: the plugins beside it (DbLayers holds the database layer),
    /// the configured database (its schema is created when missing), then the WebSocket services on the
    /// address and port of dwserverconfiguration.xml (127.0.0.1:8082 by default) and the token expiry, until Ctrl+C.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            FactoryHelper.LoadAllPlugins();
            DWConfiguration.GetSingletonInstance().DbLayerConfig.MigrateDatabase();
            var config = DWServerConfiguration.GetSingletonInstance();
            var server = new RemoteEncodingServer(config);
            server.Start();
            TokenServer.GetInstance().Start();
            Console.WriteLine("DataWriter server listening on {0}:{1}.", config.Ip, config.Port);

            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            stop.WaitOne();
            TokenServer.GetInstance().Stop();
            server.Stop();
        }
    }
}
