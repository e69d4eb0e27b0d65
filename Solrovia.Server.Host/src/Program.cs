using System;
using System.Threading;

namespace Solrovia.Server.Host
{
    /// <summary>
    /// The server program: starts the message bus, the protocol service with the ports of Ports.xml and
    /// the rules engine, and stops them on a key, on the end of its input, or on Ctrl+C.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            log4net.Config.XmlConfigurator.Configure();
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };

            using (var host = new ServerHost())
            {
                host.Start();
                Console.WriteLine("Solrovia server running; press a key (or close the input) to stop.");
                var input = new Thread(() =>
                {
                    if (Console.IsInputRedirected)
                        Console.In.ReadToEnd();
                    else
                        Console.ReadKey(true);
                    stop.Set();
                }) { IsBackground = true };
                input.Start();
                stop.WaitOne();
                Console.WriteLine("Stopping.");
                host.Stop();
            }
            return 0;
        }
    }
}
