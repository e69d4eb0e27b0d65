/*
 * Keeps a value copy of a SerialPort's settings that can be edited in a property grid, saved
 * through serialization and applied to a port again. Each setting sits in a protected field behind
 * a get/set property that stores what it is given with no checks. FromPort pulls the settings from
 * a live port into the fields, and ToPort pushes them back in the same order. The copy constructor
 * clones another snapshot. Once any of these returns, the snapshot and the port share no state.
 */
namespace BRARINIA.ZENRELIA.IO
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// Serializable snapshot of all settings of a SerialPort, so they can be saved and applied
	/// again later. Formatters that honour this attribute, such as BinaryFormatter, store the
	/// protected fields below. With those formatters, renaming or retyping a field stops earlier
	/// saved data from loading.
	/// </summary>
	[Serializable]
	public class SerialPortSettings
	{
		/// <summary>
		/// The copy constructor, FromPort and ToPort each list all 24 fields. A new field must be
		/// added to all three, or it keeps its default when copied, read or applied.
		/// </summary>
		protected bool fAbortOnError;
		protected int mBaudRate;
		protected int mByteSize;
		protected bool fCheckParity;
		/// <summary>
		/// A plain port number as an int. SnifferPort.PortName reads and writes the same COMPort
		/// value on its own SerialPort.
		/// </summary>
		protected int mCOMPort;
		protected bool fDiscardReceivedNullBytes;
		protected bool fDSRSensitivity;
		/// <summary>
		/// Keeps the full enum, so a port set to Handshaked survives FromPort followed by ToPort.
		/// SnifferPort.DTRFlowControl, by contrast, exposes only a bool whose getter reads
		/// Handshaked as false.
		/// </summary>
		protected SerialPort.eDTRFlowControl mDTRFlowControl;
		/// <summary>
		/// Together with the next two fields, the byte type itself limits these values to the 0-255
		/// range that their property descriptions give.
		/// </summary>
		protected byte mEOFChar;
		protected byte mErrorByte;
		protected byte mEventChar;
		protected bool fOutXCtsFlow;
		protected bool fOutXDsrFlow;
		protected SerialPort.eParity mParity;
		/// <summary>
		/// Likewise keeps Handshaked and Toggled intact. SnifferPort.RTSFlowControl collapses them
		/// to Enabled or Disabled when set.
		/// </summary>
		protected SerialPort.eRTSFlowControl mRTSFlowControl;
		protected bool fRXFlowControl;
		/// <summary>
		/// UInt16 limits both thresholds to 0-65535. Nothing here compares them with each other or
		/// with a buffer size.
		/// </summary>
		protected UInt16 mRXOffLimit;
		protected UInt16 mRXOnLimit;
		protected SerialPort.eStopBits mStopBits;
		protected bool fTXContinueOnXOff;
		protected bool fTXFlowControl;
		protected bool fUseErrorChar;
		/// <summary>
		/// The XOFF field is declared before the XON field, and ToPort and FromPort also handle
		/// XXOffChar before XXOnChar.
		/// </summary>
		protected byte mXXOffChar;
		protected byte mXXOnChar;

		[Category("Error and event handling"), Description("If this property is true, the driver terminates all read and write operations with an error status if an error occurs. The driver will not accept any further communications operations until the application has acknowledged the error by calling the ClearCommError function."), Browsable(true)]
		public bool AbortOnError
		{
			get { return this.fAbortOnError; }
			set { this.fAbortOnError = value; }
		}
		/// <summary>
		/// SnifferPort.BaudRate carries a DefaultValue of 115200 only as a designer attribute. This
		/// property has no such default, and any int, zero or negative included, is stored as
		/// given.
		/// </summary>
		[Category("General"), Description("Speed of communication."), Browsable(true)]
		public int BaudRate
		{
			get { return this.mBaudRate; }
			set { this.mBaudRate = value; }
		}
		/// <summary>
		/// The setter does no range check, so ToPort hands any value on to the port as it stands.
		/// </summary>
		[Category("General"), Description("The number of data bits used for each 'byte'. Possible values are 4-8."), Browsable(true)]
		public int ByteSize
		{
			get { return this.mByteSize; }
			set { this.mByteSize = value; }
		}
		[Category("Error and event handling"), Description("If this property is true, parity checking is performed and errors are reported."), Browsable(true)]
		public bool CheckParity
		{
			get { return this.fCheckParity; }
			set { this.fCheckParity = value; }
		}
		[Category("General"), Description("An integer that specifies which COM port should be used."), Browsable(true)]
		public int COMPort
		{
			get { return this.mCOMPort; }
			set { this.mCOMPort = value; }
		}
		/// <summary>
		/// No Category is given, so a PropertyGrid shows this property under its default Misc
		/// group. EOFChar, RXOffLimit, RXOnLimit, TXContinueOnXOff, XXOffChar and XXOnChar have no
		/// Category either and are grouped the same way.
		/// </summary>
		[Description("If this property is true, null bytes are discarded when received"), Browsable(true)]
		public bool DiscardReceivedNullBytes
		{
			get { return this.fDiscardReceivedNullBytes; }
			set { this.fDiscardReceivedNullBytes = value; }
		}
		[Category("Flow control"), Description("If this property is true, the communications driver is sensitive to the state of the DSR signal. The driver ignores any bytes received, unless the DSR modem input line is high. "), Browsable(true)]
		public bool DSRSensitivity
		{
			get { return this.fDSRSensitivity; }
			set { this.fDSRSensitivity = value; }
		}
		[Category("Flow control"), Description("DTR (data-terminal-ready) flow control. This member can be one of the following values. Disabled = Disables the DTR line when the device is opened and leaves it disabled. Enabled = Enables the DTR line when the device is opened and leaves it on. Handshake = Enables DTR handshaking."), Browsable(true)]
		public SerialPort.eDTRFlowControl DTRFlowControl
		{
			get { return this.mDTRFlowControl; }
			set { this.mDTRFlowControl = value; }
		}
		[Description("Value (0-255) of the byte used to signal the end of data."), Browsable(true)]
		public byte EOFChar
		{
			get { return this.mEOFChar; }
			set { this.mEOFChar = value; }
		}
		[Category("Error and event handling"), Description("Value (0-255) of the byte used to replace bytes received with a parity error."), Browsable(true)]
		public byte ErrorByte
		{
			get { return this.mErrorByte; }
			set { this.mErrorByte = value; }
		}
		[Category("Error and event handling"), Description("Value (0-255) of the byte used to signal an event."), Browsable(true)]
		public byte EventChar
		{
			get { return this.mEventChar; }
			set { this.mEventChar = value; }
		}
		[Category("Flow control"), Description("If this member is true, the CTS (clear-to-send) signal is monitored for output flow control. If this member is true and CTS is turned off, output is suspended until CTS is sent again."), Browsable(true)]
		public bool OutXCtsFlow
		{
			get { return this.fOutXCtsFlow; }
			set { this.fOutXCtsFlow = value; }
		}
		[Category("Flow control"), Description("If this member is true, the DSR (data-set-ready) signal is monitored for output flow control. If this member is true and DSR is turned off, output is suspended until DSR is sent again."), Browsable(true)]
		public bool OutXDsrFlow
		{
			get { return this.fOutXDsrFlow; }
			set { this.fOutXDsrFlow = value; }
		}
		[Category("General"), Description("The parity."), Browsable(true)]
		public SerialPort.eParity Parity
		{
			get { return this.mParity; }
			set { this.mParity = value; }
		}
		[Category("Flow control"), Description("RTS (request-to-send) flow control."), Browsable(true)]
		public SerialPort.eRTSFlowControl RTSFlowControl
		{
			get { return this.mRTSFlowControl; }
			set { this.mRTSFlowControl = value; }
		}
		[Category("Flow control"), Description("Indicates whether XON/XOFF flow control is used during reception. If this property is true, the RXOffChar character is sent when the input buffer comes within RXOffLimit bytes of being full, and the RXOnChar character is sent when the input buffer comes within RXOnLimit bytes of being empty."), Browsable(true)]
		public bool RXFlowControl
		{
			get { return this.fRXFlowControl; }
			set { this.fRXFlowControl = value; }
		}
		[Description("Maximum number of bytes allowed in the input buffer before flow control is activated to allow transmission by the sender. This assumes that either RXFlowControl, RTSFlowControl, or DTRFlowControl is used (set to true). The maximum number of bytes allowed is calculated by subtracting this value from the size, in bytes, of the input buffer."), Browsable(true)]
		public UInt16 RXOffLimit
		{
			get { return this.mRXOffLimit; }
			set { this.mRXOffLimit = value; }
		}
		[Description("Minimum number of bytes allowed in the input buffer before flow control is activated to inhibit the sender. Note that the sender may transmit characters after the flow control signal has been activated, so this value should never be zero. This assumes that either RXFlowControl, RTSFlowControl, or DTRFlowControl is used (set to true)."), Browsable(true)]
		public UInt16 RXOnLimit
		{
			get { return this.mRXOnLimit; }
			set { this.mRXOnLimit = value; }
		}
		/// <summary>
		/// The stored value is a SerialPort.eStopBits, passed to and from the port unchanged by
		/// FromPort and ToPort.
		/// </summary>
		[Category("General"), Description("The number of stop bits used for each 'byte'. Set this property to 0 if 1 stopbit is used, to 1 if 1.5 stopbits are used, and to 2 if 2 stopbits are used."), Browsable(true)]
		public SerialPort.eStopBits StopBits
		{
			get { return this.mStopBits; }
			set { this.mStopBits = value; }
		}
		[Description("If this property is true, transmission continues after the input buffer has come within XOffLimit bytes of being full and the driver has transmitted the XOffChar character to stop receiving bytes. If this property is false, transmission does not continue until the input buffer is within XOnLimit bytes of being empty and the driver has transmitted the XOnChar character to resume reception."), Browsable(true)]
		public bool TXContinueOnXOff
		{
			get { return this.fTXContinueOnXOff; }
			set { this.fTXContinueOnXOff = value; }
		}
		[Category("Flow control"), Description("Indicates whether XON/XOFF flow control is used during transmission. If this property is true, transmission stops when the XOffChar character is received and starts again when the XOnChar character is received."), Browsable(true)]
		public bool TXFlowControl
		{
			get { return this.fTXFlowControl; }
			set { this.fTXFlowControl = value; }
		}
		/// <summary>
		/// The replacement byte that goes with this flag is the one stored through ErrorByte, which
		/// ToPort sends to the port as P.ErrorByte.
		/// </summary>
		[Category("Error and event handling"), Description("Indicates whether bytes received with parity errors are replaced with the character specified by the ErrorChar member. If this property is true and the CheckParity property is true, replacement occurs."), Browsable(true)]
		public bool UseErrorChar
		{
			get { return this.fUseErrorChar; }
			set { this.fUseErrorChar = value; }
		}
		[Description("Value (0-255) of the XOFF byte for both transmission and reception."), Browsable(true)]
		public byte XXOffChar
		{
			get { return this.mXXOffChar; }
			set { this.mXXOffChar = value; }
		}
		[Description("Value (0-255) of the XON byte for both transmission and reception."), Browsable(true)]
		public byte XXOnChar
		{
			get { return this.mXXOnChar; }
			set { this.mXXOnChar = value; }
		}

		/// <summary>
		/// Only the XON and XOFF bytes get values here. BaudRate, ByteSize, COMPort and every other
		/// field stay zero or false. Fill them through FromPort or the properties before calling
		/// ToPort, or the port receives those zeros.
		/// </summary>
		public SerialPortSettings()
		{
			// 0x11 and 0x13 are the ASCII DC1 and DC3 control codes that XON/XOFF flow control
			// conventionally uses. SnifferPort.SetupSerialPort sets both characters to 0 on its
			// own port.
			mXXOnChar = 0x11;
			mXXOffChar = 0x13;
		}
		/// <summary>
		/// Field-by-field copy of another instance. Copy must not be null, since reading its fields
		/// would throw NullReferenceException.
		/// </summary>
		public SerialPortSettings(SerialPortSettings Copy)
		{
			// Every field is a value type, so the new instance holds independent values, and later
			// changes to Copy do not reach it.
			fAbortOnError = Copy.fAbortOnError;
			mBaudRate = Copy.mBaudRate;
			mByteSize = Copy.mByteSize;
			fCheckParity = Copy.fCheckParity;
			mCOMPort = Copy.mCOMPort;
			fDiscardReceivedNullBytes = Copy.fDiscardReceivedNullBytes;
			fDSRSensitivity = Copy.fDSRSensitivity;
			mDTRFlowControl = Copy.mDTRFlowControl;
			mEOFChar = Copy.mEOFChar;
			mErrorByte = Copy.mErrorByte;
			mEventChar = Copy.mEventChar;
			fOutXCtsFlow = Copy.fOutXCtsFlow;
			fOutXDsrFlow = Copy.fOutXDsrFlow;
			mParity = Copy.mParity;
			mRTSFlowControl = Copy.mRTSFlowControl;
			fRXFlowControl = Copy.fRXFlowControl;
			mRXOffLimit = Copy.mRXOffLimit;
			mRXOnLimit = Copy.mRXOnLimit;
			mStopBits = Copy.mStopBits;
			fTXContinueOnXOff = Copy.fTXContinueOnXOff;
			fTXFlowControl = Copy.fTXFlowControl;
			fUseErrorChar = Copy.fUseErrorChar;
			mXXOffChar = Copy.mXXOffChar;
			mXXOnChar = Copy.mXXOnChar;
		}
		/// <summary>
		/// Captures the current settings of P, including BaudRate and COMPort. P must not be null.
		/// </summary>
		public void FromPort(SerialPort P)
		{
			// The port's properties are read one after another. If a getter throws partway, the
			// fields already assigned keep their new values and the rest keep their old ones,
			// leaving a mixed snapshot.
			fAbortOnError = P.AbortOnError;
			mBaudRate = P.BaudRate;
			mByteSize = P.ByteSize;
			fCheckParity = P.CheckParity;
			mCOMPort = P.COMPort;
			fDiscardReceivedNullBytes = P.DiscardReceivedNullBytes;
			fDSRSensitivity = P.DSRSensitivity;
			mDTRFlowControl = P.DTRFlowControl;
			mEOFChar = P.EOFChar;
			mErrorByte = P.ErrorByte;
			mEventChar = P.EventChar;
			fOutXCtsFlow = P.OutXCtsFlow;
			fOutXDsrFlow = P.OutXDsrFlow;
			mParity = P.Parity;
			mRTSFlowControl = P.RTSFlowControl;
			fRXFlowControl = P.RXFlowControl;
			mRXOffLimit = P.RXOffLimit;
			mRXOnLimit = P.RXOnLimit;
			mStopBits = P.StopBits;
			fTXContinueOnXOff = P.TXContinueOnXOff;
			fTXFlowControl = P.TXFlowControl;
			fUseErrorChar = P.UseErrorChar;
			mXXOffChar = P.XXOffChar;
			// After FromPort, the 0x11 and 0x13 set by the parameterless constructor are replaced
			// by whatever the port currently holds.
			mXXOnChar = P.XXOnChar;
		}
		/// <summary>
		/// Applies every stored setting to P, one property at a time. If SnifferPort.Open runs
		/// afterwards, its SetupSerialPort overwrites everything except BaudRate and COMPort.
		/// </summary>
		public void ToPort(SerialPort P)
		{
			// Same order as FromPort. If a setter throws partway, P keeps the settings written so
			// far and its old values for the rest, so a failed ToPort can leave the port partly
			// reconfigured.
			P.AbortOnError = fAbortOnError;
			P.BaudRate = mBaudRate;
			P.ByteSize = mByteSize;
			P.CheckParity = fCheckParity;
			// COMPort is assigned after AbortOnError, BaudRate, ByteSize and CheckParity. Those
			// four are therefore set on P while it still holds its previous port number.
			P.COMPort = mCOMPort;
			P.DiscardReceivedNullBytes = fDiscardReceivedNullBytes;
			P.DSRSensitivity = fDSRSensitivity;
			P.DTRFlowControl = mDTRFlowControl;
			P.EOFChar = mEOFChar;
			P.ErrorByte = mErrorByte;
			P.EventChar = mEventChar;
			P.OutXCtsFlow = fOutXCtsFlow;
			P.OutXDsrFlow = fOutXDsrFlow;
			P.Parity = mParity;
			P.RTSFlowControl = mRTSFlowControl;
			P.RXFlowControl = fRXFlowControl;
			P.RXOffLimit = mRXOffLimit;
			P.RXOnLimit = mRXOnLimit;
			P.StopBits = mStopBits;
			P.TXContinueOnXOff = fTXContinueOnXOff;
			P.TXFlowControl = fTXFlowControl;
			P.UseErrorChar = fUseErrorChar;
			// The two flow-control characters are written last, after every flow-control flag
			// above has already been applied to P.
			P.XXOffChar = mXXOffChar;
			P.XXOnChar = mXXOnChar;
		}
	}
}
