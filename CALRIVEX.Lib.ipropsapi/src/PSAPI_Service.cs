using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;
using CALRIVEX.Lib.ClsPostgreSQL;

namespace CALRIVEX.Lib.ipropsapi
{
    /// <summary>
    /// One recorder to search: the host of its record database, the cameras (IDs as the
    /// database keys them, e.g. '0300042') and the time range.
    /// </summary>
    public class SearchDevice
    {
        public string IPAddress { get; set; }
        public List<string> CameraIDs { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
    }

    public class SearchEndArg : EventArgs
    {
        /// <summary>One line per recording found (see PSAPI_Service), at most 1000.</summary>
        public string Result;
    }

    public class onErrorArg : EventArgs
    {
        /// <summary>The cameras of a recorder that could not be searched, comma-separated.</summary>
        public string Result;
    }

    public delegate void onSearchEnd_DLG(SearchEndArg arg);
    public delegate void onError_DLG(onErrorArg arg);

    /// <summary>
    /// Recording search over the recorders of the search panel: each recorder's record time line
    /// is asked for its cameras in turn, on a thread of its own. onErrorEvent names the cameras of
    /// a recorder that could not be searched; onSearchEnd follows once with every line found,
    /// "camera,start,end,event,format,recorder,host" (times UTC, yyyy-MM-ddTHH:mm:ss), one per
    /// line; a cancelled search ends with the lines found so far.
    /// </summary>
    public class PSAPI_Service
    {
        private const int MaxResult = 1000;
        private const int ReplyTimeout = 30000;

        private readonly List<SearchDevice> _devices = new List<SearchDevice>();
        private volatile bool _cancel;
        private bool _isSearch;

        public event onSearchEnd_DLG onSearchEnd;
        public event onError_DLG onErrorEvent;

        /// <summary>"1": camera IDs are the global 7-digit numbers.</summary>
        public string GlobalCamNumbering { get; set; }

        public bool IsSearch
        {
            get { lock (_devices) { return _isSearch; } }
        }

        public void ClearSearchInfo()
        {
            lock (_devices)
            {
                if (!_isSearch)
                {
                    _devices.Clear();
                }
            }
        }

        public void AddSearchInfo(SearchDevice device)
        {
            lock (_devices)
            {
                if (!_isSearch && device != null)
                {
                    _devices.Add(device);
                }
            }
        }

        /// <summary>0 when started; -1 while a search runs or with nothing to search.</summary>
        public int StartSearch()
        {
            List<SearchDevice> devices;
            lock (_devices)
            {
                if (_isSearch || _devices.Count == 0)
                {
                    return -1;
                }
                _isSearch = true;
                _cancel = false;
                devices = new List<SearchDevice>(_devices);
            }
            bool isGlobal = GlobalCamNumbering == "1";
            Thread thr = new Thread(() => Run(devices, isGlobal));
            thr.IsBackground = true;
            thr.Start();
            return 0;
        }

        /// <summary>Stops after the recorder being searched.</summary>
        public void CancelSearch()
        {
            _cancel = true;
        }

        private void Run(List<SearchDevice> devices, bool isGlobal)
        {
            StringBuilder result = new StringBuilder();
            int count = 0;
            foreach (SearchDevice device in devices)
            {
                if (_cancel || count >= MaxResult)
                {
                    break;
                }
                ArrayList rows = Search(device, isGlobal);
                if (rows == null)
                {
                    onError_DLG error = onErrorEvent;
                    if (error != null)
                    {
                        error(new onErrorArg { Result = string.Join(",", (device.CameraIDs ?? new List<string>()).ToArray()) });
                    }
                    continue;
                }
                foreach (SearchResult r in rows)
                {
                    if (count >= MaxResult)
                    {
                        break;
                    }
                    result.Append(string.Join(",", new[] { r.CameraID, Utc(r.start), Utc(r.fin), r.eventtype, r.format, r.dvr, device.IPAddress }));
                    result.Append(Environment.NewLine);
                    count++;
                }
            }
            lock (_devices)
            {
                _isSearch = false;
            }
            onSearchEnd_DLG end = onSearchEnd;
            if (end != null)
            {
                end(new SearchEndArg { Result = result.ToString() });
            }
        }

        private static string Utc(string time)
        {
            DateTime t;
            return DateTime.TryParse(time, CultureInfo.InvariantCulture, DateTimeStyles.None, out t)
                ? t.ToString("s", CultureInfo.InvariantCulture) : time;
        }

        /// <summary>The recordings of one recorder, null when it could not be searched.</summary>
        private static ArrayList Search(SearchDevice device, bool isGlobal)
        {
            if (device.CameraIDs == null || device.CameraIDs.Count == 0)
            {
                return null;
            }
            using (ClsPostgreSQLAcc pg = new ClsPostgreSQLAcc())
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                ArrayList rows = null;
                int code = ClsPostgreSQLAcc.E_CONNECTIONERR;
                pg.onRecordDataReturn += (result, ret, mode, ipa) => { code = result; rows = ret; done.Set(); };
                if (pg.GetRecordData(device.CameraIDs.ToArray(), device.IPAddress, device.StartTime, device.EndTime,
                        ClsPostgreSQLAcc.INSTANT_MODE, isGlobal) != ClsPostgreSQLAcc.E_SUCCESS
                    || !done.WaitOne(ReplyTimeout) || code != ClsPostgreSQLAcc.E_SUCCESS)
                {
                    return null;
                }
                return rows;
            }
        }
    }
}
