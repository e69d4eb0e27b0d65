/*
 * Fault messages keep a state byte (0 = active, 1 = serviced, 2 = acknowledged) in `state`,
 * convert it to and from the FaultState enum, and fold it into the message id and the event texts.
 * Built messages add the state to the base id they are given. Parsed messages read a state byte
 * into _EBLState and take it as their state only when the caller passes Active. Put writes
 * _EBLState, not `state`. Subclasses supply FaultEventDescription and call BuildEvent to label
 * their string.
 */
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.IMsgDev;
using Constants = BRARINIA.ZENRELIA.Constants;
using System;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1 
{
    /// <summary>
    /// Base class for faults messages.
    /// </summary>
    public class FaultMessage : Message, IFaultMessage 
    {
        public const byte Active = 0;
        public const byte Serviced = 1;
        public const byte Acknowledged = 2;

        /// <summary>
        /// backing variable for property State
        /// </summary>
        protected byte state;

        /// <summary>
        /// backing variable for EBL State
        /// </summary>
        protected byte _EBLState;

        /// <summary>
        /// Property State, 0=Active, 1=Serviced, 2=Acknowledged, see fields Active, Serviced, Acknowledged.
        /// </summary>
        public BRARINIA.ZENRELIA.IMsgDev.FaultState State 
        {
            get { return this.ByteToFaultState(this.state); } 
            set {this.state = this.FaultStateToByte(value);}
        }

        /// <summary>
        /// Base Message Constructor for faults.
        /// </summary>
        /// <param name="theMessageId">Option value</param>
        /// <param name="theState">Option value</param>
		public FaultMessage(ushort theMessageId, byte theState) : base(theMessageId)
		{
			this.state = theState;
			// Offsets the id by the state, so one base id spans three ids: base 5000 with Serviced
			// (1) becomes 5001.
			this._MessageId += theState;
		}

        /// <summary>
        /// Base Message Constructor for faults.
        /// </summary>
        /// <param name="theMessageId">Option value</param>
        /// <param name="theState">Option value</param>
		public FaultMessage(byte origin, ushort theMessageId, DateTime dt, bool isSyncMessage, byte theState) : base(origin, theMessageId, dt, isSyncMessage)
		{
			this.state = theState;
			this._MessageId += theState;
		}
		
		public FaultMessage(BRARINIA.ZENRELIA.Common.Tools.ByteArrayReader theData, BRARINIA.ZENRELIA.IMsgDev.FaultState theState) : base(theData)
		{
	        // Read after the base fields, so it must stay in this position in the byte order.
	        this._EBLState = theData.NextByte();
			// Active means "use the state from the data"; any other argument overrides the byte
			// just read, so passing Acknowledged gives an acknowledged message whatever was
			// received.
			if (theState == BRARINIA.ZENRELIA.IMsgDev.FaultState.Active)
			{
				this.state = this._EBLState;
			}
			else
			{
				this.state = (byte) theState;
			}
		}

		protected BRARINIA.ZENRELIA.IMsgDev.FaultState ByteToFaultState(byte B)
		{
			// Bytes outside 0..2 fall through to Active, so State never reports an unknown value.
			switch (B) 
			{
				case 0 : 
					return BRARINIA.ZENRELIA.IMsgDev.FaultState.Active;
				case 1 : 
					return BRARINIA.ZENRELIA.IMsgDev.FaultState.Serviced;
				case 2 : 
					return BRARINIA.ZENRELIA.IMsgDev.FaultState.Acknowledged;
			}
			return BRARINIA.ZENRELIA.IMsgDev.FaultState.Active;
		}
		
		protected byte FaultStateToByte(BRARINIA.ZENRELIA.IMsgDev.FaultState B)
		{
			// Enum values not listed here map to 0, the same as Active.
			switch (B) 
			{
				case BRARINIA.ZENRELIA.IMsgDev.FaultState.Active : 
					return 0;
				case BRARINIA.ZENRELIA.IMsgDev.FaultState.Serviced : 
					return 1;
				case BRARINIA.ZENRELIA.IMsgDev.FaultState.Acknowledged : 
					return 2;
			}
			return 0;
		}

        protected override void Put(BRARINIA.ZENRELIA.Common.Tools.ExpandableByteArrayWriter B)
        {
            base.Put(B);
			// Writes the parsed byte, not `state`; messages made with the build constructors never
			// set _EBLState, so they write its default of 0.
			B.NextByte = this._EBLState;
        }

		protected string FaultStateDescription
		{
			get
			{
				// Active and any unknown byte both give an empty suffix, so only serviced and
				// acknowledged faults get extra text.
				if (state == BRARINIA.ZENRELIA.G3.Messages.V1_1.FaultMessage.Acknowledged)
				{
					return BRARINIA.ZENRELIA.ControlUnitTexts.EBL128.Texts.AcknowledgedString;
				}
				else if (state == BRARINIA.ZENRELIA.G3.Messages.V1_1.FaultMessage.Active)
				{
					return string.Empty;
				}
				else if (state == BRARINIA.ZENRELIA.G3.Messages.V1_1.FaultMessage.Serviced)
				{
					return BRARINIA.ZENRELIA.ControlUnitTexts.EBL128.Texts.ServicedString;
				}
				return string.Empty;
			}
		}
		public virtual string FaultEventDescription
		{
			get
			{
				return string.Empty;
			}
		}
		public override string EventDescription 
        {
            get
            { 
				// Joins the subclass's fault text with the state suffix through one resource
				// pattern.
				return string.Format(ResManager.Win128String_01,this.FaultEventDescription,this.FaultStateDescription);
			}
        }
		
		public bool IsActivateMessage()
		{
			return this.state == BRARINIA.ZENRELIA.G3.Messages.V1_1.FaultMessage.Active;
		}
		
		public bool IsAcknowledgeMessage()
		{
			return this.state == BRARINIA.ZENRELIA.G3.Messages.V1_1.FaultMessage.Acknowledged;
		}
			
		public bool IsServiceMessage()
		{
			return this.state == BRARINIA.ZENRELIA.G3.Messages.V1_1.FaultMessage.Serviced;
		}

		protected void BuildEvent(ref string S, string Event)
		{
			// Reads State rather than `state`, so an out-of-range byte is labelled ACTIVE; an
			// Event of "DOOR" in state 1 gives "FAULT DOOR SERVICED".
			if (this.State == BRARINIA.ZENRELIA.IMsgDev.FaultState.Active)
			{
				BuildStringHelper.SetEvent(ref S, string.Format("FAULT {0} ACTIVE", Event));
			}
			else if (this.State == BRARINIA.ZENRELIA.IMsgDev.FaultState.Serviced)
			{
				BuildStringHelper.SetEvent(ref S, string.Format("FAULT {0} SERVICED", Event));
			}
			else
			{
				BuildStringHelper.SetEvent(ref S, string.Format("FAULT {0} ACKNOWLEDGED", Event));
			}
		}

		public override FaultState GetFaultStateParameter()
		{
            return this.State;
		}
    }
}
