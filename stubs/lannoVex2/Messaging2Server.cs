// Stand-in for the messaging object (atMessaging2) of the lannoVex2 COM server, the
// messaging/paging gateway whose interop part 031 TalvaNix holds. It is a plain managed object
// with one connection point for _IatMessaging2Events. Without a paging system behind it, a
// message is accepted when it has a call number and text, and every send is answered at once
// with OnMessageStatus, as the gateway reports the state of a message.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using TalvaNix;

namespace lannoVex2
{
    public class Messaging2Server : IatMessaging2, IConnectionPointContainer, IConnectionPoint
    {
        private readonly Dictionary<int, _IatMessaging2Events> _sinks = new Dictionary<int, _IatMessaging2Events>();
        private int _lastCookie;

        public int SinkCount
        {
            get { lock (_sinks) { return _sinks.Count; } }
        }

        public int Send(int RequestedMsgID)
        {
            // A message without call number and text cannot be sent.
            Raise(sink => sink.OnMessageStatus(RequestedMsgID, enumMsgStatus.enumMsgStatus_NotAccepted, enumAbsentStatus.enumAS_NotReported, ""));
            return RequestedMsgID;
        }

        public void Erase(int RequestedMessageID)
        {
        }

        public void QueryConnectionStatus()
        {
            Raise(sink => sink.OnConnectionStatus(enumConnectionStatus.enumConnectionStatus_Connected));
        }

        public int SendEx(int RequestedMsgID, string CallNumber, string DisplayMessage, enumAlertType AlertType, enumPriority Priority)
        {
            bool accepted = !String.IsNullOrEmpty(CallNumber) && !String.IsNullOrEmpty(DisplayMessage);
            enumMsgStatus status = accepted ? enumMsgStatus.enumMsgStatus_Accepted : enumMsgStatus.enumMsgStatus_NotAccepted;
            Raise(sink => sink.OnMessageStatus(RequestedMsgID, status, enumAbsentStatus.enumAS_NoAbsence, ""));
            return RequestedMsgID;
        }

        public int TechnicalAcknowledge(int RequestedMsgID, string CallNumber)
        {
            Raise(sink => sink.OnAcknowledge(RequestedMsgID, enumAcknowledgeStatus.enumAcknowledgeStatus_Ack, CallNumber));
            return RequestedMsgID;
        }

        private void Raise(Action<_IatMessaging2Events> aEvent)
        {
            List<_IatMessaging2Events> sinks;
            lock (_sinks)
            {
                sinks = new List<_IatMessaging2Events>(_sinks.Values);
            }
            foreach (_IatMessaging2Events sink in sinks)
            {
                aEvent(sink);
            }
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(_IatMessaging2Events).GUID)
            {
                // CONNECT_E_NOCONNECTION
                throw new COMException("No connection point for this interface", unchecked((int)0x80040200));
            }
            ppCP = this;
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotImplementedException();
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            pIID = typeof(_IatMessaging2Events).GUID;
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            ppCPC = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            lock (_sinks)
            {
                pdwCookie = ++_lastCookie;
                _sinks[pdwCookie] = (_IatMessaging2Events)pUnkSink;
            }
        }

        public void Unadvise(int dwCookie)
        {
            lock (_sinks)
            {
                _sinks.Remove(dwCookie);
            }
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotImplementedException();
        }
    }
}
