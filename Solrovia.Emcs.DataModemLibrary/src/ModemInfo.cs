using System;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;

namespace Solrovia.Emcs.DataModemLibrary
{
    /// <summary>
    /// ModemInfo - General utility class for managing modems.
    /// </summary>
    public sealed class ModemInfo : IComparable, IEquatable<ModemInfo>
    {
        /// <summary>
        /// Instances are immutable. Identity is the Guid alone: equality, hashing and CompareTo
        /// ignore name, port and speed, so two entries with the same Guid are equal.
        /// </summary>
        readonly int deviceId;
        readonly String name;
        readonly int maximumBitsPerSecond;
        readonly Guid guid;
        readonly String port;

        internal ModemInfo(int deviceId, String name, int maximumBitsPerSecond, Guid guid, String port)
        {
            this.deviceId = deviceId;
            this.name = name;
            this.maximumBitsPerSecond = maximumBitsPerSecond;
            this.guid = guid;
            this.port = port;
        }

        internal int DeviceId
        {
            get { return deviceId; }
        }

        /// <summary>
        /// Name - the common modem name
        /// </summary>
        public String Name
        {
            get { return name; }
        }

        /// <summary>
        /// Port - the associated modem COM port
        /// </summary>
        public String Port
        {
            get { return port; }
        }

        /// <summary>
        /// MaximumBitsPerSecond - the maximum data rate this modem can support
        /// </summary>
        public int MaximumBitsPerSecond
        {
            get { return maximumBitsPerSecond; }
        }

        /// <summary>
        /// Guid - the Globally Unique Identifier used to access the modem
        /// </summary>
        public Guid Guid
        {
            get { return guid; }
        }

        /// <summary>
        /// One instance is shared by every GetModems call and handed to the TAPI manager.
        /// </summary>
        static readonly ModemCounters counters = new ModemCounters();

        public static ModemCounters Counters
        {
            get{return counters;}
        }

        /// <summary>
        /// GetModems - get a listing of all of the modems available.
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public static ModemInfo[] GetModems()
        {
            ModemInfo[] modems;
            try
            {
                // Any exception while enumerating yields an empty array instead of propagating.
                // Callers therefore cannot tell a failure from having no modems installed.
                modems = Tapi32Manager.Instance(counters).Devices;
                Tapi32Manager.Instance(counters).incrementReferenceCount();
                Tapi32Manager.Instance(counters).Dispose();
            }
            catch
            {
                modems = new ModemInfo[0];
            }

            return modems;
        }

        /// <summary>
        /// CompareTo
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // Any object that is not a ModemInfo compares as -1, so this instance sorts before it.
            if (obj.GetType() != typeof(ModemInfo))
                return -1;

            ModemInfo o = (ModemInfo)obj;
            return guid.CompareTo(o.guid);
        }
        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj.GetType() != typeof(ModemInfo))
                return false;

            ModemInfo o = (ModemInfo)obj;
            return guid.Equals(o.guid);
        }

        /// <summary>
        /// GetHashCode
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return guid.GetHashCode();
        }

        /// <summary>
        /// operator ==
        /// </summary>
        public static bool operator ==(ModemInfo modem1, ModemInfo modem2)
        {
            // Compares Guids only, consistent with Equals and GetHashCode.
            return ReferenceEquals(modem1, modem2) || ((object)modem1 != null && (object)modem2 != null && modem1.guid == modem2.guid);
        }
        /// <summary>
        /// operator !=
        /// </summary>
        public static bool operator !=(ModemInfo modem1, ModemInfo modem2)
        {
            return !(modem1 == modem2);
        }
        /// <summary>
        /// operator less than
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters")]
        public static bool operator <(ModemInfo modem1, ModemInfo modem2)
        {
            // Ordering operators are not supported. Use CompareTo, which orders by Guid.
            throw new NotSupportedException();
        }

        /// <summary>
        /// operator greater than
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters")]
        public static bool operator >(ModemInfo modem1, ModemInfo modem2)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Implementation of IEquatable Equals
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(ModemInfo other)
        {
            return guid.Equals(other.guid);
        }

        public override string ToString()
        {
            // For example, name "Modem A" on port "COM3" gives "Modem A - COM3".
            return name + " - " + port;
        }
    }
}
