/*
 * Sends HTTP or HTTPS GET requests whose parameters are encoded as a query string built from
 * Command name/value pairs. HTTPGet adds the scheme to a bare host/path, and Get sets the
 * process-wide certificate callback, downloads the body, logs the URI and reports success as a
 * bool. Some network failures produce false, while other exceptions propagate.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;


namespace BRARINIA.ZENRELIA.EBLWeb.Utility
{
    public static class HttpClass
    {
        private static bool OnRemoteCertificateValidationCallback(
                object sender,
                X509Certificate certificate,
                X509Chain chain,
                SslPolicyErrors sslPolicyErrors)
        {
            // Accept only certificates that pass the platform's validation
            return sslPolicyErrors == SslPolicyErrors.None;
        }
        private static bool Get(Uri u, HttpClass.Command[] cmd)
        {
            // Replaces the process-wide ServicePointManager callback on every call, overwriting
            // whatever another component assigned.
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(OnRemoteCertificateValidationCallback);
            UriBuilder uriBuilder = new UriBuilder(u);
            // Overwrites any query already in the URI with the built query string.
            uriBuilder.Query = CreateQueryString(cmd);
            using (WebClient myClient = new WebClient())
            {
                try
                {

                    var ret = Encoding.UTF8.GetString(myClient.DownloadData(uriBuilder.Uri));
                    Console.WriteLine(ret);
                    LogClass.LOG(LogClass.LogType.Normal, "Uri : " + uriBuilder.Uri?.ToString());
                    // Any body containing the substring "OK" counts as success, e.g. "OK" or
                    // "RESULT=OK".
                    if (ret.Contains("OK"))
                    {
                        return true;
                    }

                    return false;

                }
                catch (WebException e)
                {
                    LogClass.LOG(LogClass.LogType.Error, new string[]{
                        "Uri : " + uriBuilder.Uri?.ToString(),
                        e.Message
                    });
                    // A ProtocolError covers non-success HTTP status codes, so those also return
                    // false; other statuses, such as name-resolution failures, are rethrown.
                    if (e.Status == WebExceptionStatus.ReceiveFailure ||
                        e.Status == WebExceptionStatus.Timeout ||
                        e.Status == WebExceptionStatus.ConnectFailure ||
                        e.Status == WebExceptionStatus.ProtocolError)
                    {
                        return false;
                    }
                    throw;
                }
            }
        }
        public static bool HTTPGet(string url, params HttpClass.Command[] cmd)
        {
            // Defaults to plain HTTP.
            return HTTPGet(false, url, cmd);
        }
        public static bool HTTPGet(bool useSSL, string url, params HttpClass.Command[] cmd)
        {
            // The url argument must omit the scheme; new Uri throws UriFormatException if the
            // combined string is not a valid URI.
            if (useSSL == false)
                return Get(new Uri("http://" + url), cmd);
            else
                return Get(new Uri("https://" + url), cmd);
        }
        public static string CreateQueryString(HttpClass.Command[] cmd)
        {
            StringBuilder str = new StringBuilder("");
            foreach (HttpClass.Command c in cmd)
            {
                // Names and values are appended as given, without URL encoding;
                // [("a","1"),("b","2")] builds "a=1&b=2&".
                str.Append(c.com + "=" + c.val + "&");
            }

            if (str.Length == 0)
                return "";
            // Drops the trailing "&", turning "a=1&b=2&" into "a=1&b=2"; an empty array returns ""
            // and leaves the URI without a query.
            return str.ToString(0, str.Length - 1);
        }

        /// <summary>
        /// Holds one query parameter: the name in com and the value in val.
        /// </summary>
        public class Command
        {
            public String com;
            public String val;
            public Command(String _com, String _val)
            {
                com = _com;
                val = _val;
            }
        }

    }
}
