using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Net;
using System.Threading;

namespace CALRIVEX.control.GUI.RPanel
{
    /// <summary>
    /// Downloads the recording of one camera and time span from its recorder over FTP, in pieces
    /// of DivTime minutes. The recorder serves a channel's recording of a span (UTC) as
    /// ftp://&lt;recorder&gt;/&lt;camera&gt;/&lt;yyyyMMddHHmmss&gt;-&lt;yyyyMMddHHmmss&gt; (camera as its record
    /// database keys it, e.g. 0300042, or an ASR-500 camera ID); each piece is saved as
    /// &lt;folder&gt;/&lt;camera&gt;_&lt;local start yyyyMMddHHmmss&gt;.n3r. A piece whose start a redundant
    /// recorder covered (recorder history: MainIPA, BackupIPA and its user and password, StartTime,
    /// EndTime as yyyyMMddHHmmss numbers) is taken from that recorder. The download runs on its own thread;
    /// Message reports each piece, Finished the end (null when all went well or it was cancelled,
    /// else the error).
    /// </summary>
    public class RecordDownloader
    {
        private volatile bool cancel;

        public event Action<string> Message;
        public event Action<string> Finished;

        public string Host { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string CameraID { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public int DivTime { get; set; }
        public string Folder { get; set; }
        public DataTable RecorderHistory { get; set; }

        /// <summary>Cancel was asked for.</summary>
        public bool Cancelled
        {
            get { return cancel; }
        }

        /// <summary>Spans of at most divMinutes minutes (the whole span when divMinutes is not positive).</summary>
        public static List<KeyValuePair<DateTime, DateTime>> Pieces(DateTime start, DateTime end, int divMinutes)
        {
            List<KeyValuePair<DateTime, DateTime>> list = new List<KeyValuePair<DateTime, DateTime>>();
            TimeSpan step = divMinutes > 0 ? TimeSpan.FromMinutes(divMinutes) : end - start;
            for (DateTime t = start; t < end; t = t + step)
            {
                DateTime to = t + step < end ? t + step : end;
                list.Add(new KeyValuePair<DateTime, DateTime>(t, to));
                if (step <= TimeSpan.Zero)
                {
                    break;
                }
            }
            return list;
        }

        /// <summary>
        /// The redundant recorder of host that recorded at utc, or null: its address, user and
        /// password replace the recorder's own.
        /// </summary>
        public static DataRow RedundantAt(DataTable history, string host, DateTime utc)
        {
            if (history == null || string.IsNullOrEmpty(host))
            {
                return null;
            }
            long t = long.Parse(utc.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            foreach (DataRow row in history.Select("MainIPA = '" + host.Replace("'", "''") + "'"))
            {
                string backup = row["BackupIPA"] as string;
                if (Convert.ToInt64(row["StartTime"]) <= t && t < Convert.ToInt64(row["EndTime"])
                    && !string.IsNullOrEmpty(backup) && backup != "000.000.000.000" && backup != "0.0.0.0")
                {
                    return row;
                }
            }
            return null;
        }

        public void Start()
        {
            cancel = false;
            new Thread(Run) { IsBackground = true }.Start();
        }

        public void Cancel()
        {
            cancel = true;
        }

        private void Run()
        {
            string error = null;
            try
            {
                List<KeyValuePair<DateTime, DateTime>> pieces = Pieces(StartTime, EndTime, DivTime);
                for (int i = 0; i < pieces.Count && !cancel; i++)
                {
                    DateTime from = pieces[i].Key.ToUniversalTime();
                    DateTime to = pieces[i].Value.ToUniversalTime();
                    DataRow redundant = RedundantAt(RecorderHistory, Host, from);
                    string file = Path.Combine(Folder, CameraID + "_" + pieces[i].Key.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + ".n3r");
                    Message?.Invoke("Download " + (i + 1) + "/" + pieces.Count + ": " + Path.GetFileName(file));
                    Fetch(redundant, new Uri("ftp://" + (redundant == null ? Host : (string)redundant["BackupIPA"]) + "/" + CameraID + "/" + from.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture)
                        + "-" + to.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture)), file);
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            Finished?.Invoke(error);
        }

        private void Fetch(DataRow redundant, Uri uri, string file)
        {
            FtpWebRequest req = (FtpWebRequest)WebRequest.Create(uri);
            req.Credentials = redundant == null ? new NetworkCredential(UserName ?? "", Password ?? "")
                : new NetworkCredential(redundant["BackupUsername"] as string ?? "", redundant["BackupPassword"] as string ?? "");
            req.Method = WebRequestMethods.Ftp.DownloadFile;
            req.UseBinary = true;
            req.KeepAlive = false;
            using (WebResponse res = req.GetResponse())
            using (Stream src = res.GetResponseStream())
            using (FileStream dst = new FileStream(file, FileMode.Create, FileAccess.Write))
            {
                byte[] buffer = new byte[65536];
                int n;
                while ((n = src.Read(buffer, 0, buffer.Length)) > 0)
                {
                    if (cancel)
                    {
                        return;
                    }
                    dst.Write(buffer, 0, n);
                }
            }
        }
    }
}
