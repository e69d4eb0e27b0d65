using System.Runtime.InteropServices;

namespace TalvaNix
{
    // Sink helpers of the licensing, interactive messaging and alarm sources, made like the other
    // sinks: each event goes to the delegate in its field and is dropped when the field is null.

    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IatLicensingEvents_SinkHelper : _IatLicensingEvents
    {
        public _IatLicensingEvents_OnConnectionStatusEventHandler m_OnConnectionStatusDelegate;
        public int m_dwCookie;

        public void OnConnectionStatus(atConnectionStatus2 Status)
        {
            if (m_OnConnectionStatusDelegate != null)
            {
                m_OnConnectionStatusDelegate(Status);
            }
        }

        internal _IatLicensingEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnConnectionStatusDelegate = null;
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IatInteractiveMessagingEvents_SinkHelper : _IatInteractiveMessagingEvents
    {
        public _IatInteractiveMessagingEvents_OnConnectionStatusEventHandler m_OnConnectionStatusDelegate;
        public _IatInteractiveMessagingEvents_OnResponseEventHandler m_OnResponseDelegate;
        public _IatInteractiveMessagingEvents_OnTransmissionStatusEventHandler m_OnTransmissionStatusDelegate;
        public int m_dwCookie;

        public void OnConnectionStatus(atIMConnectionStatusConstants a_Status)
        {
            if (m_OnConnectionStatusDelegate != null)
            {
                m_OnConnectionStatusDelegate(a_Status);
            }
        }
        public void OnResponse(int MessageID, string ResponseData, string PromptData, string CallNumber)
        {
            if (m_OnResponseDelegate != null)
            {
                m_OnResponseDelegate(MessageID, ResponseData, PromptData, CallNumber);
            }
        }
        public void OnTransmissionStatus(int TransmissionID, atIMTransmissionStatusConstants Status, string CallNumber)
        {
            if (m_OnTransmissionStatusDelegate != null)
            {
                m_OnTransmissionStatusDelegate(TransmissionID, Status, CallNumber);
            }
        }

        internal _IatInteractiveMessagingEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnConnectionStatusDelegate = null;
            m_OnResponseDelegate = null;
            m_OnTransmissionStatusDelegate = null;
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IatAlarm3Events_SinkHelper : _IatAlarm3Events
    {
        public _IatAlarm3Events_OnConnectionStatusEventHandler m_OnConnectionStatusDelegate;
        public _IatAlarm3Events_OnAlarmEventHandler m_OnAlarmDelegate;
        public int m_dwCookie;

        public void OnConnectionStatus(atConnectionStatus2 Status)
        {
            if (m_OnConnectionStatusDelegate != null)
            {
                m_OnConnectionStatusDelegate(Status);
            }
        }
        public void OnAlarm(string CallNumber, atAlarmType AlarmType, atLocationType LocationType, string Location)
        {
            if (m_OnAlarmDelegate != null)
            {
                m_OnAlarmDelegate(CallNumber, AlarmType, LocationType, Location);
            }
        }

        internal _IatAlarm3Events_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnConnectionStatusDelegate = null;
            m_OnAlarmDelegate = null;
        }
    }

}
