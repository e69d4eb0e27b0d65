/*
 * Defines messages that carry a technical loop number: a base class that serializes the loop
 * number after the base message fields, four request and status classes that differ only in
 * message class and event label, and a loop fault message. The loop number reads and writes itself
 * through FromByteArrayReader and ToByteArrayWriter, so the byte layout of that part is set by
 * TechnicalLoopNumber. Each subclass passes its message class to the base constructors and adds
 * its label in BuildString after the base has filled in the loop number. The fault message instead
 * derives from EBL512FaultMessage and adds a fault type, zone and address to the loop number.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.IMsgDev;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    /// <summary>
    /// Shared base for the loop enable and disable requests and their status messages; its payload
    /// is only the loop number.
    /// </summary>
    public class TechnicalLoopNumberMessage : Message
    {
        private TechnicalLoopNumber _TechLoopNumber;

        public TechnicalLoopNumber TechLoopNumber
        {
            get { return _TechLoopNumber; }
            // The setter lets the loop number be replaced after construction, so Put and
            // BuildString use whatever value is current when they run.
            set { _TechLoopNumber = value; }
        }

        /// <summary>
        /// Starts with a newly constructed loop number so that Put and BuildString have a value to
        /// work with.
        /// </summary>
        public TechnicalLoopNumberMessage(ushort theMessageId)
            : base(theMessageId)
        {
            _TechLoopNumber = new TechnicalLoopNumber();
        }

        public TechnicalLoopNumberMessage(ushort theMessageId, TechnicalLoopNumber technicalLoopNumber)
            : base(theMessageId)
        {
            _TechLoopNumber = technicalLoopNumber;
        }

        public TechnicalLoopNumberMessage(byte origin, ushort theMessageId, System.DateTime dt, bool isSyncMessage, TechnicalLoopNumber technicalLoopNumber)
            : base(origin, theMessageId, dt, isSyncMessage)
        {
            _TechLoopNumber = technicalLoopNumber;
        }

        /// <summary>
        /// The base reads its fields first, then a new loop number fills itself from the same
        /// reader, mirroring Put.
        /// </summary>
        public TechnicalLoopNumberMessage(ByteArrayReader theData) :
            base(theData)
        {
            _TechLoopNumber = new TechnicalLoopNumber();
            _TechLoopNumber.FromByteArrayReader(theData);
        }
        /// <summary>
        /// Writes the base fields, then lets the loop number append its own bytes.
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            _TechLoopNumber.ToByteArrayWriter(B);
        }
        /// <summary>
        /// Adds the loop number to the base text; subclasses then set their event label on the
        /// result.
        /// </summary>
        protected override string BuildString()
        {
            string theResult = base.BuildString();
            BuildStringHelper.SetTechnicalLoopNumber(ref theResult, TechLoopNumber);
            return theResult;
        }
    }

    /// <summary>
    /// Request to disable a loop; every constructor forwards to the base with the
    /// DisableEBL512LoopRequest message class.
    /// </summary>
    public class DisableEBL512LoopRequest : TechnicalLoopNumberMessage
    {
        public DisableEBL512LoopRequest()
            : base((ushort)MessageClasses.DisableEBL512LoopRequest)
        {
        }

        public DisableEBL512LoopRequest(TechnicalLoopNumber technicalLoopNumber)
            : base((ushort)MessageClasses.DisableEBL512LoopRequest, technicalLoopNumber)
        {
        }

        public DisableEBL512LoopRequest(byte origin, System.DateTime dt, bool isSyncMessage, TechnicalLoopNumber technicalLoopNumber)
            : base(origin, (UInt16)MessageClasses.DisableEBL512LoopRequest, dt, isSyncMessage, technicalLoopNumber)
        {
        }

        public DisableEBL512LoopRequest(ByteArrayReader theData)
            : base(theData)
        {
        }
        /// <summary>
        /// Sets the label 512LOOP DISABLE; the three classes below follow the same pattern with
        /// their own labels.
        /// </summary>
        protected override string BuildString()
        {
            string theResult = base.BuildString();
            BuildStringHelper.SetEvent(ref theResult, "512LOOP DISABLE");
            return theResult;
        }
    }

    public class EnableEBL512LoopRequest : TechnicalLoopNumberMessage
    {
        public EnableEBL512LoopRequest()
            : base((ushort)MessageClasses.EnableEBL512LoopRequest)
        {
        }

        public EnableEBL512LoopRequest(TechnicalLoopNumber technicalLoopNumber)
            : base((ushort)MessageClasses.EnableEBL512LoopRequest, technicalLoopNumber)
        {
        }

        public EnableEBL512LoopRequest(byte origin, System.DateTime dt, bool isSyncMessage, TechnicalLoopNumber technicalLoopNumber)
            : base(origin, (UInt16)MessageClasses.EnableEBL512LoopRequest, dt, isSyncMessage, technicalLoopNumber)
        {
        }

        public EnableEBL512LoopRequest(ByteArrayReader theData)
            : base(theData)
        {
        }
        protected override string BuildString()
        {
            string theResult = base.BuildString();
            BuildStringHelper.SetEvent(ref theResult, "512LOOP ENABLE");
            return theResult;
        }
    }

    /// <summary>
    /// Status message reporting a loop as disabled, as distinct from the request to disable it.
    /// </summary>
    public class EBL512LoopDisabledMessage : TechnicalLoopNumberMessage
    {
        public EBL512LoopDisabledMessage()
            : base((ushort)MessageClasses.EBL512LoopDisabled)
        {
        }

        public EBL512LoopDisabledMessage(TechnicalLoopNumber technicalLoopNumber)
            : base((ushort)MessageClasses.EBL512LoopDisabled, technicalLoopNumber)
        {
        }

        public EBL512LoopDisabledMessage(byte origin, System.DateTime dt, bool isSyncMessage, TechnicalLoopNumber technicalLoopNumber)
            : base(origin, (UInt16)MessageClasses.EBL512LoopDisabled, dt, isSyncMessage, technicalLoopNumber)
        {
        }

        public EBL512LoopDisabledMessage(ByteArrayReader theData)
            : base(theData)
        {
        }
        protected override string BuildString()
        {
            string theResult = base.BuildString();
            BuildStringHelper.SetEvent(ref theResult, "512LOOP DISABLED");
            return theResult;
        }
    }

    /// <summary>
    /// Status message reporting a loop as enabled, paired with EnableEBL512LoopRequest.
    /// </summary>
    public class EBL512LoopEnabledMessage : TechnicalLoopNumberMessage
    {
        public EBL512LoopEnabledMessage()
            : base((ushort)MessageClasses.EBL512LoopEnabled)
        {
        }

        public EBL512LoopEnabledMessage(TechnicalLoopNumber technicalLoopNumber)
            : base((ushort)MessageClasses.EBL512LoopEnabled, technicalLoopNumber)
        {
        }

        public EBL512LoopEnabledMessage(byte origin, System.DateTime dt, bool isSyncMessage, TechnicalLoopNumber technicalLoopNumber)
            : base(origin, (UInt16)MessageClasses.EBL512LoopEnabled, dt, isSyncMessage, technicalLoopNumber)
        {
        }

        public EBL512LoopEnabledMessage(ByteArrayReader theData)
            : base(theData)
        {
        }
        protected override string BuildString()
        {
            string theResult = base.BuildString();
            BuildStringHelper.SetEvent(ref theResult, "512LOOP ENABLED");
            return theResult;
        }
    }

    /// <summary>
    /// Loop fault whose payload, after the base fields, is the loop number, a fault type byte, a
    /// two-byte zone and an address byte.
    /// </summary>
    public class TechnicalLoopNumberFaultMessage : EBL512FaultMessage
    {
        private TechnicalLoopNumber _TechLoopNo;
        private eControlPanelEBL512LoopFaultType _FaultType;
        private ushort _Zone;
        private byte _Address;
        public TechnicalLoopNumber TechLoopNo
        {
            get { return _TechLoopNo; }
        }

        public eControlPanelEBL512LoopFaultType FaultType
        {
            get { return _FaultType; }
        }
        public ushort Zone
        {
            get { return _Zone; }
        }
        public byte Address
        {
            get { return _Address; }
        }

        /// <summary>
        /// Sets only the TechnicalLoopNumberFault message class and a cleared state.
        /// </summary>
        public TechnicalLoopNumberFaultMessage()
            : base((ushort)MessageClasses.TechnicalLoopNumberFault, (byte)FaultState.Clear)
        {
        }


        public TechnicalLoopNumberFaultMessage(ByteArrayReader theData, FaultState theState) :
            base(theData, theState)
        {
            // The following reads must stay in the same order as Put.
            _TechLoopNo = new TechnicalLoopNumber();
            _TechLoopNo.FromByteArrayReader(theData);
            _FaultType = (eControlPanelEBL512LoopFaultType)theData.NextByte();
            // Zone is the only two-byte field, read as a word between the fault type and the
            // address.
            _Zone = theData.NextWord();
            _Address = theData.NextByte();
        }

        public TechnicalLoopNumberFaultMessage(TechnicalLoopNumber techloopno, eControlPanelEBL512LoopFaultType faulttype, ushort zone, byte address, byte theState) :
            base((ushort)MessageClasses.TechnicalLoopNumberFault, theState)
        {
            _TechLoopNo = techloopno;
            _FaultType = faulttype;
            _Zone = zone;
            _Address = address;
        }

        public TechnicalLoopNumberFaultMessage(byte origin, System.DateTime dt, bool isSyncMessage, TechnicalLoopNumber techloopno, eControlPanelEBL512LoopFaultType faulttype, ushort zone, byte address, byte theState) :
            base(origin, (UInt16)MessageClasses.TechnicalLoopNumberFault, dt, isSyncMessage, theState)
        {
            _TechLoopNo = techloopno;
            _FaultType = faulttype;
            _Zone = zone;
            _Address = address;
        }
        /// <summary>
        /// Follows the same sequence as the reader constructor: loop number, fault type, zone as a
        /// word, address.
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            _TechLoopNo.ToByteArrayWriter(B);
            B.NextByte = (byte)_FaultType;
            B.NextWord = _Zone;
            B.NextByte = _Address;
        }

        /// <summary>
        /// Returns a fixed text; none of the fields appear in it.
        /// </summary>
        public override string FaultEventDescription
        {
            get
            {
                return string.Format("TechnicalLoopNumberFaultMessage: Text not implemented");
            }
        }
        /// <summary>
        /// Overwrites fixed positions of the base text, starting at 26 and four apart: loop control
        /// unit, loop type, board, loop, zone, address and fault type. Each value is padded to at
        /// least three digits, so address 5 becomes 005 at position 46, while a zone of 1234 prints
        /// all four digits.
        /// </summary>
        protected override string BuildString()
        {
            string theResult = base.BuildString();
            BuildStringHelper.Overwrite(ref theResult, 26, "{0:000}", this._TechLoopNo.ControlUnit);
            BuildStringHelper.Overwrite(ref theResult, 30, "{0:000}", (int)this._TechLoopNo.Type);
            BuildStringHelper.Overwrite(ref theResult, 34, "{0:000}", this._TechLoopNo.Board);
            BuildStringHelper.Overwrite(ref theResult, 38, "{0:000}", this._TechLoopNo.Loop);
            BuildStringHelper.Overwrite(ref theResult, 42, "{0:000}", this._Zone);
            BuildStringHelper.Overwrite(ref theResult, 46, "{0:000}", this._Address);
            BuildStringHelper.Overwrite(ref theResult, 50, "{0:000}", (int)this._FaultType);
            BuildEvent(ref theResult, "LOOP");
            return theResult;
        }
    }
}
