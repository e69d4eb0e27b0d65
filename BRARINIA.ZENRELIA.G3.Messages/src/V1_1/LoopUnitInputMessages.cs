using System;

using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// The message class TechnicalNumberMessage holds the data member TechNo. Other messages for loop units generally derive from this class
	/// </summary>
	public class TechnicalNumberMessage : Message
	{
		/// <summary>
		/// Technical number TechNo
		/// </summary>
		private TechnicalNumber         _TechNo;

		/// <summary>
		/// Technical number of the loop unit
		/// </summary>
		/// <value>
		/// Technical number
		/// </value>
		public TechnicalNumber TechNo  { set { _TechNo = value; } get { return this._TechNo; } }

		// FACP.Controls.DeviceControls.ISystemTreeMessage
		/// <summary>
		/// Gets the technical number
		/// </summary>
		/// <returns>Technical number of the control unit this message came from</returns>
		public override TechnicalNumber GetTechnicalNumberParameter()
		{
			// May return null when the default constructor was used, since _TechNo is never
			// initialised there.
			return _TechNo;
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		public TechnicalNumberMessage() { }

		/// <summary>
		/// Constructor for technical number messages
		/// </summary>
		/// <param name="theData">The byte array reader to read the information from</param>
		public TechnicalNumberMessage(ByteArrayReader theData) : base(theData)
	    {
			_TechNo = new TechnicalNumber();
			_TechNo.FromByteArrayReader(theData);
	    }

		/// <summary>
		/// Constructor for technical number messages
		/// Specifies the message id
		/// </summary>
		/// <param name="msgid">Technical message number</param>
		/// <param name="techno">Technical number TecNo</param>
		public TechnicalNumberMessage(ushort msgid, TechnicalNumber techno) : base(msgid)
        {
			this._TechNo	 = techno;
        }

		/// <summary>
		/// Constructor for technical number messages
		/// Specifies the message id
		/// </summary>
		/// <param name="origin">Specifies where this message comes from (e.g. 0 for OP, 1 for RI, 2 for FTS, etc.)</param>
		/// <param name="dt">Date and time this message was issued</param>
		/// <param name="isSyncMessage">
		/// Specifies if this message was sent to keep the data valid in the computer system that receives the message
		/// True if the message was sent to keep the data valid,
		/// false is the message contains new, up to date and valid information
		/// </param>
		/// <param name="msgid">Technical message number</param>
		/// <param name="techno">Technical number TecNo</param>

		public TechnicalNumberMessage(byte origin, ushort msgid, DateTime dt, bool isSyncMessage, TechnicalNumber techno) : base (origin, msgid, dt, isSyncMessage)
		{
			this._TechNo	 = techno;
        }

        /// <summary>
        /// Protected method to write the technical number into a byte writer class.
        /// </summary>
        /// <param name="B">Byte Writer class to write the data to</param>
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put (B);
			// Put writes the technical number straight after the base part, mirroring the read
			// order of the reader constructor.
			_TechNo.ToByteArrayWriter(B);
		}

        /// <summary>
        /// Overridden method to copy the string data
        /// </summary>
        /// <returns>The message data as string</returns>
		protected override string BuildString()
		{
			string s = base.BuildString();
			BuildStringHelper.SetTechnicalNumber(ref s, _TechNo);
			return s;

		}
	}

	/// <summary>
	/// Class holding the data members of the message class LoopUnitInputMessage. Other messages for loop units generally derive from this class.
	/// </summary>
	public class LoopUnitInputMessage : TechnicalNumberMessage
	{
		/// <summary>
		/// Variable Input
		/// </summary>
		private byte         _Input;

		/// <summary>
		/// Subaddress or consumer point
		/// </summary>
		/// <value>
		/// Subaddress
		/// </value>
		public byte Input    { set { _Input = value; } get { return this._Input; } }

		// FACP.Controls.DeviceControls.ISystemTreeMessage
		/// <summary>
		/// Gets the input as integer
		/// </summary>
		/// <returns>Input as integer type</returns>
		public override int GetInputParameter()
		{
			return _Input;
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		public LoopUnitInputMessage() : base() { }
	    
		/// <summary>
		/// Constructor to create a loop unit input message
		/// </summary>
		/// <param name="theData">The byte array reader to read the information from</param>
		public LoopUnitInputMessage(ByteArrayReader theData) : base(theData)
	    {
		    // The input byte follows the technical number, matching the order in Put below.
		    _Input = theData.NextByte();
	    }

		/// <summary>
		/// Constructor for loop unit input messages
		/// Specifies the message id
		/// </summary>
		/// <param name="msgid">Technical message number</param>
		/// <param name="techno">Technical number TechNo</param>
		/// <param name="input">Input subaddress of the loop unit</param>
		public LoopUnitInputMessage(ushort msgid, TechnicalNumber techno, byte input) : base (msgid, techno)
		{
			this._Input      = input;
		}

		/// <summary>
		/// Constructor for loop unit input messages
		/// Specifies the message id
		/// </summary>
		/// <param name="origin">Specifies where this message comes from (e.g. 0 for OP, 1 for RI, 2 for FTS, etc.)</param>
		/// <param name="dt">Date and time this message was issued</param>
		/// <param name="isSyncMessage">
		/// Specifies if this message was sent to keep the data valid in the computer system that receives the message
		/// True if the message was sent to keep the data valid,
		/// false is the message contains new, up to date and valid information
		/// </param>
		/// <param name="msgid">Technical message number</param>
		/// <param name="techno">Technical number TechNo</param>
		/// <param name="input">Input subaddress of the loop unit</param>
		public LoopUnitInputMessage(byte origin, ushort msgid, DateTime dt, bool isSyncMessage, TechnicalNumber techno, byte input) : base (origin, msgid, dt, isSyncMessage, techno)
		{
			this._Input      = input;
		}

        /// <summary>
        /// Overridede method to write the protocoll data to the supplied byte writer class.
        /// </summary>
        /// <param name="B">Byte Writer class to write the data to</param>
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put (B);
			// Written after the base technical number so the layout matches the reader
			// constructor.
			B.NextByte = _Input;
		}

        /// <summary>
        /// Overriden method to copy the message data to a string
        /// </summary>
        /// <returns>The message data as string</returns>
		protected override string BuildString()
		{
			string s = base.BuildString();
			BuildStringHelper.SetInput(ref s, _Input);
			return s;
		}
	}
}
