using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using BRARINIA.ZENRELIA.EBLWeb.Utility;
using Xunit;

namespace BRARINIA.Tests
{
    public class FtpTelnetHttpTests
    {
        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Debian's vsftpd on 127.0.0.1 with anonymous upload into the web unit's drive folder "A:".
        /// </summary>
        private static Process StartFtpServer(string dir, int port)
        {
            string root = Path.Combine(dir, "ftproot");
            Directory.CreateDirectory(Path.Combine(root, "A:"));
            Directory.CreateDirectory(Path.Combine(dir, "empty"));
            Process.Start("chmod", "777 \"" + Path.Combine(root, "A:") + "\"").WaitForExit();
            string conf = Path.Combine(dir, "vsftpd.conf");
            File.WriteAllText(conf, string.Join("\n", new[] {
                "listen=YES", "listen_address=127.0.0.1", "listen_port=" + port, "background=NO",
                "anonymous_enable=YES", "local_enable=NO", "no_anon_password=YES", "write_enable=YES",
                "anon_upload_enable=YES", "anon_mkdir_write_enable=YES", "anon_other_write_enable=YES", "anon_umask=022",
                "anon_root=" + root, "secure_chroot_dir=" + Path.Combine(dir, "empty"), "pasv_address=127.0.0.1",
                "seccomp_sandbox=NO", "" }));
            var server = Process.Start(new ProcessStartInfo("/usr/sbin/vsftpd", conf) { UseShellExecute = false });
            for (int i = 0; i < 50; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) return server; }
                catch (SocketException) { System.Threading.Thread.Sleep(100); }
            }
            server.Kill();
            throw new InvalidOperationException("vsftpd did not start");
        }

        [Fact]
        public void SiteIsSentToTheFtpServerAndReadBack()
        {
            string dir = WebUtilityFolders.Start();
            string site = Path.Combine(dir, "site");
            Directory.CreateDirectory(Path.Combine(site, "LANG"));
            File.WriteAllText(Path.Combine(site, "CHIP.INI"), "[IP]\r\nDHCP=1\r\n");
            File.WriteAllText(Path.Combine(site, "LANG", "SV.TXT"), "Brand");
            File.WriteAllText(Path.Combine(site, "MY LOGO.TXT"), "Logo");
            int port = FreePort();
            using (Process server = StartFtpServer(dir, port))
            {
                try
                {
                    var ftp = new FtpClass();
                    int uploads = 0;
                    ftp.FileUpLoad += (s, e) => uploads++;
                    Assert.Equal(FtpConnectionResults.Success, ftp.Connect("127.0.0.1:" + port, "anonymous", ""));
                    ftp.UploadAllFile(site);
                    Assert.Equal(3, uploads);
                    Assert.True(ftp.ftpFileExists("chip.ini"));
                    Assert.Equal(3, ftp.ftpGetFileCount());

                    string back = Path.Combine(dir, "back");
                    ftp.DownloadAllFile(back);
                    Assert.Equal("[IP]\r\nDHCP=1\r\n", File.ReadAllText(Path.Combine(back, "CHIP.INI")));
                    Assert.Equal("Brand", File.ReadAllText(Path.Combine(back, "LANG", "SV.TXT")));
                    Assert.Equal("Logo", File.ReadAllText(Path.Combine(back, "MY LOGO.TXT")));
                    Assert.False(ftp.DownLoad("NONE.TXT", Path.Combine(dir, "none.txt")));

                    ftp.ftpAllDelete();
                    Assert.Equal(0, ftp.ftpGetFileCount());
                    ftp.Disconnect();

                    Assert.Equal(FtpConnectionResults.CanNotLogIn, new FtpClass().Connect("127.0.0.1:" + port, "nobody", "wrong"));
                }
                finally
                {
                    server.Kill();
                    server.WaitForExit();
                }
            }
        }

        /// <summary>
        /// A telnet server of the web unit on this machine (the client always uses port 23): it reads
        /// the client's option negotiation, then plays the given prompts and collects the lines
        /// the client answers with.
        /// </summary>
        private static Task<List<string>> TelnetServer(params string[] prompts)
        {
            var listener = new TcpListener(IPAddress.Loopback, 23);
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            return Task.Run(() =>
            {
                var lines = new List<string>();
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream s = client.GetStream();
                    s.ReadTimeout = 5000;
                    byte[] negotiation = new byte[15];
                    for (int n = 0; n < negotiation.Length;)
                        n += s.Read(negotiation, n, negotiation.Length - n);
                    foreach (string prompt in prompts)
                    {
                        byte[] b = Encoding.ASCII.GetBytes(prompt);
                        s.Write(b, 0, b.Length);
                        if (prompt.StartsWith("Unknown"))
                            break;
                        var line = new StringBuilder();
                        int c;
                        while ((c = s.ReadByte()) >= 0 && c != '\n')
                            if (c != '\r') line.Append((char)c);
                        lines.Add(line.ToString());
                    }
                }
                listener.Stop();
                return lines;
            });
        }

        [Fact]
        public void TelnetClientLogsInAndSendsItsCommand()
        {
            Task<List<string>> server = TelnetServer("Username:", "Password:", "User logged in\r\n", "A:\\>");
            Assert.Equal(0, new TelnetControlClass().Reboot("127.0.0.1", "admin", "secret"));
            Assert.Equal(new[] { "admin", "secret", "", "Reboot" }, server.Result);

            server = TelnetServer("Username:", "Password:", "Unknown user or password");
            Assert.Equal(2, new TelnetControlClass().Reboot("127.0.0.1", "admin", "wrong"));
            Assert.Equal(new[] { "admin", "wrong" }, server.Result);
        }

        [Fact]
        public void HttpCommandIsSentAndItsAnswerChecked()
        {
            int port = FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            try
            {
                string query = null;
                Task serve = Task.Run(() =>
                {
                    for (int i = 0; i < 2; i++)
                    {
                        HttpListenerContext ctx = listener.GetContext();
                        query = ctx.Request.Url.Query;
                        byte[] body = Encoding.UTF8.GetBytes(i == 0 ? "OK" : "FAILED");
                        ctx.Response.OutputStream.Write(body, 0, body.Length);
                        ctx.Response.Close();
                    }
                });
                Assert.True(HttpClass.HTTPGet("127.0.0.1:" + port + "/cgi", new HttpClass.Command("reboot", "1"), new HttpClass.Command("delay", "5")));
                Assert.Equal("?reboot=1&delay=5", query);
                Assert.False(HttpClass.HTTPGet("127.0.0.1:" + port + "/cgi", new HttpClass.Command("reboot", "1")));
                serve.Wait(5000);
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
