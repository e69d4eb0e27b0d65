using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http.Headers;

namespace BRARINIA.ZENRELIA.EBLWeb.Utility
{
    public class GatewayAPICmdClass
    {
        private string myServerAddress;
        private string myUsername;
        private string myPassword;
        private string myRestApiUri = "rest/api/v1/";
        private HttpClient myClient;
        public GatewayAPICmdClass(string theServerAddress, string theUsername, string thePassword)
        {
            // Assigns the static, process-wide ServicePointManager callback, accepting a
            // certificate only when there are no policy errors; HttpClass.Get assigns the same
            // kind of callback.
            ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
            myServerAddress = theServerAddress;
            myUsername = theUsername;
            myPassword = thePassword;
            myClient = new HttpClient();
            myClient.BaseAddress = new Uri(RestApiUri);
            myClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            myClient.DefaultRequestHeaders.ConnectionClose = true; 
            // The header value is computed once here from the constructor arguments and reused for
            // every request on this client.
            myClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", BaseEncodedUserPass);
        }
        private string RestApiUri
        {
            get
            {
                return string.Format("https://" + myServerAddress + "/" + myRestApiUri);
            }
        }
        private string BaseEncodedUserPass
        {
            get
            {
                // Joins the username and password with a colon before Base64-encoding them: "a"
                // and "b" become "a:b", then "YTpi".
                byte[] data = Encoding.UTF8.GetBytes(myUsername + ":" + myPassword);
                return Convert.ToBase64String(data);
            }
        }
        public async Task<HttpResponseMessage> SetSSHServerStatus(bool fautostart, bool frunning)
        {
            // Sends only this one service entry, wrapped by SetServiceDataAsync into a one-element
            // status list.
            Service p = new Service { id = "sshd", name = "SSH Server", autostart = fautostart, running = frunning };
            return await SetServiceDataAsync(p);
        }
        public async Task<HttpResponseMessage> SetAutorunScriptStatus(bool fautostart, bool frunning)
        {
            Service p = new Service { id = "autorun", name = "Autorun scripts from external storage", autostart = fautostart, running = frunning };
            return await SetServiceDataAsync(p);
        }
        public async Task<Network> GetNetworkDataAsync()
        {
            string u = "network";
            // GetFromJsonAsync throws HttpRequestException on a non-success status code, so
            // callers see an exception rather than a null result in that case.
            var n = await myClient.GetFromJsonAsync<Network>(u);
            Console.WriteLine(JsonConvert.SerializeObject(n));
            return n;
        }
        public async Task<HttpResponseMessage> SetNetworkDataAsync(Network network)
        {
            string u = "network";
            // Ignoring nulls leaves unset reference properties out of the payload; bool and short
            // properties are value types and are always written.
            var JsonSchema = JObject.FromObject(network, new JsonSerializer
            {
                NullValueHandling = NullValueHandling.Ignore
            });
            ((JObject)JsonSchema.SelectToken("interfaces[2]"))?.Property("actual_metric")?.Remove();
            var content = JsonSchema.ToString();
            // The logged text is the compact re-serialization, while the posted content from
            // ToString() is indented JSON.
            Console.WriteLine(JsonConvert.SerializeObject(JsonSchema).ToString());
            var stringContent = new StringContent(content, Encoding.UTF8, "application/json");
            try
            {
                // Cancels the post after 30 seconds; the resulting cancellation exception is
                // caught below like any other failure.
                using (var cts = new System.Threading.CancellationTokenSource(new TimeSpan(0, 0, 30)))
                {
                    var result = await myClient.PostAsync(u, stringContent, cts.Token).ConfigureAwait(false);
                    Console.WriteLine(await result.Content.ReadAsStringAsync());
                    // A non-success HTTP status still returns the response here; only exceptions
                    // lead to null.
                    return result;
                }
            }
            catch (Exception r)
            {
                Console.WriteLine(r.Message);
            }

            // Reached only through the catch block, so a null result means no response was
            // obtained.
            return null;
        }
        public async Task<Status> GetServiceDataAsync()
        {
            string u = "services";
            var n = await myClient.GetFromJsonAsync<Status>(u);
            Console.WriteLine(JsonConvert.SerializeObject(n));
            return n;
        }
        public async Task<HttpResponseMessage> SetServiceDataAsync(Service service)
        {
            string p = "services";

            var l = new List<Service>();
            l.Add(service);
            var r = new Status { status = l };

            // Logs with Newtonsoft.Json, but PostAsJsonAsync serializes the body with
            // System.Text.Json.
            Console.WriteLine(JsonConvert.SerializeObject(r).ToString());
            // Unlike SetNetworkDataAsync, there is no timeout or catch here, so transport
            // exceptions propagate to the caller.
            var u = await myClient.PostAsJsonAsync(p, r);
            string g = await u.Content.ReadAsStringAsync();
            Console.WriteLine("Response:" + g);
            return u;
        }
        public async Task<Datetime> GetDateAndTimeDataAsync()
        {
            string u = "datetime";
            var n = await myClient.GetFromJsonAsync<Datetime>(u);
            Console.WriteLine(JsonConvert.SerializeObject(n));
            return n;
        }
        public async Task<HttpResponseMessage> SetDateAndTimeDataAsync(Datetime datetime)
        {
            // Requires datetime.ntp to be non-null; enable_sync is overwritten from enabled before
            // posting, so any value the caller set in enable_sync is discarded.
            datetime.ntp.enable_sync = datetime.ntp.enabled;
            string u = "datetime";
            Console.WriteLine(JsonConvert.SerializeObject(datetime).ToString());
            var n = await myClient.PostAsJsonAsync(u, datetime);
            string p = await n.Content.ReadAsStringAsync();
            Console.WriteLine("Response:" + p);
            return n;
        }
        /// <summary>
        /// Property names are lower-case to match the JSON field names used by the services
        /// endpoint.
        /// </summary>
        public class Service
        {
            public string id { get; set; }
            public string name { get; set; }
            public bool autostart { get; set; }
            public bool running { get; set; }
        }

