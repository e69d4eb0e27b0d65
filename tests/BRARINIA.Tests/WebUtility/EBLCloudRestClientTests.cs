using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using BRARINIA.ZENRELIA.EBLCloud.Rest;
using Xunit;

namespace BRARINIA.Tests
{
    public class EBLCloudRestClientTests
    {
        [Fact]
        public void SiteIsOpenedFromAndSavedToEBLCloud()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string api = "http://127.0.0.1:" + port + "/rest/api/v1/";
            Guid system = Guid.NewGuid();
            var listener = new HttpListener();
            listener.Prefixes.Add(api);
            listener.Start();
            string uploaded = null, auth = null;
            Task serve = Task.Run(() =>
            {
                for (int i = 0; i < 4; i++)
                {
                    HttpListenerContext ctx = listener.GetContext();
                    auth = ctx.Request.Headers["Authorization"];
                    string path = ctx.Request.Url.AbsolutePath, answer;
                    if (path.EndsWith("/systems"))
                        answer = "[{\"id\":\"" + system + "\",\"name\":\"Hall\",\"zip_code\":\"12345\",\"gateways\":[{\"mac_address\":\"00:11:22\"}]}]";
                    else if (path.EndsWith("/files/3"))
                        answer = "SSD-3";
                    else if (ctx.Request.HttpMethod == "GET")
                        answer = "[{\"version\":3,\"file\":\"" + api + "files/3\",\"timestamp\":\"2024-05-01T10:00:00+02:00\"}]";
                    else
                    {
                        uploaded = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                        answer = "{\"version\":4,\"description\":\"new\"}";
                    }
                    byte[] body = Encoding.UTF8.GetBytes(answer);
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                }
            });
            try
            {
                var cloud = new EBLCloudRestClient(api, "user", "pw");
                var systems = cloud.GetFireAlarmSystemsAsync().Result;
                Assert.Equal("Basic dXNlcjpwdw==", auth);
                Assert.Equal(system, systems[0].Id);
                Assert.Equal("12345", systems[0].Zip_code);
                Assert.Equal("00:11:22", systems[0].Gateway);

                var versions = cloud.GetSSDFileVersionsAsync(system).Result;
                Assert.Equal(3, versions[0].Version);
                string file = Path.GetTempFileName();
                cloud.DownloadSSDFileAsync(versions[0], file).Wait();
                Assert.Equal("SSD-3", File.ReadAllText(file));

                File.WriteAllText(file, "SSD-4");
                Assert.Equal(4, cloud.UploadSSDFileAsync(system, file, "new").Result.Version);
                Assert.Contains("SSD-4", uploaded);
                Assert.True(serve.Wait(5000));
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
