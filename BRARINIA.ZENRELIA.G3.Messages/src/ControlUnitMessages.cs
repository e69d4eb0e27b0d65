/*
 * Defines message types for control-unit commands and fire-door events, built on Message; their
 * non-frame constructors pass a fixed NMASTMessageIDs value. Most derive from ControlUnitMessage,
 * which appends one control unit byte after the base payload. Put writes that byte after base.Put,
 * and the ByteArrayReader constructor reads it after the base constructor has consumed its part,
 * so the two orders must match for a frame to round-trip. FireDoorsClosedEvent appends a 32-bit
 * extended origin the same way, and FireDoorsClosedFeedbackEvent adds nothing to the base. Text
 * comes from EventDescription and, where overridden, from BuildString, which edits fields of the
 * base result in turn.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.G3.Messages;
using Constants = BRARINIA.ZENRELIA.G3.Constants;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	/// <summary>
	/// Base for messages that add one control unit byte after the header; the byte is also exposed
	/// through GetControlUnitParameter.
	/// </summary>
	public abstract class ControlUnitMessage : Message
	{
        #region local variables

		/// <summary>
		/// Set by every constructor, defaulting to 0 when none is given, and serialized as the
		/// single byte that follows the base fields.
		/// </summary>
		private byte _ControlUnit;

        #endregion
        #region public properties

		public byte ControlUnit 
		{
			get
			{
				return _ControlUnit;
			}
			set
			{
				_ControlUnit = value;
			}
		}

        #endregion
        #region overridden public methods

        /// <summary>
        /// Returns the byte widened to int, so code holding a plain Message can read the control
        /// unit without knowing the subclass.
        /// </summary>
        public override int GetControlUnitParameter()
        {
            return _ControlUnit;
        }

        #endregion
        #region constructors

        protected ControlUnitMessage(UInt16 Id, byte theControlUnit)
            : base(Id)
		{
			_ControlUnit = theControlUnit;
		}

        /// <summary>
        /// Delegates with control unit 0, so messages built this way report unit 0 until the
        /// ControlUnit setter changes it.
        /// </summary>
        protected ControlUnitMessage(UInt16 Id)
            : this(Id, 0)
        {
        }

        /// <summary>
        /// Passes origin, timestamp and sync flag to the Message constructor and keeps the control
        /// unit locally; the three printer message classes below use this form.
        /// </summary>
        public ControlUnitMessage(
            byte origin
            ,UInt16 Id
            , DateTime dt
            ,bool isSyncMessage
            , byte theControlUnit)
            : base(
            origin
            , Id
            , dt
            ,isSyncMessage)
		{
			_ControlUnit = theControlUnit;
		}


		protected ControlUnitMessage(ByteArrayReader D)
			: base(D)
		{

			// Reads exactly one byte after base(D) has consumed the header, so the reader must be
			// positioned right after the base fields; this mirrors the write order in Put.
			_ControlUnit = D.NextByte();

		}

        #endregion
        #region protected methods

		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			// Written after base.Put so the byte lands at the offset the ByteArrayReader
			// constructor reads it from; swapping these two lines would make a written frame
			// decode with the wrong control unit.
			B.NextByte = _ControlUnit;
		}

        /// <summary>
        /// Starts from the base string and fills in the control unit field.
        /// </summary>
        protected override string BuildString()
        {
            string theResult = base.BuildString();
            // SetControlUnit changes the string through ref, so the returned text is the base
            // string with the control unit field filled in; subclasses that override BuildString
            // call this first and then change other fields.
            V1_1.BuildStringHelper.SetControlUnit(ref theResult, _ControlUnit);
            return theResult;
        }

        #endregion
    }

    /// <summary>
    /// Parameterless construction targets control unit 0; the byte constructor names the unit
    /// explicitly.
    /// </summary>
    public class ResetFireFanControlSystemRequest : ControlUnitMessage
    {
        #region constructors
        public ResetFireFanControlSystemRequest()
            : base(NMASTMessageIDs.ResetFireFanControlSystemRequest, 0)
        {
        }
        public ResetFireFanControlSystemRequest(byte theControlUnit)
            : base(NMASTMessageIDs.ResetFireFanControlSystemRequest, theControlUnit)
        {
        }

        public ResetFireFanControlSystemRequest(ByteArrayReader D)
            : base(D)
        {
        }

        #endregion
        #region ToString

        public override string EventDescription
        {
            get
            {
                // Uses the EBLG3V24 text set, unlike GoSleepRequest, which reads the Latest set;
                // the control unit is the only format argument.
                return String.Format(ControlUnitTexts.EBLG3V24.Texts.ResetFireFanControlSystemCommandEventString, this.ControlUnit);
            }
        }

        #endregion
    }

    public class CloseFireDoorsRequest : ControlUnitMessage
    {
        #region constructors
        public CloseFireDoorsRequest()
            : base(NMASTMessageIDs.CloseFireDoorsRequest, 0)
        {
        }
        public CloseFireDoorsRequest(byte theControlUnit)
            : base(NMASTMessageIDs.CloseFireDoorsRequest, theControlUnit)
        {
        }

        public CloseFireDoorsRequest(ByteArrayReader D)
            : base(D)
        {
        }
        #endregion
        #region ToString

        /// <summary>
        /// Built from an interpolated literal rather than a resource text, so unit 5 gives
        /// "CloseFireDoorsRequest 5".
        /// </summary>
        public override string EventDescription => $"CloseFireDoorsRequest {this.ControlUnit}";
        #endregion

    }

	/// <summary>
	/// Carries no payload beyond the base Message, so its frame constructor reads nothing further
	/// and it keeps the inherited Put.
	/// </summary>
	public class FireDoorsClosedFeedbackEvent : Message 
	{
		#region constructors
		public FireDoorsClosedFeedbackEvent()
			: base(NMASTMessageIDs.FireDoorsClosedFeedbackEvent)
		{
		}
        public FireDoorsClosedFeedbackEvent(ByteArrayReader theData)
			: base(theData)
		{
		}

		#endregion
        #region ToString
        /// <summary>
        /// String.Format with no arguments returns the literal unchanged.
        /// </summary>
        public override string EventDescription =>
            String.Format("FireDoorsClosedFeedbackEvent");
        #endregion
	}

    /// <summary>
    /// Carries a 32-bit extended origin after the header; Put writes it and the frame constructor
    /// reads it back.
    /// </summary>
    public class FireDoorsClosedEvent : Message
    {
        #region constructors

        /// <summary>
        /// Set to 0 by the parameterless constructor, read from the frame by the reader
        /// constructor, or passed in with origin and timestamp.
        /// </summary>
        private UInt32 _ExtendedOrigin;
        public UInt32 ExtendedOrigin
        {
            get
            {
                return _ExtendedOrigin;
            }
            set
            {
                _ExtendedOrigin = value;
            }
        }

        public FireDoorsClosedEvent()
            : base(NMASTMessageIDs.FireDoorsClosedEvent)
        {
            _ExtendedOrigin = 0;
        }
        public FireDoorsClosedEvent(ByteArrayReader theData)
            : base(theData)
        {
            // NextLongWord reads the 32-bit value right after the base fields, matching the
            // position Put writes it to.
            _ExtendedOrigin = theData.NextLongWord();
        }

        public FireDoorsClosedEvent(
            byte origin
            ,DateTime dt
            ,bool isSyncMessage
            ,UInt32 extendedorigin)
            : base(
            origin
            ,NMASTMessageIDs.FireDoorsClosedEvent
            ,dt
            ,isSyncMessage)
        {
            _ExtendedOrigin = extendedorigin;
        }
        #endregion

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            // Must follow base.Put, mirroring the reader constructor; reordering would make the
            // extended origin decode from the wrong bytes.
            B.NextLongWord = _ExtendedOrigin;
        }
        #region ToString
        public override string EventDescription
        {
            get
            {
                return "FireDoorsClosedEvent";
            }
        }
        #endregion
    }
    /// <summary>
    /// Has no parameterless constructor, so code creating this event must name the control unit
    /// explicitly.
    /// </summary>
    public class FireDoorsClosedSingleCUEvent : ControlUnitMessage
    {
        #region constructors

        public FireDoorsClosedSingleCUEvent(byte theControlUnit)
            : base(NMASTMessageIDs.FireDoorsClosedSingleCUEvent, theControlUnit)
        {
        }
        public FireDoorsClosedSingleCUEvent(ByteArrayReader theData)
            : base(theData)
        {
        }
        #endregion
        #region ToString
        /// <summary>
        /// The description omits the control unit, even though the byte is carried and serialized
        /// like the other control unit messages.
        /// </summary>
        public override string EventDescription =>
            String.Format("FireDoorsClosedSingleCUEvent");
        #endregion
    }

    public class GoSleepRequest : ControlUnitMessage
    {
        #region constructors
        public GoSleepRequest()
            : base(NMASTMessageIDs.GoSleepRequest, 0)
        {
        }
        public GoSleepRequest(byte theControlUnit)
            : base(NMASTMessageIDs.GoSleepRequest, theControlUnit)
        {
        }

        public GoSleepRequest(ByteArrayReader D)
            : base(D)
        {
        }
        #endregion
        #region ToString

        /// <summary>
        /// Reads its pattern from the Latest text set, with the control unit as the only format
        /// argument.
        /// </summary>
        public override string EventDescription => string.Format(ControlUnitTexts.Latest.Texts.GoSleepCommandEventPattern, this.ControlUnit); 
        #endregion
    }

    /// <summary>
    /// Marked Obsolete, so any use of this type raises a compiler warning; the same holds for the
    /// two printer classes below.
    /// </summary>
    [Obsolete]
    public class DisablePrinterRequest : ControlUnitMessage
    {
        #region constructors

        public DisablePrinterRequest()
            : base(NMASTMessageIDs.DisablePrinterRequest, 0)
        {
        }
        public DisablePrinterRequest(byte theControlUnit)
            : base(NMASTMessageIDs.DisablePrinterRequest, theControlUnit)
        {
        }

        public DisablePrinterRequest(ByteArrayReader D)
            : base(D)
        {
        }

        public DisablePrinterRequest(
            byte origin
            , DateTime dt
            , bool isSyncMessage
            , byte theControlUnit)
            : base(
            origin
            , NMASTMessageIDs.DisablePrinterRequest
            , dt
            , isSyncMessage
            , theControlUnit)
        {
        }

        #endregion
        #region ToString

        /// <summary>
        /// The ResManager pattern receives the control unit as its only format argument.
        /// </summary>
        public override string EventDescription => String.Format(ResManager.CommandDisablePrinter, this.ControlUnit);

        /// <summary>
        /// Replaces the event field that the control unit base has already filled in.
        /// </summary>
        protected override string BuildString()
        {
            string theResult = base.BuildString();
            // Runs after base.BuildString, so the control unit field already set by
            // ControlUnitMessage stays and only the event field is replaced with the fixed text.
            V1_1.BuildStringHelper.SetEvent(ref theResult, "PRINTER DISABLE");
            return theResult;
        }


        #endregion

    }

    [Obsolete]
    public class ReenablePrinterRequest : ControlUnitMessage
    {
        #region constructors

        public ReenablePrinterRequest()
            : base(NMASTMessageIDs.ReenablePrinterRequest, 0)
        {
        }
        public ReenablePrinterRequest(byte theControlUnit)
            : base(NMASTMessageIDs.ReenablePrinterRequest, theControlUnit)
        {
        }

        public ReenablePrinterRequest(ByteArrayReader D)
            : base(D)
        {
        }

        public ReenablePrinterRequest(
            byte origin
            , DateTime dt
            , bool isSyncMessage
            , byte theControlUnit)
            : base(
            origin
            , NMASTMessageIDs.ReenablePrinterRequest
            , dt
            , isSyncMessage
            , theControlUnit)
        {
        }

        #endregion
        #region ToString

        public override string EventDescription => String.Format(ResManager.CommandReenablePrinter, this.ControlUnit);

        protected override string BuildString()
        {
            string theResult = base.BuildString();
            // Same layering as DisablePrinterRequest: the control unit is filled in first, then
            // the event field is overwritten with this fixed text.
            V1_1.BuildStringHelper.SetEvent(ref theResult, "PRINTER ENABLE");
            return theResult;
        }


        #endregion
    }

    [Obsolete]
    public class PrinterDisabledMessage : ControlUnitMessage
    {
        #region constructors

        public PrinterDisabledMessage()
            : base(NMASTMessageIDs.PrinterDisabledMessage, 0)
        {
        }
        public PrinterDisabledMessage(byte theControlUnit)
            : base(NMASTMessageIDs.PrinterDisabledMessage, theControlUnit)
        {
        }

        public PrinterDisabledMessage(ByteArrayReader D)
            : base(D)
        {
        }

        public PrinterDisabledMessage(
            byte origin
            , DateTime dt
            , bool isSyncMessage
            , byte theControlUnit)
            : base(
            origin
            , NMASTMessageIDs.PrinterDisabledMessage
            , dt
            , isSyncMessage
            , theControlUnit)
        {
        }

        #endregion
        #region ToString

        /// <summary>
        /// Formats the ResManager pattern with the control unit, like the two printer requests
        /// above.
        /// </summary>
        public override string EventDescription => String.Format(ResManager.EventPatternPrinterDisabled, this.ControlUnit);


        protected override string BuildString()
        {
            string theResult = base.BuildString();
            // The event text is replaced after the base has set the control unit, as in the
            // printer request classes.
            V1_1.BuildStringHelper.SetEvent(ref theResult, "PRINTER DISABLED");
            return theResult;
        }


        #endregion
    }
}
