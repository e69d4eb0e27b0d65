using System;
using System.Collections.Generic;
using System.Globalization;

namespace CALRIVEX.control.GUI.SRPanel
{
    /// <summary>A result chosen: clickType 0 selects (status 1) or unselects (status 2), 1 plays it.</summary>
    public class SearchResultEventArgs : EventArgs
    {
        public string cameraId { get; set; }
        public int clickType { get; set; }
        public int status { get; set; }
        public DateTime startDate { get; set; }
        /// <summary>1 when the start fell in daylight saving time.</summary>
        public int dst { get; set; }
    }

    /// <summary>A message for the message panel.</summary>
    public class MessageNotificationArgs : EventArgs
    {
        public MessageNotificationArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }

    /// <summary>
    /// One recording of a search result line "camera,start,end,event,format,recorder,host"
    /// (times UTC, yyyy-MM-ddTHH:mm:ss); Start and End are local times.
    /// </summary>
    public class SearchResultRow
    {
        public string CameraID { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string Event { get; set; }
        public string Format { get; set; }
        public string Recorder { get; set; }
        public string Host { get; set; }
        public string StartText { get; set; }
        public string EndText { get; set; }

        /// <summary>The recordings of a search result; lines that can't be read are skipped.</summary>
        public static List<SearchResultRow> Parse(string result)
        {
            List<SearchResultRow> rows = new List<SearchResultRow>();
            foreach (string line in (result ?? "").Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] f = line.Split(',');
                DateTime start, end;
                if (f.Length < 7 || !Utc(f[1], out start) || !Utc(f[2], out end))
                {
                    continue;
                }
                rows.Add(new SearchResultRow { CameraID = f[0], Start = start, End = end, Event = f[3], Format = f[4], Recorder = f[5], Host = f[6] });
            }
            return rows;
        }

        private static bool Utc(string text, out DateTime local)
        {
            bool ok = DateTime.TryParseExact(text, "s", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out local);
            local = DateTime.SpecifyKind(local, DateTimeKind.Utc).ToLocalTime();
            return ok;
        }
    }
}
