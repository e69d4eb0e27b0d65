using System;

using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    /// <summary>
    /// Message class for external faults with unicode
    /// </summary>
	public class ExternalUnicodeFaultMessage : FaultMessage, IExternalFaultMessage
	{
        /// <summary>
        /// Max number of bytes that can be expected for the fault text. The receiver
        /// (GUI, FTS) should exactly expect this number of bytes to be sent, anything else will be lost.
        /// The combination of the 14 bytes creates the external fault
        /// event description text.
        /// </summary>
        public const int TextSize = 14;

		/// <summary>
		/// Wire order after the base part is control unit, fault number, part, then TextSize text
		/// bytes.
		/// </summary>
		private byte _FaultNumber;
		private byte _ControlUnit;
		private byte _Part;

		/// <summary>
		/// Fault number or index of the external fault. Different control units
		/// can use the same fault number or index to refer to different faults.
		/// Use it in combination with the control unit parameter
		/// </summary>
		public byte FaultNumber { get { return this._FaultNumber; } set { this._FaultNumber = value; } }
        /// <summary>
        /// The control unit address of the control unit that the fault event
        /// occurred. The combination of the control unit and the fault number
        /// is unique and is the external fault identifier.
        /// </summary>
		public byte ControlUnit { get { return this._ControlUnit; } set { this._ControlUnit = value; } }

        // FACP.Controls.DeviceControls.ISystemTreeMessage
        /// <summary>
        /// Overloaded access method to provide the control unit as an integer type
        /// </summary>
        /// <returns>The control unit of the control unit the message was sent from</returns>
		public override int GetControlUnitParameter()
		{
			return _ControlUnit;
		}

        // FACP.Controls.DeviceControls.ISystemTreeMessage
        /// <summary>
        /// Overloaded access method to provide the external fault number as an integer type
        /// </summary>
        /// <returns>The number of the external fault as an integer</returns>
		public override int GetExternalFaultNumberParameter()
		{
			return _FaultNumber;
		}

        /// <summary>
        /// The data of the fault event string in the fault description table of the
        /// control unit with the address stored in the ControlUnit property
        /// and the index stored in the FaultNumber property
        /// </summary>
        public byte[] Text { get { return this._Text; } set { this._Text = value; } }
        /// <summary>
        /// Always TextSize bytes when built by a constructor. The Text setter can replace it with
        /// any length; Put then catches and traces the index error for each missing byte.
        /// </summary>
        private byte[] _Text = new byte[TextSize];
        
        /// <summary>
        /// Constructor for external unicode fault messages. Empty constructor, use it
        /// for external fault message that are to be sent to the control unit.
        /// </summary>
		public ExternalUnicodeFaultMessage() : base(10912,0)
		{
			_ControlUnit	= 0;
			_FaultNumber	= 0;
			_Part			= 0;
		}

        /// <summary>
        /// Constructor for an external fault event, created from a Byte array that was received from
        /// the control unit and already parsed for protocol data and control unit address by the 
        /// CANController class.
        /// </summary>
        /// <param name="theData">Data header of a byte array read from the control unit via CANController</param>
        /// <param name="theState">Integer containing the state flags the fault is in</param>
		public ExternalUnicodeFaultMessage(ByteArrayReader theData, FaultState theState) : base(theData, theState)
		{
			// Control unit is read before fault number, the reverse of the property declaration
			// order.
			_ControlUnit = theData.NextByte();
			_FaultNumber = theData.NextByte();
			_Part = theData.NextByte();
			_Text = new byte[TextSize];
			for(int i = 0; i < TextSize; i++)
			{
                // A failed read is traced and the byte stays 0, so a short telegram still yields a
                // message whose text is padded with zeros.
                try
                {
				    _Text[i] = theData.NextByte ();
                }
                catch (Exception ex)
                {
					System.Diagnostics.Trace.WriteLine (ex);
                }
			}
		}

        /// <summary>
        /// Contructor for external unicode fault events. These fault events are usually created
        /// to be sent out from GUIs or the file transfer service. 
        /// </summary>
        /// <param name="controlUnit">The control unit address of the control unit that the fault event
        /// occurred</param>
        /// <param name="faultNumber">The fault index number, belonging to the control unit</param>
        /// <param name="part">Number of the fault unicode text 
        /// (an external unicode fault can have up to 5 parts)</param>
        /// <param name="theState">Integer with the state flags in it</param>
		public ExternalUnicodeFaultMessage(byte controlUnit, byte faultNumber, byte part, byte theState) : base(10912,theState)
		{
			_ControlUnit		= controlUnit;
			_FaultNumber		= faultNumber;
			_Part				= part;
		}

        /// <summary>
        /// Constructor for external fault events. These fault events are usually created
        /// to be sent out from GUIs or the file transfer service. 
        /// </summary>
        /// <param name="origin">Specifies where this fault event comes from (e.g. 0 for OP, 
        /// 1 for RI, 2 for FTS, etc.)</param>
        /// <param name="dt">Date and time this event was issued</param>
        /// <param name="isSyncMessage">
        /// Specifies if this fault was sent to keep the data valid in the computer system that receives the message
        /// True if the message was sent to keep the data valid,
        /// false is the message contains new, up to date and valid information
        /// </param>
        /// <param name="controlUnit">The control unit address of the control unit that the fault event refers to</param>
        /// <param name="faultNumber">The fault index number of the fault event</param>
        /// <param name="part">Number of the fault unicode text 
        /// (an external unicode fault can have up to 5 parts)</param>
        /// <param name="textdata">The external fault unicode fault description text</param>
        /// <param name="theState">Integer with the state flags in it</param>
		public ExternalUnicodeFaultMessage(byte origin, DateTime dt, bool isSyncMessage, byte controlUnit, byte faultNumber, byte part, byte[] textdata, byte theState) : base(origin, 10912, dt, isSyncMessage, theState)
		{
			this._ControlUnit = controlUnit;
			this._FaultNumber = faultNumber;
            // CopyTo throws if textdata is longer than TextSize; a shorter array leaves the
            // trailing bytes 0.
            if (textdata != null)
                textdata.CopyTo(this._Text, 0);
			this._Part        = part;
		}

        /// <summary>
        /// Puts the message data into a supplied byte writer
        /// </summary>
        /// <param name="B">Byte array to write the data to</param>
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put (B);
			B.NextByte = _ControlUnit;
			B.NextByte = _FaultNumber;
			B.NextByte = _Part;
			for(int i = 0;i<TextSize;i++)
			{
				try
				{
					// Failures are traced and that byte is skipped, so a short array produces a
					// telegram shorter than the fixed layout.
					B.NextByte = _Text[i];
				}
				catch(Exception ex)
				{
					System.Diagnostics.Trace.WriteLine(ex);	
				}
			}
		}

        /// <summary>
        /// The fault index number associated with the external unicode fault
        /// </summary>
        public int FaultId			{ get { return this._FaultNumber; } }

        /// <summary>
        /// The number of the fault text part of the external unicode fault
        /// </summary>
        public int Part				{ get { return this._Part; } }

        /// <summary>
        /// Array of bytes that contain the unicode fault text for the external fault
        /// </summary>
        public byte[] TextData      { get { return this._Text; } }

        /// <summary>
        /// Overridable property to return a description text for the fault event
        /// containing all fault information
        /// </summary>
        public override string FaultEventDescription
        {
            get
            {
                // A new converter is built on every read; the null check below can never be false
                // after a constructor call.
                EBL512G3StringConverter uc = new EBL512G3StringConverter("UTF-16 Little Endian");
                if (uc != null)
                {
                    string eventtext = string.Empty;
                    try
                    {
                        // The 14 bytes are decoded as UTF-16 little endian, which is at most seven
                        // characters per part.
                        eventtext = ((StringConverter)uc).FromControlUnitString(_Text);
                    }
                    catch
                    {
						// eventtext is still empty at this point, so only the fixed prefix is
						// traced.
						System.Diagnostics.Trace.WriteLine("Exception for " + eventtext);
                        eventtext = "String conversion failed";
                    }
                    return eventtext;
                }
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Overridden method to copy the message data to a string
        /// </summary>
        /// <returns>The message data as string</returns>
        protected override string BuildString()
        {
			string s = base.BuildString();
			BuildStringHelper.SetControlUnit(ref s, _ControlUnit);
			BuildStringHelper.SetGeneralCode(ref s, _FaultNumber);
			// Goes through base.BuildEvent rather than BuildStringHelper.SetEvent, unlike the
			// sensor messages.
			base.BuildEvent(ref s, "EXT");
			return s;
		}

        // FACPControls.Common.Common.ISAPExternalFault
        /// <summary>
        /// Overload access method to get the number of the text part of this external unicode fault
        /// </summary>
        /// <returns>The text part</returns>
        public byte TextPart
        {
            get { return _Part; }
        }
    }

}
