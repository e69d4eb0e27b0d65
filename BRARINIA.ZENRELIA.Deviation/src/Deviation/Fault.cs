using System;
using System.ComponentModel;

using BRARINIA.ZENRELIA.Types;

using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Protocol;

namespace BRARINIA.ZENRELIA.Deviation
{
    /// <summary>
    /// Marked Serializable, so any field added here must itself be serializable.
    /// </summary>
    [Serializable]
    public class Fault : IFault, IDeviation, INotifyPropertyChanged
    {
        private int _Origin;
        protected DateTime mTimeStamp;
        protected FaultState myState;

        public string EBLSystemName { get; set; }

        public int Origin
        {
            get { return _Origin; }
        }

        // Constructor of fault
        public Fault(int origin, FaultState theState, int year, int Month, int Day, int Hour, int Minute, int Second)
        {
            _Origin = origin;
            // Invalid date parts throw, for example Month 13 or Day 31 in April. The fault then
            // takes the local time of construction instead, so a bad date never stops the fault
            // from being built.
            try
            {
                mTimeStamp = new DateTime(year, Month, Day, Hour, Minute, Second, 0);
            }
            catch
            {
                mTimeStamp = DateTime.Now;
            }
            myState = theState;
        }

        // Constructor of fault
        public Fault(int origin, FaultState theState, DateTime timestamp)
        {
            _Origin = origin;
            mTimeStamp = timestamp;
            myState = theState;
        }

        // Timestamp of fault
        public DateTime TimeStamp
        {
            get { return mTimeStamp; }
            // Unlike State, changing the timestamp raises no PropertyChanged, so bound views are
            // not refreshed.
            set { mTimeStamp = value; }
        }

        // State of fault
        public FaultState State
        {
            get { return myState; }
            set
            {
                // The field is set before notifying, so subscribers read the new value.
                // StateDescription is notified as well because it is derived from State.
                myState = value;
                NotifyPropertyChanged("State");
                NotifyPropertyChanged("StateDescription");
            }
        }

        // Textual description of the fault state
        public string StateDescription
        {
            get
            {
                switch (myState)
                {
                    case FaultState.Set: return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DeActivateEventString;
                    case FaultState.Acknowledged: return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.EventAcknowledgedString;
                    // NoFault and any unlisted state give an empty description.
                    default: return string.Empty;
                }
            }
        }

        // Create a Message that can be sent to acknowledge a fault
        // Note that not all faults can be acknowledged; in that case, a null-Object is returned
        public IMessage CreateAcknowledgeMessage(IMsgDevBridge Bridge)
        {
            // Bridge is dereferenced directly, so it must not be null.
            return Bridge.CreateAcknowledgeMessage((IDeviation)this);
        }

        // Convert a fault state into a byte value
        public static byte FaultStateToByte(FaultState FS)
        {
            // Unlisted states encode as 0x00, the same as NoFault, so they come back as NoFault
            // after a round trip.
            switch (FS)
            {
                case FaultState.NoFault: return 0x00;
                case FaultState.Set: return 0x01;
                case FaultState.Acknowledged: return 0x02;
                default: return 0x00;
            }
        }

        // Convert a byte value into the corresponding fault state
        public static FaultState ByteToFaultState(byte B)
        {
            // Any byte other than 0x01 or 0x02 decodes as NoFault, for example 0x03 becomes
            // NoFault.
            switch (B)
            {
                case 0x00: return FaultState.NoFault;
                case 0x01: return FaultState.Set;
                case 0x02: return FaultState.Acknowledged;
                default: return FaultState.NoFault;
            }
        }

        // Send an acknowledge message to acknowledge this fault
        public void Acknowledge(IProtocol protocol, IMsgDevBridge Bridge)
        {
            IMessage M = CreateAcknowledgeMessage(Bridge);
            // A null message means this fault cannot be acknowledged, and nothing is posted.
            if ((object)M != null)
                protocol.PostMessage(M);
        }

        // Device description
        public string Description
        {
            // Both Description and FaultText use ToString, so a subclass that overrides ToString
            // changes both.
            get { return ToString(); }
        }

        // Device fault for a device (textual representation of the device fault)
        public virtual string FaultText
        {
            get { return ToString(); }
        }

        /// Implement the INotifyPropertyChanged interface event
        public event PropertyChangedEventHandler PropertyChanged;

        /// Notify all subscribers of changes in a property of this class
        protected void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }

        /// Assign values from another object with the same type.
        public void Assign(IDeviation newdeviation)
        {
            // Throws InvalidCastException unless the argument is a Fault. Only State is copied,
            // through the property so listeners are notified. Origin and timestamp are kept.
            Fault other = (Fault)newdeviation;
            State = other.State;
        }

        /// Zone addresses of device. Default implementation returns an empty array.
        public virtual ZoneAddress[] ZoneAddresses
        {
            get { return new ZoneAddress[0]; }
        }

        /// Zone and address of the first of the ZoneAddresses, 0 when the fault has none.
        public int Zone => ZoneAddresses.Length > 0 ? (int)ZoneAddresses[0].Zone : 0;

        public int Address => ZoneAddresses.Length > 0 ? (int)ZoneAddresses[0].Address : 0;

        /// Description control unit
        public virtual string DescriptionControlUnit
        {
            get { return string.Empty; }
        }

        /// Description loop
        public virtual string DescriptionLoop
        {
            get { return string.Empty; }
        }

        /// Description technical number
        public virtual string DescriptionTechnicalNumber
        {
            get { return string.Empty; }
        }
    }
}
