/*
 * Defines the handler signature for status-cache updates and four immutable event-argument classes
 * that carry cache notifications. These cover a controller or system component's address with a
 * flag, a client's topic notification, and a full before/after status change for one object. Each
 * class copies its constructor arguments into readonly fields and exposes them only through
 * getters, so an instance cannot change after it is raised. All four are marked serializable, so
 * every field type they hold must also be serializable for an instance to pass through binary
 * serialization.
 */
using System;
using Solrovia.Messaging;

namespace Solrovia.Emcs.Cache
{
    /// <summary>
    /// Handler for status cache updates
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void StatusCacheUpdatedEventHandler(object sender, UpdateStatusEventArgs e);

    /// <summary>
    /// Carries a controller's logical address and a boolean flag supplied by whoever raises it; it
    /// has the same shape as SystemComponentOfflineEventArgs but is a distinct type, so a handler
    /// typed for one never receives the other.
    /// </summary>
    [Serializable]
    public sealed class UpdateControllerEventArgs : EventArgs
    {
        private readonly LogicalAddress eventAddress;
        private readonly bool offline;

        public UpdateControllerEventArgs(LogicalAddress eventAddress, bool offline)
        {
            this.eventAddress = eventAddress;
            this.offline = offline;
        }

        public LogicalAddress EventAddress
        {
            get { return eventAddress; }
        }

        public bool Online
        {
            get { return offline; }
        }
    }

    /// <summary>
    /// Carries a client id, a topic and a restore flag, all stored exactly as passed, including
    /// null strings.
    /// </summary>
    [Serializable]
    public sealed class NotificationEventArgs : EventArgs
    {
        private readonly string clientId;
        private readonly string topic;
        private readonly bool restore;

        public NotificationEventArgs(string clientId, string topic, bool restore)
        {
            this.clientId = clientId;
            this.topic = topic;
            this.restore = restore;
        }

        public string ClientId
        {
            get { return clientId; }
        }

        public string Topic
        {
            get { return topic; }
        }

        public bool Restore
        {
            get { return restore; }
        }
    }

    /// <summary>
    /// SystemStatusCache raises this only when an address's offline result changes to a known,
    /// non-null value, passing that address and the new IsOffline result as the flag.
    /// </summary>
    [Serializable]
    public sealed class SystemComponentOfflineEventArgs : EventArgs
    {
        private readonly LogicalAddress eventAddress;
        private readonly bool offline;

        public SystemComponentOfflineEventArgs(LogicalAddress eventAddress, bool offline)
        {
            this.eventAddress = eventAddress;
            this.offline = offline;
        }

        public LogicalAddress EventAddress
        {
            get { return eventAddress; }
        }

        public bool Online
        {
            get { return offline; }
        }
    }

    /// <summary>
    /// Records one object's status change: its identity (site number, object type, logical id,
    /// device port), the 64-bit status word before and after, the summary state before and after,
    /// and the folder and site summary states supplied with the change.
    /// </summary>
    [Serializable]
    public sealed class UpdateStatusEventArgs : EventArgs
    {
        private readonly int siteNumber;
        private readonly OpenAlveVikType objectType;
        private readonly int logicalId;
        private readonly int devicePort;
        private readonly ulong oldStatus;
        private readonly ulong status;
        private readonly AlveVikState oldState;
        private readonly AlveVikState state;
        private readonly bool affectChildren;
        private readonly DateTime timestamp;
        private readonly AlveVikState folderState;
        private readonly AlveVikState siteState;

        /// <summary>
        /// The new status comes before the old status and the new state before the old state, the
        /// reverse of the field order; because each pair shares a type, swapped arguments still
        /// compile and silently exchange the values.
        /// </summary>
        public UpdateStatusEventArgs(
                    int siteNumber,
                    OpenAlveVikType objectType,
                    int logicalId,
                    int devicePort,
                    ulong status,
                    ulong oldStatus,
                    AlveVikState state,
                    AlveVikState oldState,
                    bool affectChildren,
                    DateTime timestamp,
                    AlveVikState folderState,
                    AlveVikState siteState)
        {
            this.siteNumber = siteNumber;
            this.objectType = objectType;
            this.logicalId = logicalId;
            this.devicePort = devicePort;
            this.status = status;
            this.oldStatus = oldStatus;
            this.state = state;
            this.oldState = oldState;
            this.affectChildren = affectChildren;
            this.timestamp = timestamp;
            this.folderState = folderState;
            this.siteState = siteState;
        }

        /// <summary>
        /// The site number
        /// </summary>
        public int SiteNumber
        {
            get { return siteNumber; }
        }

        /// <summary>
        /// The object type
        /// </summary>
        public OpenAlveVikType ObjectType
        {
            get { return objectType; }
        }

        /// <summary>
        /// The logical address
        /// </summary>
        public int LogicalId
        {
            get { return logicalId; }
        }

        /// <summary>
        /// the device port no, if any
        /// </summary>
        public int DevicePort
        {
            get { return devicePort; }
        }

        /// <summary>
        /// The new status
        /// </summary>
        public ulong Status
        {
            get { return status; }
        }

        /// <summary>
        /// The previous status
        /// </summary>
        public ulong OldStatus
        {
            get { return oldStatus; }
        }

        /// <summary>
        /// The new state
        /// </summary>
        public AlveVikState State
        {
            get { return state; }
        }

        /// <summary>
        /// The previous state
        /// </summary>
        public AlveVikState OldState
        {
            get { return oldState; }
        }

        /// <summary>
        /// If true, update any parents of this object, else
        /// do NOT update any parents
        /// </summary>
        public bool AffectChildren
        {
            get { return affectChildren; }
        }

        /// <summary>
        /// The timestamp of this last update if available, else
        /// DateTime.MinValue if not available/not specified
        /// </summary>
        public DateTime TimeStamp
        {
            get { return timestamp; }
        }

        /// <summary>
        /// The Folder state
        /// </summary>
        public AlveVikState FolderState
        {
            get { return folderState; }
        }

        /// <summary>
        /// The Site state
        /// </summary>
        public AlveVikState SiteState
        {
            get { return siteState; }
        }
    }
}
