using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace CALRIVEX.Lib.Common
{
    /// <summary>
    /// A fire alarm of a fire panel, to be reported to the matrix unit the panel belongs to.
    /// The date and time fields are BCD bytes (two decimal digits each).
    /// </summary>
    public class FireLorvolinAlarmItem
    {
        public DateTime TimeStamp;
        public byte b_year;
        public byte b_month;
        public byte b_day;
        public byte b_hour;
        public byte b_min;
        public byte b_sec;
        public int FireUnitID;
        public string FireUnitIPAddr;
        public int Zone;
        public int Addr;
        public byte bCategory;
        public byte bMesID;
        public int mpuPort;
        public string mpuMainIPA;
        public string mpuBackIPA;
    }

    /// <summary>
    /// Events between the producer of a queue and its sender thread: a new item was queued, or the
    /// thread is to end.
    /// </summary>
    public class SyncEvents
    {
        private readonly EventWaitHandle _newItemEvent = new AutoResetEvent(false);
        private readonly EventWaitHandle _exitThreadEvent = new ManualResetEvent(false);
        private readonly WaitHandle[] _eventArray;

        public SyncEvents()
        {
            _eventArray = new WaitHandle[] { _newItemEvent, _exitThreadEvent };
        }

        public EventWaitHandle NewItemEvent
        {
            get { return _newItemEvent; }
        }

        public EventWaitHandle ExitThreadEvent
        {
            get { return _exitThreadEvent; }
        }

        /// <summary>NewItemEvent at 0, ExitThreadEvent at 1.</summary>
        public WaitHandle[] EventArray
        {
            get { return _eventArray; }
        }
    }

    /// <summary>
    /// Sender thread of the fire alarm reports: waits for queued items (the producer locks the
    /// queue's SyncRoot, enqueues, then sets NewItemEvent) and sends each one over TCP to its
    /// matrix unit, the backup address when the main one can't be reached. Ends when
    /// ExitThreadEvent is set.
    /// Report (bytes): category, message ID, year, month, day, hour, minute, second (BCD),
    /// fire unit ID, zone and address (2 bytes each, high byte first), then the fire panel's
    /// address as ASCII after one length byte.
    /// </summary>
    public class MelbetecAlmSender
    {
        private const int ConnectTimeout = 3000;

        private readonly Queue<FireLorvolinAlarmItem> _queue;
        private readonly SyncEvents _syncEvents;

        public MelbetecAlmSender(Queue<FireLorvolinAlarmItem> queue, SyncEvents syncEvents)
        {
            _queue = queue;
            _syncEvents = syncEvents;
        }

        public void ThreadRun()
        {
            while (WaitHandle.WaitAny(_syncEvents.EventArray) != 1)
            {
                while (true)
                {
                    FireLorvolinAlarmItem item;
                    lock (((System.Collections.ICollection)_queue).SyncRoot)
                    {
                        if (_queue.Count == 0)
                        {
                            break;
                        }
                        item = _queue.Dequeue();
                    }
                    if (!Send(item, item.mpuMainIPA) && !string.IsNullOrEmpty(item.mpuBackIPA))
                    {
                        Send(item, item.mpuBackIPA);
                    }
                }
            }
        }

        private static byte[] BuildReport(FireLorvolinAlarmItem item)
        {
            MemoryStream ms = new MemoryStream();
            ms.WriteByte(item.bCategory);
            ms.WriteByte(item.bMesID);
            ms.Write(new[] { item.b_year, item.b_month, item.b_day, item.b_hour, item.b_min, item.b_sec }, 0, 6);
            foreach (int value in new[] { item.FireUnitID, item.Zone, item.Addr })
            {
                ms.WriteByte((byte)(value >> 8));
                ms.WriteByte((byte)value);
            }
            byte[] ip = Encoding.ASCII.GetBytes(item.FireUnitIPAddr ?? "");
            ms.WriteByte((byte)ip.Length);
            ms.Write(ip, 0, ip.Length);
            return ms.ToArray();
        }

        private static bool Send(FireLorvolinAlarmItem item, string address)
        {
            if (string.IsNullOrEmpty(address))
            {
                return false;
            }
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    IAsyncResult ar = client.BeginConnect(address, item.mpuPort, null, null);
                    if (!ar.AsyncWaitHandle.WaitOne(ConnectTimeout))
                    {
                        return false;
                    }
                    client.EndConnect(ar);
                    byte[] report = BuildReport(item);
                    client.GetStream().Write(report, 0, report.Length);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// The same sender under the name the controller's earlier fire alarm set-up uses.
    /// </summary>
    public class PanaAlmSender : MelbetecAlmSender
    {
        public PanaAlmSender(Queue<FireLorvolinAlarmItem> queue, SyncEvents syncEvents)
            : base(queue, syncEvents)
        {
        }
    }
}
