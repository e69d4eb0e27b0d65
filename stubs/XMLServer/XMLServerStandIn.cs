// Stand-in for the unit's XML server (the controller reaches it at the unit's address, port 9090):
// answers HTTP GET on 127.0.0.1 with the XML document kept under its data folder at the request path
// (e.g. /StructureList/7/0/3 -> <folder>/StructureList/7/0/3.xml, /ServerInfo?user=.. -> ServerInfo.xml);
// 404 when there is none.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace XMLServer
{
    public class XMLServerStandIn : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string folder;
        private readonly Thread worker;

        public XMLServerStandIn(string folder, int port)
        {
            this.folder = folder;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            worker = new Thread(Serve) { IsBackground = true };
            worker.Start();
        }

        /// <summary>
        /// Number of requests answered so far.
        /// </summary>
        public int Requests { get; private set; }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string file = Path.Combine(folder, ctx.Request.Url.AbsolutePath.Trim('/').Replace('/', Path.DirectorySeparatorChar) + ".xml");
                byte[] body = File.Exists(file) ? File.ReadAllBytes(file) : null;
                ctx.Response.StatusCode = body == null ? 404 : 200;
                body = body ?? Encoding.UTF8.GetBytes("not found");
                ctx.Response.ContentLength64 = body.Length;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
                Requests++;
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
