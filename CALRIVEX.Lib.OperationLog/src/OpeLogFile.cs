using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Threading;

namespace CALRIVEX.Lib.OperationLog
{
    /// <summary>
    /// The operation-log files of the controller and the tools it starts. Each operation is one
    /// line of tab-separated fields in the column order of the server's topelog table:
    /// time (local), time zone offset in hours, DST flag (1/0), unit, operation type, operator ID,
    /// operator name, controller ID, controller name, monitor, camera, recorder, parameter,
    /// result ("OK"/"NG") and description. Files are named &lt;prefix&gt;_yyyyMMdd.log and lie in
    /// one folder; the controller sends them to its server by FTP.
    /// </summary>
    public class OpeLogFile
    {
        private static readonly object writeLock = new object();

        public static string DefaultFolder
        {
            get
            {
                return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ASM970"), "OpeLog")
                    + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>The identity written with each operation.</summary>
        public string OperatorID = "", OperatorName = "", ControllerID = "", ControllerName = "", UnitID = "";

        public void Write(string folder, string prefix, string opeType, bool isError, string monitor, string camera, string recorder, string param)
        {
            if (string.IsNullOrEmpty(folder))
            {
                return;
            }
            DateTime now = DateTime.Now;
            CultureInfo ci = CultureInfo.InvariantCulture;
            string[] fields =
            {
                now.ToString("yyyy-MM-dd HH:mm:ss", ci),
                TimeZoneInfo.Local.GetUtcOffset(now).TotalHours.ToString(ci),
                TimeZoneInfo.Local.IsDaylightSavingTime(now) ? "1" : "0",
                UnitID, opeType, OperatorID, OperatorName, ControllerID, ControllerName,
                monitor, camera, recorder, param,
                isError ? "NG" : "OK",
                "",
            };
            for (int i = 0; i < fields.Length; i++)
            {
                fields[i] = (fields[i] ?? "").Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
            }
            lock (writeLock)
            {
                Directory.CreateDirectory(folder);
                File.AppendAllText(Path.Combine(folder, prefix + "_" + now.ToString("yyyyMMdd", ci) + ".log"),
                    string.Join("\t", fields) + Environment.NewLine);
            }
        }

        #region FTP transmission
        private const string SendingSuffix = ".sending";
        private static Timer ftpTimer;
        private static string[] ftpServers = new string[0];

        /// <summary>The servers, main first, that the files are sent to.</summary>
        public static void SetServers(params string[] servers)
        {
            List<string> list = new List<string>();
            foreach (string s in servers)
            {
                if (!string.IsNullOrEmpty(s))
                {
                    list.Add(s);
                }
            }
            ftpServers = list.ToArray();
        }

        /// <summary>Sends every interval minutes (0: no sending).</summary>
        public static void SetInterval(string folder, int minutes)
        {
            lock (writeLock)
            {
                if (ftpTimer != null)
                {
                    ftpTimer.Dispose();
                    ftpTimer = null;
                }
                if (minutes > 0)
                {
                    TimeSpan period = TimeSpan.FromMinutes(minutes);
                    ftpTimer = new Timer(_ => Transmit(folder), null, period, period);
                }
            }
        }

        /// <summary>
        /// Takes the written files out of use (renamed *.sending; the next operation starts a new
        /// file) and uploads each one as ftp://server/&lt;file name&gt;, to the backup server when
        /// the main one fails. A file is deleted once sent; one that could not be sent stays for
        /// the next round. Returns the number of files sent.
        /// </summary>
        public static int Transmit(string folder)
        {
            if (!Directory.Exists(folder))
            {
                return 0;
            }
            lock (writeLock)
            {
                foreach (string file in Directory.GetFiles(folder, "*.log"))
                {
                    try
                    {
                        File.Move(file, file + "." + DateTime.Now.ToString("HHmmss", CultureInfo.InvariantCulture) + SendingSuffix);
                    }
                    catch (IOException)
                    {
                        // Still open by another program; it goes next round.
                    }
                }
            }
            int sent = 0;
            foreach (string file in Directory.GetFiles(folder, "*" + SendingSuffix))
            {
                string name = Path.GetFileName(file);
                name = name.Substring(0, name.Length - SendingSuffix.Length);
                foreach (string server in ftpServers)
                {
                    if (Upload(server, name, file))
                    {
                        File.Delete(file);
                        sent++;
                        break;
                    }
                }
            }
            return sent;
        }

        private static bool Upload(string server, string name, string file)
        {
            try
            {
                FtpWebRequest req = (FtpWebRequest)WebRequest.Create(new Uri("ftp://" + server + "/" + name));
                req.Method = WebRequestMethods.Ftp.UploadFile;
                req.KeepAlive = false;
                req.UseBinary = true;
                byte[] data = File.ReadAllBytes(file);
                using (Stream s = req.GetRequestStream())
                {
                    s.Write(data, 0, data.Length);
                }
                using (FtpWebResponse res = (FtpWebResponse)req.GetResponse())
                {
                    return res.StatusCode == FtpStatusCode.ClosingData || res.StatusCode == FtpStatusCode.FileActionOK;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion
    }
}
