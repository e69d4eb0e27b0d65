/*
 * Tracks which protocol channels of one controller connection are up and lets callers ask whether
 * any channel is still connected after one drops. MarkConnection and MarkDisconnect set and clear
 * a flag per protocol type; any type other than Event, Command or CardholderDataProtocol is
 * treated as covering the whole connection. Binary serialization carries only the address, the
 * protocol service id and the port group id, so a deserialized instance starts with every
 * connection flag false, no offline notification state and StayConnectedIndefinitely false.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.Cache
{
    public sealed class ConnectionStatus : ISerializable
    {
        private LogicalAddress address;
        private bool eventConnected;
        private bool commandConnected;
        private bool dtpConnected;
        private bool otherConnected;
        private bool stayConnectedIndefinitely;
        /// <summary>
        /// Null means no offline notification state has been recorded yet, as distinct from an
        /// explicit false.
        /// </summary>
        private bool? offlineNotified;
        private uint connectionProtocolServiceId;
        private CompoundId connectionPortGroupId;

        public ConnectionStatus(LogicalAddress address)
        {
            this.address = address;
        }

        public LogicalAddress Address
        {
            get { return address; }
            set { address = value; }
        }

        public bool? OfflineNotified
        {
            get { return offlineNotified; }
            set { offlineNotified = value; }
        }

        public DateTime? LastOfflineNotifyTime
        {
            get; set;
        }

        public uint ConnectionProtocolServiceId
        {
            get { return connectionProtocolServiceId; }
            set { connectionProtocolServiceId = value; }
        }

        public CompoundId ConnectionPortGroupId
        {
            // Created on first read, so GetObjectData can read SystemId and ObjectId without a
            // null check even when no id was ever assigned.
            get { return connectionPortGroupId ?? (connectionPortGroupId = new CompoundId()); }
            set { connectionPortGroupId = value; }
        }

        /// <summary>
        /// Only an Event connection sets this, and only an Event disconnect or a catch-all
        /// disconnect clears it.
        /// </summary>
        public bool StayConnectedIndefinitely
        {
            get { return stayConnectedIndefinitely; }
        }

        /// <summary>
        /// A Command or CardholderDataProtocol connection leaves the other flags alone, but any
        /// other protocol type marks the catch-all channel up and clears the three specific
        /// channels. For example, after Event and Command connect, connecting an unlisted type
        /// leaves only otherConnected set.
        /// </summary>
        public void MarkConnection(ControllerProtocolType connectionType, bool isConnectedIndefinitely)
        {
            switch (connectionType)
            {
                case ControllerProtocolType.Event:
                    eventConnected = true;
                    stayConnectedIndefinitely = isConnectedIndefinitely;
                    break;

                case ControllerProtocolType.Command:
                    commandConnected = true;
                    break;

                case ControllerProtocolType.CardholderDataProtocol:
                    dtpConnected = true;
                    break;

                default:
                    otherConnected = true;
                    eventConnected = false;
                    commandConnected = false;
                    dtpConnected = false;
                    break;
            }
        }

        /// <summary>
        /// Returns whether any channel is still up after the drop. For example, with Event and
        /// Command connected, dropping Event returns true and then dropping Command returns false.
        /// </summary>
        public bool MarkDisconnect(ControllerProtocolType connectionType)
        {
            switch (connectionType)
            {
                case ControllerProtocolType.Event:
                    eventConnected = false;
                    stayConnectedIndefinitely = false;
                    break;

                case ControllerProtocolType.Command:
                    commandConnected = false;
                    break;

                case ControllerProtocolType.CardholderDataProtocol:
                    dtpConnected = false;
                    break;

                default:
                    // assume all are now offline
                    otherConnected = false;
                    eventConnected = false;
                    commandConnected = false;
                    dtpConnected = false;
                    break;
            }

            // otherConnected can only be cleared by the default branch, so once a catch-all
            // connection is marked, dropping specific channels keeps returning true.
            return (eventConnected || commandConnected || dtpConnected || otherConnected);
        }

        #region ISerializable Members

        /// <summary>
        /// The port group id is rebuilt from its two parts, which GetObjectData stores under
        /// separate keys.
        /// </summary>
        private ConnectionStatus(SerializationInfo info, StreamingContext context)
        {
            if(info == null)
                throw new System.ArgumentNullException("info");

            this.address = (LogicalAddress)info.GetValue("address", typeof(LogicalAddress));
            this.ConnectionProtocolServiceId = info.GetUInt32("connectionProtocolServiceId");
            ushort systemId = info.GetUInt16("connectionPortGroupSystemId");
            Int32 objectId = info.GetInt32("connectionPortGroupObjectId");
            this.ConnectionPortGroupId = new CompoundId(systemId, objectId);
        }

        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");

            info.AddValue("address", this.address);
            info.AddValue("connectionProtocolServiceId", this.connectionProtocolServiceId);
            info.AddValue("connectionPortGroupSystemId", this.ConnectionPortGroupId.SystemId);
            info.AddValue("connectionPortGroupObjectId", this.ConnectionPortGroupId.ObjectId);
        }
        #endregion
    }
}
