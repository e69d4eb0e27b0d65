/*
 * Routes callbacks from five event interfaces to .NET delegates. Each sealed sink class implements
 * one interface, keeps one public delegate field per callback plus an integer cookie, and passes
 * every callback's arguments unchanged to the matching delegate. A callback whose delegate field
 * is null does nothing, so a sink can receive calls before any handler is attached. The attributes
 * on each class stop a class interface from being generated for COM and mark the type hidden in
 * type libraries. Only code in this assembly can create sinks, because every constructor is
 * internal.
 */
namespace TalvaNix {
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IatMessaging2Events_SinkHelper : _IatMessaging2Events {
        /// <summary>
        /// A delegate field can hold a combined delegate, so several handlers can receive one
        /// callback. Setting the field back to null silences that callback.
        /// </summary>
        public _IatMessaging2Events_OnMessageStatusEventHandler m_OnMessageStatusDelegate;
        public _IatMessaging2Events_OnAcknowledgeEventHandler m_OnAcknowledgeDelegate;
        public _IatMessaging2Events_OnConnectionStatusEventHandler m_OnConnectionStatusDelegate;
        /// <summary>
        /// Starts at zero, and no member of this class reads or changes it. It is only stored on
        /// the instance for code outside the class.
        /// </summary>
        public int m_dwCookie;
        public void OnMessageStatus(int clientInfoRef, enumMsgStatus status, enumAbsentStatus absentStatus, string messageInfo) {
            // When no handler is attached, the callback returns at once and its arguments are
            // discarded.
            if (m_OnMessageStatusDelegate != null) {
                m_OnMessageStatusDelegate(clientInfoRef, status, absentStatus, messageInfo);
            }
        }
        public void OnAcknowledge(int clientInfoRef, enumAcknowledgeStatus status, string acknowledgeInfo) {
            if (m_OnAcknowledgeDelegate != null) {
                m_OnAcknowledgeDelegate(clientInfoRef, status, acknowledgeInfo);
            }
        }
        public void OnConnectionStatus(enumConnectionStatus connectionStatus) {
            if (m_OnConnectionStatusDelegate != null) {
                m_OnConnectionStatusDelegate(connectionStatus);
            }
        }
        /// <summary>
        /// These assignments match the defaults a new object already has. A fresh sink forwards
        /// nothing until delegate fields are assigned.
        /// </summary>
        internal _IatMessaging2Events_SinkHelper() {
            m_dwCookie = 0;
            m_OnMessageStatusDelegate = null;
            m_OnAcknowledgeDelegate = null;
            m_OnConnectionStatusDelegate = null;
        }
    }
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IatPagingSubscriptionEvents_SinkHelper : _IatPagingSubscriptionEvents {
        public _IatPagingSubscriptionEvents_OnConnectionStatusEventHandler m_OnConnectionStatusDelegate;
        public _IatPagingSubscriptionEvents_OnPagingEventHandler m_OnPagingDelegate;
        public int m_dwCookie;
        /// <summary>
        /// This sink's connection status uses atConnectionStatus2, not the enumConnectionStatus
        /// used by the messaging and mobile data sinks, so the handler types cannot be swapped
        /// between them.
        /// </summary>
        public void OnConnectionStatus(atConnectionStatus2 connectionStatus) {
            if (m_OnConnectionStatusDelegate != null) {
                m_OnConnectionStatusDelegate(connectionStatus);
            }
        }
        /// <summary>
        /// pagingInfo is passed by reference all the way to the handler.
        /// </summary>
        public void OnPaging(string messageText, string originatorPhoneNumber, int timestamp, ref PagingInfoStruct pagingInfo) {
            if (m_OnPagingDelegate != null) {
                // Any change the handler makes to the structure is visible to the caller of
                // OnPaging after this returns. A plain value parameter would drop those changes.
                m_OnPagingDelegate(messageText, originatorPhoneNumber, timestamp, ref pagingInfo);
            }
        }
        internal _IatPagingSubscriptionEvents_SinkHelper() {
            m_dwCookie = 0;
            m_OnConnectionStatusDelegate = null;
            m_OnPagingDelegate = null;
        }
    }
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IatMobileData2Events_SinkHelper : _IatMobileData2Events {
        public _IatMobileData2Events_OnMobileDataEventHandler m_OnMobileDataDelegate;
        public _IatMobileData2Events_OnConnectionStatusEventHandler m_OnConnectionStatusDelegate;
        public int m_dwCookie;
        /// <summary>
        /// Both strings go to the handler exactly as received, with no null or empty check.
        /// </summary>
        public void OnMobileData(string source, string data) {
            if (m_OnMobileDataDelegate != null) {
                m_OnMobileDataDelegate(source, data);
            }
        }
        public void OnConnectionStatus(enumConnectionStatus connectionStatus) {
            if (m_OnConnectionStatusDelegate != null) {
                m_OnConnectionStatusDelegate(connectionStatus);
            }
        }
        internal _IatMobileData2Events_SinkHelper() {
            m_dwCookie = 0;
            m_OnMobileDataDelegate = null;
            m_OnConnectionStatusDelegate = null;
        }
    }
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IatAvailabilityEvents_SinkHelper : _IatAvailabilityEvents {
        public _IatAvailabilityEvents_OnConnectionStatusEventHandler m_OnConnectionStatusDelegate;
        public _IatAvailabilityEvents_OnAvailabilityEventHandler m_OnAvailabilityDelegate;
        public int m_dwCookie;
        public void OnConnectionStatus(atConnectionStatus2 connectionStatus) {
            if (m_OnConnectionStatusDelegate != null) {
                // Calling Invoke and then returning works the same as the direct delegate calls in
                // the other sinks. The method would end here anyway.
                m_OnConnectionStatusDelegate.Invoke(connectionStatus);
                return;
            }
        }
        public void OnAvailability(string channelId, atAvailabilityStatus availabilityStatus, string timestamp, string additionalInfo) {
            if (m_OnAvailabilityDelegate != null) {
                m_OnAvailabilityDelegate(channelId, availabilityStatus, timestamp, additionalInfo);
            }
        }
        internal _IatAvailabilityEvents_SinkHelper() {
            m_dwCookie = 0;
            m_OnConnectionStatusDelegate = null;
            m_OnAvailabilityDelegate = null;
        }
    }
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IatSystemStatusEvents_SinkHelper : _IatSystemStatusEvents {
        /// <summary>
        /// This sink has a single callback and no connection status delegate, unlike the other four
        /// sinks.
        /// </summary>
        public _IatSystemStatusEvents_OnSystemStatusEventHandler m_OnSystemStatusDelegate;
        public int m_dwCookie;
        /// <summary>
        /// The timestamp arrives as a string and is passed through without parsing, as in
        /// OnAvailability.
        /// </summary>
        public void OnSystemStatus(atSystemStatusType systemType, string messageText, atSystemStatusLevel messageLevel, string timestamp) {
            if (m_OnSystemStatusDelegate != null) {
                m_OnSystemStatusDelegate(systemType, messageText, messageLevel, timestamp);
            }
        }
        internal _IatSystemStatusEvents_SinkHelper() {
            m_dwCookie = 0;
            m_OnSystemStatusDelegate = null;
        }
    }
}
