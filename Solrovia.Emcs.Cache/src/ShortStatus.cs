/*
 * Holds a cached status record for one logical address: database id, timestamps, a status bit
 * value, an AlveVikState and a map of point numbers to point address strings. It can be built
 * empty and filled through properties, or built from constructor arguments that copy the supplied
 * map. Custom serialization writes fields under fixed keys in GetObjectData and reads them back
 * under the same keys in the internal constructor, leaving Site out. Instances are ordered by
 * their AlveVikState alone through CompareTo.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.Cache
{
    [Serializable]
    public sealed class ShortStatus : ISerializable, ICloneable, IComparable
    {
        public ShortStatus()
        {
        }

        /// <summary>
        /// Delegates with a null map, so RtuPointAddresses starts empty.
        /// </summary>
        public ShortStatus(long dbId, LogicalAddress address, DateTime timeStamp, ulong status, AlveVikState state)
            : this(dbId, address, timeStamp, status, state, null)
        {
        }

        public ShortStatus(long dbId, LogicalAddress address, DateTime timeStamp, ulong status, AlveVikState state, Dictionary<int, string> rtuPointAddresses)
        {
            this.dbId = dbId;
            this.address = address;
            this.timeStamp = timeStamp;
            this.status = status;
            this.objectState = state;
            // Entries are copied into the object's own dictionary, so later changes to the
            // caller's map do not reach this instance; a null map leaves it empty.
            if(rtuPointAddresses != null)
            {
                foreach(var pair in rtuPointAddresses)
                {
                    this.rtuPointAddresses.Add(pair.Key, pair.Value);
                }
            }
        }

        private long dbId;
        private LogicalAddress address;
        private SiteStatus site;
        private DateTime timeStamp;
        private DateTime lastUpdated;
        private ulong status;
        private AlveVikState objectState;
        private int devicePort;
        private ControllerType rtuType;

        /// <summary>
        /// Created at field initialization, so it is never null; the get-only property hands out
        /// this same instance for callers to edit.
        /// </summary>
        private Dictionary<int, string> rtuPointAddresses = new Dictionary<int, string>();

        public long DBId { get { return dbId; } set { dbId = value; } }
        public SiteStatus Site { get { return site; } set { site = value; } }
        public LogicalAddress Address { get { return address; } set { address = value; } }
        public DateTime TimeStamp { get { return timeStamp; } set { timeStamp = value; } }
        public DateTime LastUpdated { get { return lastUpdated; } set { lastUpdated = value; } }
        public ulong Status { get { return status; } set { status = value; } }
        public AlveVikState ObjectState { get { return objectState; } set { objectState = value; } }
        public int DevicePort { get { return devicePort; } set { devicePort = value; } }
        public ControllerType RtuType { get { return rtuType; } set { rtuType = value; } }
        public Dictionary<int, string> RtuPointAddresses { get { return rtuPointAddresses; } }

        /// <summary>
        /// Each key read here must match the key written in GetObjectData; the timestamp travels
        /// under "time", and Site is not restored.
        /// </summary>
        internal ShortStatus(SerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");

            this.dbId = info.GetInt64("dbId");
            this.address = (LogicalAddress)info.GetValue("address", typeof(LogicalAddress));
            this.status = info.GetUInt64("status");
            this.timeStamp = info.GetDateTime("time");
            this.lastUpdated = info.GetDateTime("lastUpdated");
            // The state is stored as an int, so it is cast back to the enum.
            this.objectState = (AlveVikState)info.GetInt32("objectState");
            this.devicePort = info.GetInt32("devicePort");
            this.RtuType = (ControllerType)info.GetInt32("rtuType");
            var pairs = (Dictionary<int, string>)info.GetValue("rtuPointAddresses", typeof(Dictionary<int, string>));
            // Clear drops any existing entries before the serialized ones are added.
            this.RtuPointAddresses.Clear();
            foreach(var pair in pairs)
            {
                this.RtuPointAddresses.Add(pair.Key, pair.Value);
            }
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");

            info.AddValue("dbId", this.dbId);
            info.AddValue("address", this.address);
            info.AddValue("status", this.status);
            info.AddValue("time", this.timeStamp);
            info.AddValue("lastUpdated", this.lastUpdated);
            info.AddValue("objectState", (int)this.objectState);
            info.AddValue("devicePort", this.devicePort);
            info.AddValue("rtuType", this.rtuType);
            info.AddValue("rtuPointAddresses", this.rtuPointAddresses);
        }

        #region ICloneable Members

        public Object Clone()
        {
            // Only id, address, timestamp, status, state and point addresses are passed, so Site,
            // LastUpdated, DevicePort and RtuType keep their defaults in the copy. The constructor
            // copies the dictionary, so the clone's map is separate from this one.
            ShortStatus s = new ShortStatus(this.DBId, this.Address, this.TimeStamp, this.Status, this.ObjectState, this.RtuPointAddresses);
            return s;
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Accepts either another ShortStatus or a bare AlveVikState; any other argument, null
        /// included, throws ArgumentException. For example, a status whose state is X compared with
        /// the value X returns 0.
        /// </summary>
        public int CompareTo(Object obj)
        {
            AlveVikState objState = AlveVikState.None;
            int ret = 0;
            if (obj is ShortStatus)
            {
                objState = ((ShortStatus)(obj)).ObjectState;
            }
            else if (obj is AlveVikState)
            {
                objState = (AlveVikState)obj;
            }
            else
                throw new System.ArgumentException("Trying to compare an object that is not of a correct type.");

            // Compares the underlying enum values, so the order follows the numeric order of
            // AlveVikState.
            ret = (this.objectState == objState) ? 0 : (this.objectState > objState) ? 1 : -1;
            return ret;
        }
        #endregion
    }

}
