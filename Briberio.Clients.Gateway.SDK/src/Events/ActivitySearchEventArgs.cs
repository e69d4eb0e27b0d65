using Briberio.Clients.Gateway.SDK.Recorder.RecordingActivity;
using Briberio.Clients.Gateway.SDK.Recorder.Service.Communication;
using Briberio.Clients.Gateway.SDK.Utils;
using System;
using System.Collections.Generic;

namespace Briberio.Clients.Gateway.SDK.Events
{
    /// <summary>
    /// One activity search: what was asked, and when answered, the recorded periods found.
    /// </summary>
    public class ActivitySearchEventArgs : EventArgs
    {
        private static int _lastSearchId;

        public ActivitySearchEventArgs(RecordingActivityChannel aActivityChannel, DateTime aSearchTime, ActivitySearchType aSearchType)
        {
            ActivityChannel = aActivityChannel;
            SearchTime = aSearchTime;
            SearchType = aSearchType;
            SearchId = System.Threading.Interlocked.Increment(ref _lastSearchId).ToString();
            Periods = new List<KeyValuePair<DateTime, DateTime>>();
        }

        public RecordingActivityChannel ActivityChannel { get; private set; }

        public string SearchId { get; private set; }

        public DateTime SearchTime { get; private set; }

        public ActivitySearchType SearchType { get; private set; }

        public ActivitySearchStatus StatusCode { get; set; }

        public string ErrorMessage { get; set; }

        /// <summary>
        /// Recorded periods as (start, stop) in local time
        /// </summary>
        public IList<KeyValuePair<DateTime, DateTime>> Periods { get; private set; }

        /// <summary>
        /// Reads the periods: pairs of 8-byte little-endian epoch milliseconds, start then stop.
        /// A trailing part shorter than a pair is ignored.
        /// </summary>
        public void UnserializeActivityData(byte[] aData, int aOffset, int aLength)
        {
            Periods.Clear();
            for (int i = aOffset; i + 16 <= aOffset + aLength; i += 16)
            {
                Periods.Add(new KeyValuePair<DateTime, DateTime>(
                    Helper.ToLocalDateTime(BitConverter.ToInt64(aData, i)),
                    Helper.ToLocalDateTime(BitConverter.ToInt64(aData, i + 8))));
            }
        }
    }
}
