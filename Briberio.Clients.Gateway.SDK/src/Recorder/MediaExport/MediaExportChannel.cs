/*
 * Describes one media export request and reports when it finishes. The caller sets the time range,
 * file path, device ids, format and size limits, then calls ExportMedia. ExportMedia registers the
 * channel with its MediaExportService under ExportId and sends a "media/export" message built from
 * those properties. NotifyMediaExportCompleted takes the channel back out of the service, stores
 * the final status and raises MediaExportCompleted.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Briberio.Clients.Gateway.SDK.Core;
using Briberio.Clients.Gateway.SDK.Recorder.Common;
using Briberio.Clients.Gateway.SDK.Utils;

namespace Briberio.Clients.Gateway.SDK.Recorder.MediaExport
{
    /// <summary>
    /// Channel class for media exporting.
    /// </summary>
    public class MediaExportChannel : BaseChannel
    {
        /// <summary>
        /// Backing delegate for MediaExportCompleted; the event accessors change it only through
        /// compare-and-swap loops.
        /// </summary>
        private EventHandler MediaExportCompletedHandler;

        public event EventHandler MediaExportCompleted
        {
            add
            {
                EventHandler oldHandler;
                EventHandler newHandler;
                // Reads the current delegate, builds the combined one and stores it only if the
                // field still holds the value just read. If another thread changed it in between,
                // the loop retries with the fresh value, so concurrent subscriptions are not lost.
                do
                {
                    oldHandler = this.MediaExportCompletedHandler;
                    newHandler = (EventHandler)Delegate.Combine(oldHandler, value);
                } while (Interlocked.CompareExchange(ref this.MediaExportCompletedHandler, newHandler, oldHandler) != oldHandler);
            }
            remove
            {
                EventHandler oldHandler;
                EventHandler newHandler;
                // Same retry pattern as add. If value was never subscribed, Delegate.Remove
                // returns the delegate unchanged and the swap just stores the same value.
                do
                {
                    oldHandler = this.MediaExportCompletedHandler;
                    newHandler = (EventHandler)Delegate.Remove(oldHandler, value);
                } while (Interlocked.CompareExchange(ref this.MediaExportCompletedHandler, newHandler, oldHandler) != oldHandler);
            }
        }

        private DateTime _startTime;
        public DateTime StartTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        private DateTime _stopTime;
        public DateTime StopTime
        {
            get { return _stopTime; }
            set { _stopTime = value; }
        }

        private Int32 _maxVideoWidth;
        public Int32 MaxVideoWidth
        {
            get { return _maxVideoWidth; }
            set { _maxVideoWidth = value; }
        }

        private Int32 _maxVideoHeight;
        public Int32 MaxVideoHeight
        {
            get { return _maxVideoHeight; }
            set { _maxVideoHeight = value; }
        }

        private String _filePath;
        public String FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }

        private MediaExportFormat _format;
        public MediaExportFormat ExportFormat
        {
            get { return _format; }
            set { _format = value; }
        }

        private IList<string> _deviceIds;
        public IList<string> DeviceIds
        {
            get { return _deviceIds; }
            // The setter is private, so the list object created in the constructor stays in place
            // and callers fill it through Add.
            private set { _deviceIds = value; }
        }

        private string _exportId;
        public string ExportId
        {
            get { return _exportId; }
            private set { _exportId = value; }
        }

        private MediaExportStatus _exportStatus;
        public MediaExportStatus Status
        {
            get { return _exportStatus; }
            set { _exportStatus = value; }
        }

        private MediaExportService Service
        {
            get
            {
                return (MediaExportService) this.BaseService;
            }
        }

        public MediaExportChannel(MediaExportService aService)
            : base(aService)
        {
            DeviceIds = new List<string>();
            // A fresh GUID per channel; it is both the key in the service's registry and the
            // "exid" parameter of the export message.
            ExportId = Guid.NewGuid().ToString();
            // Stays NotStarted until NotifyMediaExportCompleted stores the final status.
            Status = MediaExportStatus.NotStarted;
        }

        public void ExportMedia()
        {
            // Registers before sending so a lookup by ExportId can find the channel. Add returns
            // false if the id is already registered, and that result is ignored here.
            Service.Add(this);
            Message msg = new Message("media/export");
            msg.AddParameter("exid",ExportId);
            msg.AddParameter("file", FilePath);
            msg.AddParameter("start",Helper.ToEpochTimeMillis(StartTime));
            msg.AddParameter("stop", Helper.ToEpochTimeMillis(StopTime));
            StringBuilder sb = new StringBuilder();
            // Each id is followed by a comma: ["cam1","cam2"] becomes "cam1,cam2,"; an empty list
            // sends an empty string.
            foreach (string deviceId in DeviceIds)
            {
                sb.Append(deviceId).Append(',');
            }
            msg.AddParameter("deviceids", sb.ToString());
            // Sent as the enum member's name, not its number.
            msg.AddParameter("format", ExportFormat.ToString());
            msg.AddParameter("maxwidth", MaxVideoWidth);
            msg.AddParameter("maxheight", MaxVideoHeight);

            SendMessage(msg);
        }

        internal void NotifyMediaExportCompleted(MediaExportStatus aMediaExportStatus)
        {
            // Unregisters first, so a later lookup by this ExportId returns null.
            Service.Remove(this);
            Status = aMediaExportStatus;
            // The sender is this channel and the event args are null; handlers read Status for the
            // outcome.
            if (MediaExportCompletedHandler != null)
                MediaExportCompletedHandler(this, null);
        }
    }
}
