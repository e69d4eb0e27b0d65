/*
 * Serves as the base for fault messages, adding a fault state to Message: Active, Serviced or
 * Acknowledged, held as one byte. Subclasses call one of its constructors and append their own
 * fields in Put after base.Put. They also supply FaultEventDescription, which EventDescription
 * combines with a text for the state. BuildEvent gives subclasses a uniform "FAULT <name> <STATE>"
 * event string for their BuildString.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;
using Texts = BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class FaultMessage : Message, IFaultMessage
    {

        public const byte Active = 0;
        public const byte Serviced = 1;
        public const byte Acknowledged = 2;

        /// <summary>
        /// state drives the descriptions and the Is...Message checks, while _EBLState is the byte
        /// read from the data and written by Put.
        /// </summary>
        protected byte state, _EBLState;

        #region IFaultMessageInterface
        public FaultState State
        {
            get { return ByteToFaultState(state); }
            set { state = FaultStateToByte(value); }
        }
        #endregion

        public FaultMessage(UInt16 theMessageId, byte theState)
            : base(theMessageId)
        {
            state = theState;
            // Adds the state byte to the ExtendedId set by the base constructor, so otherwise
            // equal messages in different states get ids that differ by 0, 1 or 2.
            ExtendedId += theState;
        }

        public FaultMessage(byte origin, UInt16 theMessageId, DateTime dt, bool isSyncMessage, byte theState)
            : base(origin, theMessageId, dt, isSyncMessage)
        {
            state = theState;
            ExtendedId += theState;
        }

        public FaultMessage(ByteArrayReader theData, FaultState theState)
            : base(theData)
        {
            _EBLState = theData.NextByte();
            // Activate keeps the state byte from the data; any other requested state replaces it
            // with the enum value cast directly to byte. In both cases _EBLState keeps the
            // received byte for Put.
            if (theState == FaultState.Activate)
                state = _EBLState;
            else
                state = (byte)theState;
        }

        /// <summary>
        /// Any byte other than 1 or 2 reads as Activate, so a byte of 7 reports Activate even
        /// though IsActivateMessage returns false for it.
        /// </summary>
        protected FaultState ByteToFaultState(byte B)
        {
            switch (B)
            {
                case Active:
                    return FaultState.Activate;
                case Serviced:
                    return FaultState.Service;
                case Acknowledged:
                    return FaultState.Acknowledge;
                default:
                    return FaultState.Activate;
            }
        }

        protected byte FaultStateToByte(FaultState B)
        {
            switch (B)
            {
                case FaultState.Activate:
                    return Active;
                case FaultState.Service:
                    return Serviced;
                case FaultState.Acknowledge:
                    return Acknowledged;
                default:
                    return Active;
            }
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            // Writes _EBLState, not state. The other constructors never assign _EBLState, so
            // unless a subclass sets it, it is written as 0.
            B.NextByte = _EBLState;
        }

        protected string FaultStateDescription
        {
            get
            {
                // Compares the raw byte, so Active and any unknown byte both give an empty suffix.
                if (state == Acknowledged)
                    return Texts.Latest.Texts.EventAcknowledgedString;
                if (state == Active)
                    return string.Empty;
                if (state == Serviced)
                    return Texts.Latest.Texts.DeActivateEventString;
                return string.Empty;
            }
        }

        public virtual string FaultEventDescription
        {
            get { return string.Empty; }
        }

        public override string EventDescription
        {
            get { return string.Format(ResManager.Win128String_01, FaultEventDescription, FaultStateDescription); }
        }

        public bool IsActivateMessage()
        {
            return state == Active;
        }

        public bool IsAcknowledgeMessage()
        {
            return state == Acknowledged;
        }

        public bool IsServiceMessage()
        {
            return state == Serviced;
        }

        protected void BuildEvent(ref string S, string Event)
        {
            // Goes through State, so an unknown state byte is tagged ACTIVE, and the last branch
            // is reached only for Acknowledge. Example: Event "RESTART" with state byte 1 gives
            // "FAULT RESTART SERVICED".
            if (State == FaultState.Activate)
                BuildStringHelper.SetEvent(ref S, string.Format("FAULT {0} ACTIVE", Event));
            else if (State == FaultState.Service)
                BuildStringHelper.SetEvent(ref S, string.Format("FAULT {0} SERVICED", Event));
            else
                BuildStringHelper.SetEvent(ref S, string.Format("FAULT {0} ACKNOWLEDGED", Event));
        }

        public override EventLogRecord GetEventLogRecord()
        {
            EventLogRecord Record = base.GetEventLogRecord();

            // Marks the record as a Fault after the base has filled in the rest.
            Record.Category = eEventLogCategory.Fault;

            return Record;
        }

        public override FaultState GetFaultStateParameter()
        {
            return State;
        }
    }
}
