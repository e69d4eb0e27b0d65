/*
 * Drives a sniffer over a serial link with newline-terminated ASCII commands, and turns its reply
 * lines into string events. Each command method builds its text and writes a fixed byte count to
 * the port. Before writing, it records in waitingForReplyType which answer the sniffer should
 * send, and some commands also update Mode. Init must run before replies are read: it allocates
 * the line buffer and starts a Windows Forms timer. On each tick the timer drains the port, joins
 * bytes until a newline, and raises OnString with the line and the reply type recorded at that
 * moment. Open applies fixed port settings before opening, and most other members forward to the
 * wrapped SerialPort.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;

namespace BRARINIA.ZENRELIA.IO
{
	public class SnifferPort : System.ComponentModel.Component, ILowLevelPort
	{
        private System.ComponentModel.Container components;

        // Sniffer protocol
        public delegate void OnStringDelegate(string s,ReplyType aWaitingForReplyType);
        /// <summary>
        /// Backing event raised by FireOnString; the OnString accessors below forward to it, so
        /// handlers added through either name end up in the same list.
        /// </summary>
        public event OnStringDelegate _OnString;
        /// <summary>
        /// The reply type passed along is the one set by the most recent command and is not reset
        /// when a line arrives, so every line after a command is tagged with that command's type,
        /// including each line of a multi-line reply.
        /// </summary>
        private void FireOnString(string s)
        {
            if (_OnString != null)
                _OnString(s,waitingForReplyType);
        }
        /// <summary>
        /// Handlers are combined into _OnString as given.
        /// </summary>
        public event OnStringDelegate OnString
        {
            add
            {
                _OnString += value;
            }
            remove
            {
                _OnString -= value;
            }
        }

        private readonly SerialPort _Port = new SerialPort();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Scratch buffer for one port read; its 100 bytes match the maximum passed to ReadBuffer
        /// in timer_Tick.
        /// </summary>
        private readonly byte[] theReceivedByteArray = new byte[100];
        /// <summary>
        /// Holds the line being assembled and persists across ticks, so a line split over two reads
        /// is joined; it stays null until Init allocates 1000 bytes.
        /// </summary>
        private byte[] theArray;
        /// <summary>
        /// Number of bytes of the current line stored so far; it goes back to 0 after each newline.
        /// </summary>
        private byte theArrayIndex;
        /// <summary>
        /// Starts as ReceivePacketsReply, so lines that arrive before any command is sent are
        /// tagged as packet data.
        /// </summary>
        private ReplyType waitingForReplyType = ReplyType.ReceivePacketsReply;
        public enum ReplyType
        {
            NoReply=0,
            IdentificationReply,
            GetTimeReply,
            GetChannelReply,
            ReceivePacketsReply,
            MeasureRSSIReply
        }
		public SnifferPort(System.ComponentModel.IContainer container) : this()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			container.Add(this);
		}

		public SnifferPort()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The port is closed on every Dispose call, whether disposing is true or false, before
			// the base component is disposed.
			Close();
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
		}

		#endregion


		#region Port settings
		public SerialPort Port
		{
			get
			{
				return _Port;
			}
		}
		/// <summary>
		/// The COM port as a number, read from and written to the wrapped port; it reads 0 when
		/// there is no port object.
		/// </summary>
		public int PortName
		{
			get
			{
				if (_Port != null)	return _Port.COMPort;
				return 0;
			}
			set
			{
				if (_Port != null)	_Port.COMPort = (int)value;
			}
		}
		/// <summary>
		/// SetupSerialPort does not touch the baud rate, so a value set here before Open is kept
		/// when the port opens.
		/// </summary>
		[Browsable(true), DefaultValue(115200)]
		[Description("Set sniffer baudrate")]
		public	int	BaudRate
		{
			get
			{
				return _Port.BaudRate;
			}
			set
			{
				_Port.BaudRate = (int)value;
			}
		}
		#endregion

		#region Events
		[Description("Occurs when a string is received from sniffer")]
		public event System.EventHandler StringReceived;
		#endregion // Events

        #region Enums
        /// <summary>
        /// Values are used for communication with the sniffer SW and shall not be changed.
        /// </summary>
        public enum enumChannel
        {
            MCH0 = 0x0, /* Master channel 0 */
            MCH1 = 0x1, /* Master channel 1 */
            MCH2 = 0x2, /* Master channel 2 */
            MCH3 = 0x3, /* Master channel 3 */
            SCH0 = 0x4, /* Slave channel 0 */
            SCH1 = 0x5, /* Slave channel 1 */
            SCH2 = 0x6, /* Slave channel 2 */
            SCH3 = 0x7, /* Slave channel 3 */
        };
        /// <summary>
        /// Values are used to keep track a mode
        /// </summary>
        public enum enumMode
        {
            Aborted,    // Initial state - No activity from the sniffer. 
            Normal,     // Sniffer receive packet mode
            RSSImeter,  // Sniffer RSSI meter mode
        };
        public enum eDTRFlowControl
        {
            Disabled = 0,
            Enabled = 1,
            Handshaked = 2,
        };
        public enum eParity
        {
            None = 0,
            Even = 1,
            Mark = 2,
            Odd = 3,
            Space = 4,
        };
        public enum eRTSFlowControl
        {
            Disabled = 0,
            Enabled = 1,
            Handshaked = 2,
            Toggled = 3,
        };
        public enum eStopBits
        {
            One = 0,
            OneAndHalf = 1,
            Two = 2,
        };
        #endregion // Enums

        #region Fields
        public enumChannel theChannel;
        public enumMode theMode;
        /// <summary>
        /// Static, so every SnifferPort shares one value. Only Init reads it, so changing it after
        /// Init leaves the running timer's interval unchanged.
        /// </summary>
        public static ushort timerInterval = 100;
        #endregion // Fields
        #region Methods
        [Browsable(true), Category("General")]
        [Description("MCH is used by default and is set by DIP switch on base station.")]
        public enumChannel Channel
        {
            get
            {
                return theChannel;
            }
            set
            {
                theChannel = value;
            }
        }
        /// <summary>
        /// Only stores the value in theChannel; SetChannelCommand is what sends a channel to the
        /// sniffer.
        /// </summary>
        public void SetChannel(enumChannel channel)
        {
            this.Channel = channel;
        }


        [Browsable(true), Category("General")]
        [Description("The frequency of elapsed events in milliseconds ")]
        [DefaultValue(100)]
        public UInt16 TimerInterval
        {
            get
            {
                return timerInterval;
            }
            set
            {
                timerInterval = value;
            }
        }
        /// <summary>
        /// Example: a read returns 'O', 'K', '\n'. 'O' and 'K' go to positions 0 and 1 and the
        /// index becomes 2. The newline decodes the whole 1000-byte buffer but keeps only the first
        /// 2 characters, fires "OK", and resets the index. Bytes left from an earlier, longer line
        /// stay in the buffer but are cut off by Substring. The newline itself is never stored,
        /// while a carriage return would be kept in the string.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Keeps reading until the port reports no pending bytes, so one tick handles
            // everything received since the previous tick.
            while ( this._Port.IsOpen && false == this.IsRxEmpty() )
            {
                uint numBytes = ReadBuffer(theReceivedByteArray, 100);

                for (byte i = 0; i < numBytes; i++)
                {
                    if (theReceivedByteArray[i] != '\n')
                    {
                        theArray[this.theArrayIndex] = theReceivedByteArray[i];
                        this.theArrayIndex++;
                    }
                    else
                    {
                        string eolString = Encoding.ASCII.GetString(theArray);
                        eolString = eolString.Substring(0, this.theArrayIndex);
                        FireOnString(eolString);
                        theArrayIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Clears any partial line, starts the polling timer and sets Mode to Aborted; the timer
        /// runs its ticks on the UI thread, so OnString handlers run there too.
        /// </summary>
        public void Init()
        {
            theArrayIndex = 0;
            theArray = new byte[1000];
            timer.Interval = timerInterval;
            // Each call subscribes timer_Tick again, so calling Init n times makes every tick run
            // the reader n times.
            timer.Tick += new EventHandler(this.timer_Tick);
            timer.Enabled = true;
            Mode = enumMode.Aborted;
        }
        public void IdentificationCommand()
        {
            // 6 is the byte count of this string, so the whole command, newline included, is
            // written.
            string s = "*IDN?\n";
            byte[] data = Encoding.ASCII.GetBytes(s);
            byte length = 6;
            waitingForReplyType = ReplyType.IdentificationReply;
            Write(data, length);
        }
        public void GetTimeCommand()
        {
            // "SYST:TIME?" plus the newline is 11 bytes.
            string s = "SYST:TIME?\n";
            byte[] data = Encoding.ASCII.GetBytes(s);
            byte length = 11;
            waitingForReplyType = ReplyType.GetTimeReply;
            Write(data, length);
        }
        /// <summary>
        /// Set the time of the sniffer
        /// </summary>
        public void SetTimeCommand(byte hour,byte minute,byte second,UInt16 millisecond,bool fSetMilliSeconds)
        {
            // 10 bytes of "SYST:TIME " plus "hh,mm,ss" (8) plus the newline make 19; ".mmm" adds
            // 4, giving 23. The fixed counts match only while hour, minute and second are below
            // 100 and millisecond is below 1000.
            byte length = 19; // Normal SCPI "SYST:TIME", hr,min,sec length
            string s = "SYST:TIME ";
            s += hour.ToString("00");
            s += ",";
            s += minute.ToString("00");
            s += ",";
            s += second.ToString("00");
            if (fSetMilliSeconds)
            {
                s += ".";
                s += millisecond.ToString("000");
                length = 23; // Normal SCPI "SYST:TIME", hr,min,sec,ms length
            }
            s += "\n";
            byte[] data = Encoding.ASCII.GetBytes(s);
            // Setting the time expects no answer, so any line arriving afterwards is tagged
            // NoReply.
            waitingForReplyType = ReplyType.NoReply;
            Write(data, length);
        }
        /// <summary>
        /// Get the speed channel on the sniffer
        /// </summary>
        public void GetChannelCommand()
        {
            // "RAD:CHAN?" plus the newline is 10 bytes.
            string s = "RAD:CHAN?\n";
            byte[] data = Encoding.ASCII.GetBytes(s);
            byte length = 10;
            waitingForReplyType = ReplyType.GetChannelReply;
            Write(data, length);
        }
        /// <summary>
        /// Set the speed channel on the sniffer
        /// </summary>
        public void SetChannelCommand(byte channel)
        {
            // "RAD:CHAN " (9) plus one digit plus the newline is the 11 bytes written below, which
            // holds for channel values 0 to 9.
            string s = "RAD:CHAN ";
            s += channel.ToString("0");
            s += "\n";
            byte[] data = Encoding.ASCII.GetBytes(s);
            waitingForReplyType = ReplyType.NoReply;
            Write(data, 11);
        }
        /// <summary>
        /// Asks the sniffer to stream received packets; after writing, Mode becomes Normal.
        /// </summary>
        public void ReceivePacketsCommand()
        {
            string s = "REC:PACK?\n";
            byte[] data = Encoding.ASCII.GetBytes(s);
            byte length = 10;
            waitingForReplyType = ReplyType.ReceivePacketsReply;
            Write(data, length);
            Mode = enumMode.Normal;
        }
        public void MeasureRSSICommand(uint freqStart,uint freqStop,uint freqStep,bool fSetStop,bool fSetStep)
        {
            // "MEAS:RSSI? " (11) + 9-digit start + space + 9-digit stop + newline = 31 bytes; a
            // space and a 5-digit step add 6, giving 37. Stop is appended only when fSetStop is
            // true, and step only when both flags are true, so fSetStep alone has no effect.
            byte length = 31;
            string s = "MEAS:RSSI? ";
            // The "000000000" format pads with leading zeros, so 5000 becomes "000005000".
            s += freqStart.ToString("000000000");
            if( fSetStop )
            {
                s += " ";
                s += freqStop.ToString("000000000");
                if( fSetStep )
                {
                    s += " ";
                    s += freqStep.ToString("00000");
                    length = 37;
                }
            }
            s+="\n";
            byte[] data = Encoding.ASCII.GetBytes(s);
            waitingForReplyType = ReplyType.MeasureRSSIReply;
            Write(data, length);
            Mode = enumMode.RSSImeter;
        }

        /// <summary>
        /// Writes "ABOR" plus the newline (5 bytes) without changing waitingForReplyType, so later
        /// lines keep the previous command's tag; Mode becomes Aborted.
        /// </summary>
        public void AbortCommand()
        {
            string s = "ABOR\n";
            byte[] data = Encoding.ASCII.GetBytes(s);
            Write(data, 5);
            Mode = enumMode.Aborted;
        }
        #endregion // Methods
        #region Properties
        [Browsable(true), Category("General")]
        public enumMode Mode
        {
            get
            {
                return theMode;
            }
            set
            {
                theMode = value;
            }
        }
        #endregion // Properties
        #region Serial port interface
        private	void SetupSerialPort()
		{
			// AbortOnError			: FALSE			- Don't end operations
			// ByteSize				: 8				- 8 data bits used
			// CheckParity			: false			- true is Error and event handling
			// DiscardReceivedNullBytes : false		- true is Error and event handling
			// DSRSensitivity		: FALSE			- If this property is true, the communications driver is sensitive to the status of the DSR signal.
			// DTRFlowControl		: Disabled
			// EOFChar				: 0
			// ErrorByte			: 0x0				- Replacement character for bad byte
			// EventChar			: 0
			// OutXCtsFlow			: false
			// OutXDsrFlow			: false
			// Parity				: None
			// RTSFlowControl		: Enabled
			// RXFlowControl		: false
			// RXOffLimit			: 0
			// RXOnLimit			: 0
			// StopBits				: One
			// TXContinueOnXOff		: false
			// TXFlowControl		: false
			// UseErrorChar			: false
			// XXOffChar			: 0
			// XXOnChar				: 0
			_Port.AbortOnError			= false;
			_Port.ByteSize				= 8;
			_Port.CheckParity			= false;
			_Port.DiscardReceivedNullBytes=false;
			_Port.DSRSensitivity		= false;
			_Port.DTRFlowControl		= SerialPort.eDTRFlowControl.Disabled;
			_Port.EOFChar				= 0;
			_Port.ErrorByte				= 0;
			_Port.EventChar				= 0;
			_Port.OutXCtsFlow			= false;
			_Port.OutXDsrFlow			= false;
			_Port.Parity				= SerialPort.eParity.None;
			_Port.RTSFlowControl		= SerialPort.eRTSFlowControl.Enabled;
			_Port.RXFlowControl			= false;
			_Port.RXOffLimit			= 0;
			_Port.RXOnLimit				= 0;
			_Port.StopBits				= SerialPort.eStopBits.One;
			_Port.TXContinueOnXOff		= false;
			_Port.TXFlowControl			= false;
			_Port.UseErrorChar			= false;
			_Port.XXOffChar				= 0;
			_Port.XXOnChar				= 0;
		}
		/// <summary>
		/// SetupSerialPort runs first on every Open, so values set earlier through the StopBits,
		/// ByteSize, Parity, DTR/RTS, DiscardReceivedNullBytes and ErrorByte properties are
		/// overwritten with its fixed settings.
		/// </summary>
		public	bool	Open()
		{
			SetupSerialPort();
			_Port.Open();
            // Both buffers are purged right after opening so bytes already held by the driver are
            // not parsed as a reply.
            _Port.PurgeRx();
            _Port.PurgeTx();
			
            System.Diagnostics.Trace.WriteLine("SnifferPort.Open()");
			// Returns true whenever execution reaches this line.
			return true;
		}
		public	void	Close()
		{
			_Port.Close();
            System.Diagnostics.Trace.WriteLine("SnifferPort.Close()");
		}
		public	bool	IsOpen
		{
			get
			{
				if (_Port == null)	return false;
				return _Port.IsOpen;
			}
		}
		/// <summary>
		/// Returns the requested length rather than a count reported by the port; WriteByte's check
		/// relies on this value.
		/// </summary>
		public	uint	Write(byte[] theData, uint theLength)
		{
            _Port.Write(theData, theLength);
			return theLength;
		}
		public	uint ReadBuffer(byte[] Data, UInt32 Max)
		{
			return (uint)_Port.Read(Data,(int)Max);
		}
		public	uint TimedOutRead(ref byte[] theData, uint theLength, uint theTimeOutInMilliSeconds)
		{
			return _Port.TimedOutRead(ref theData,theLength,theTimeOutInMilliSeconds);
		}
		public	bool WriteByte(byte theByte)
		{
			if (Write(new byte[1]{theByte},1)==1) return true;
			return false;
		}
		/// <summary>
		/// When ReadBuffer returns 0, theByte is left unchanged and the method returns false.
		/// </summary>
		public	bool ReadByte(ref byte theByte)
		{
			byte[]	aByte = new byte[1];
			if (ReadBuffer(aByte,1)>0)
			{
				theByte = aByte[0];
				return true;
			}
			return false;
		}
		public	uint GetNumberOfBytesInRx()
		{
			return _Port.GetNumberOfBytesInRx();
		}
		public	uint GetNumberOfBytesInTx()
		{
			return _Port.GetNumberOfBytesInTx();
		}
		private readonly EBLnetStringBuffer _EBLnetStrings = new EBLnetStringBuffer();
		/// <summary>
		/// When the port is closed, 0 is passed as the pending-byte count instead of querying the
		/// port.
		/// </summary>
		public	string GetNextEBLnetString()
		{
			return _EBLnetStrings.Next(this, IsOpen ? GetNumberOfBytesInRx() : 0);
		}
		/// <summary>
		/// The timer_Tick loop uses this to decide when to stop reading.
		/// </summary>
		public	bool IsRxEmpty()
		{
			return (0==this.GetNumberOfBytesInRx());
		}
		public	void PurgeRx()
		{
			_Port.PurgeRx();
		}
		public	void PurgeTx()
		{
			_Port.PurgeTx();
		}
        #endregion
        #region Properties
        [Browsable(true)]
		[Description("The number of stop bits used for each 'byte'. Set this property to 0 if 1 stopbit is used, to 1 if 1.5 stopbits are used, and to 2 if 2 stopbits are used.")]
        [Category("Misc")]
		public	SerialPort.eStopBits StopBits
		{
			get
			{
				return _Port.StopBits;
			}
			set
			{
				_Port.StopBits = value;
			}
		}
		[Browsable(true)]
		[Description("The number of data bits used for each 'byte'. Possible values are 4-8.")]
		[Category("Misc")]
		public	int ByteSize
		{
			get
			{
				return _Port.ByteSize;
			}
			set
			{
				_Port.ByteSize = value;
			}
		}
		[Browsable(true)]
		[Description("The parity.")]
		[Category("Misc")]
		public	SerialPort.eParity Parity
		{
			get
			{
				return _Port.Parity;
			}
			set
			{
				_Port.Parity = value;
			}
		}
		[Browsable(true)]
		[Description("If this member is true, binary mode is enabled. Windows does not support nonbinary mode transfers, so this property is read-only and set to true.")]
		public 	bool	Binary
		{
			get
			{
				// Read-only and fixed at true.
				return true;
			}
		}
		[Browsable(true), Description("DTR (data-terminal-ready) flow control. This member can be one of the following values. false = Disables the DTR line when the device is opened and leaves it disabled. true = Enables the DTR line when the device is opened and leaves it on. "), Category("Flow control")]
		public	bool DTRFlowControl
		{
			get
			{
				// Reads true only for Enabled, so a Handshaked setting reads false; the setter can
				// choose only Enabled or Disabled.
				return (this._Port.DTRFlowControl==SerialPort.eDTRFlowControl.Enabled);
			}
			set
			{
				_Port.DTRFlowControl = (value ? SerialPort.eDTRFlowControl.Enabled : SerialPort.eDTRFlowControl.Disabled);
			}
		}
		[Browsable(true)]
		[Description("If this property is true, null bytes are discarded when received")]
		public 	bool DiscardReceivedNullBytes
		{
			get
			{
				return _Port.DiscardReceivedNullBytes;
			}
			set
			{
				_Port.DiscardReceivedNullBytes = value;
			}
		}
		[Description("RTS (request-to-send) flow control.")]
		[Browsable(true), Category("Flow control")]
		public	bool RTSFlowControl
		{
			get
			{
				// Reads true only for Enabled, so Handshaked and Toggled both read false; the
				// setter can choose only Enabled or Disabled.
				return (this._Port.RTSFlowControl==SerialPort.eRTSFlowControl.Enabled);
			}
			set
			{
				_Port.RTSFlowControl = (value ? SerialPort.eRTSFlowControl.Enabled : SerialPort.eRTSFlowControl.Disabled);
			}
		}
		[Description("Value (0-255) of the byte used to replace bytes received with a parity error."), Category("Error and event handling"), Browsable(true)]
		public	byte ErrorByte
		{
			get
			{
				return _Port.ErrorByte;
			}
			set
			{
				// Open resets this to 0 through SetupSerialPort.
				_Port.ErrorByte = value;
			}
		}
        #endregion // Properties
    }
}