        /// <summary>
        /// Wraps the service list under a "status" key, both when reading the services and when
        /// posting changes to them.
        /// </summary>
        public class Status
        {
            public List<Service> status { get; set; }
        }
        public class Network
        {
            public short version { get; set; }
            public string hostname { get; set; }
            public Dns dns { get; set; }
            public Bridge bridge { get; set; }
            public Wifi wifi { get; set; }
            public List<Interface> interfaces { get; set; }
        }
        public class Dns
        {
            public List<Server> servers { get; set; }
            public List<object> search { get; set; }
        }

        public class Server
        {
            public string ip { get; set; }
        }

        public class Bridge
        {
            public bool enabled { get; set; }
            public bool hw { get; set; }
            public List<string> interfaces { get; set; }
            public List<object> list { get; set; }
        }

        public class Wifi
        {
            public List<string> interfaces { get; set; }
        }

        public class Interface
        {
            public string name { get; set; }
            public string label { get; set; }
            public string mac_address { get; set; }
            public bool dhcp { get; set; }
            public bool configured { get; set; }
            /// <summary>
            /// The @ prefix lets the C# keywords readonly and virtual serve as property names,
            /// which serialize as "readonly" and "virtual".
            /// </summary>
            public bool @readonly { get; set; }
            public bool @virtual { get; set; }
            public bool hidden { get; set; }
            public string actual_netmask { get; set; }
            public string actual_ip_address { get; set; }
            public string actual_gateway_ip { get; set; }
            /// <summary>
            /// Being a short, this is always serialized; the third interface's copy is the only one
            /// stripped before posting.
            /// </summary>
            public short actual_metric { get; set; }
            public string netmask { get; set; }
            public string ip_address { get; set; }
            public string gateway_ip { get; set; }
        }
        public class Datetime
        {
            public Date date { get; set; }
            public Ntp ntp { get; set; }
        }

        public class Date
        {
            public string tz { get; set; }
            public string tz_offset { get; set; }
            public string local_s { get; set; }
            public string cli_local_s { get; set; }

        }

        public class Ntp
        {
            public bool enabled { get; set; }
            public string lastUpdate { get; set; }
            public string status { get; set; }
            public string server { get; set; }
            /// <summary>
            /// Not read from user input in SetDateAndTimeDataAsync; it is copied from enabled just
            /// before sending.
            /// </summary>
            public bool enable_sync { get; set; }
        }

    }
}
