using System;
using System.IO.Ports;
using System.ComponentModel;
using BRARINIA.ZENRELIA.Common;

namespace BRARINIA.ZENRELIA.IO
{
    /// <summary>
    /// NewSerialPort uses the .Net 2.0 SerialPort class for communication.
    /// </summary>
    public class NewSerialPort : Component, ILowLevelPort
    {
        /// <summary>
        /// The underlying port is created with the component and never replaced, so the null checks
        /// below never find it null.
        /// </summary>
        readonly System.IO.Ports.SerialPort _Port = new System.IO.Ports.SerialPort();
        int _COMPort;

        /// <summary>
        /// Every diagnostic call in this class goes through this empty method, so those strings are
        /// built but nothing is output.
        /// </summary>
        void Debug(string s)
        {
        }

        /// <summary>
        /// The COM port to open (1 = COM1, 2 = COM2, etc.).
        /// </summary>
        [Description("An integer that specifies which COM port should be used.")]
        [Category("General")]
        [Browsable(true)]
        public int COMPort
        {
            get
            {
                return _COMPort;
            }
            set
            {
                _COMPort = value;
                // Setting COMPort overwrites PortName, for example 3 becomes "COM3"; setting
                // PortName afterwards does not update this number.
                _Port.PortName = string.Format("COM{0}", value);
            }
        }
        private System.ComponentModel.Container components;

        /// <summary>
        /// Construct a new NewSerialPort object and load default setup.
        /// </summary>
        public NewSerialPort(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Construct a new NewSerialPort object and load default setup.
        /// </summary>
        public NewSerialPort()
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Closing first releases the port before base disposal; a port that is already closed
            // is closed again here.
            Close();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// The port.
        /// </summary>
        public System.IO.Ports.SerialPort Port
        {
            get
            {
                return _Port;
            }
        }

        /// <summary>
        /// Gets or sets the name of the port.
        /// </summary>
        /// <value>The name of the port.</value>
        public string PortName
        {
            get
            {
                if (_Port != null)
                {
                    return _Port.PortName;
                }
                return null;
            }
            set
            {
                if (_Port != null)
                {
                    _Port.PortName = value;
                }
            }
        }

        /// <summary>
        /// The communication baud rate.
        /// </summary>
        public int BaudRate
        {
            get
            {
                return _Port.BaudRate;
            }
            set
            {
                _Port.BaudRate = value;
            }
        }

        /// <summary>
        /// Open the serial port connection.
        /// </summary>
        /// <returns>True on successful completion, false otherwise.</returns>
        public bool Open()
        {
            // Open failures from the underlying port are thrown as exceptions rather than
            // reported, so this method only ever returns true.
            _Port.Open();
            Debug("Open()");
            return true;
        }

        /// <summary>
        /// Close the serial port connection.
        /// </summary>
        public void Close()
        {
            _Port.Close();
            Debug("Close()");
        }

        /// <summary>
        /// Check if the port is open.
        /// </summary>
        /// <returns>True if the port is open, false otherwise.</returns>
        public Boolean IsOpen
        {
            get
            {
                if (_Port == null)
                {
                    return false;
                }
                return _Port.IsOpen;
            }
        }

        /// <summary>
        /// Writes the specified data, specifying the number of bytes to send.  For most implementations of 
        /// ILowLevelCommunication, this returns sizeof(Data).
        /// </summary>
        /// <param name="theData">The data to send to the hardware. If the data to be sent is an array, this is
        /// expected to be a pointer to the start of the array</param>
        /// <param name="theLength">The length of the data. If the data being sent is an array, this is the length
        /// of the array.  This value must be greater than 0.</param>
        /// <returns>The number of bytes that were sent over the communication channel by this method call.  If no bytes
        /// were sent, this returns 0.  For most implementations of ILowLevelCommunication, this returns sizeof(Data).
        /// </returns>
        public UInt32 Write(byte[] theData, UInt32 theLength)
        {
            // The length is cast to int; values above int.MaxValue wrap negative and the write
            // below rejects them.
            Debug("Write: " + theData.ToHexString((int)theLength, true));
            _Port.Write(theData, 0, (int)theLength);
            // The requested length is returned as if it were all sent, because the underlying
            // write gives no count.
            return theLength;
        }

        /// <summary>
        /// Read a certain amount of bytes from a buffer. Is the number of bytes available less
        /// than the number requested, the available will be returned.
        /// </summary>
        /// <param name="Data">Pointer to the byte array where data will be returned. The byte array must be at least of size MAX.</param>
        /// <param name="Max">The maximum number of bytes that should be returned.</param>
        /// <returns>The number of bytes actually returned.</returns>
        public UInt32 ReadBuffer(byte[] Data, UInt32 Max)
        {
            // Reading only when bytes are waiting keeps this call from blocking; with an empty
            // buffer it returns 0 at once.
            if (GetNumberOfBytesInRx() > 0)
            {
                // Fewer than Max bytes may be returned, depending on what has arrived so far.
                var tmp = _Port.Read(Data, 0, (int)Max);
                Debug("ReadBuffer: " + Data.ToHexString(tmp, true));
                return (uint)tmp;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// See ILowLevelPort.
        /// </summary>
        /// <param name="theData"></param>
        /// <param name="theLength"></param>
        /// <param name="theTimeOutInMilliSeconds"></param>
        /// <returns></returns>
        public UInt32 TimedOutRead(ref byte[] theData, UInt32 theLength, UInt32 theTimeOutInMilliSeconds)
        {
            // The timeout applies only while this read runs and is reset to infinite afterwards,
            // so other reads keep blocking without limit.
            _Port.ReadTimeout = (int)theTimeOutInMilliSeconds;

            UInt32 numberOfBytesRead = 0;
            try
            {
                // The port read waits until data arrives or the timeout expires.
                numberOfBytesRead = (UInt32)_Port.Read(theData, 0, (int)theLength);
            }
            catch (TimeoutException)
            {
                // Ignore - return the number of bytes read so far
            }
            finally
            {
                _Port.ReadTimeout = System.IO.Ports.SerialPort.InfiniteTimeout;
                // This logs theLength bytes of the buffer even when fewer were read, so stale
                // bytes can appear in the output.
                Debug("TimedOutRead: " + ((Byte[])theData).ToHexString((int)theLength, true));
            }
            return numberOfBytesRead;
        }

        /// <summary>
        /// Send a byte to the serial device.
        /// </summary>
        /// <param name="theByte">The byte.</param>
        /// <returns>True on successful completion, false otherwise.</returns>
        public bool WriteByte(byte theByte)
        {
            // Write always reports the requested length, so this path reports success whenever no
            // exception is thrown.
            if (Write(new byte[] { theByte }, 1) == 1)
            {
                Debug("WriteByte ok: " + new byte[] { theByte }.ToHexString(1, true));
                return true;
            }
            Debug("WriteByte failed: " + new byte[] { theByte }.ToHexString(1, true));
            return false;
        }

        /// <summary>
        /// Read a byte from the serial device.
        /// </summary>
        /// <param name="theByte">The received byte.</param>
        /// <returns>True on successful completion, false otherwise.</returns>
        public bool ReadByte(ref byte theByte)
        {
            var byteArray = new byte[1];
            // False means no byte was waiting; theByte is then left unchanged.
            if (ReadBuffer(byteArray, 1) > 0)
            {
                theByte = byteArray[0];
                Debug("ReadByte ok: " + byteArray.ToHexString(1, true));
                return true;
            }
            Debug("ReadByte failed");
            return false;
        }

        /// <summary>
        /// Ask the serial port how many bytes are left in the input buffer.
        /// </summary>
        /// <returns></returns>
        public UInt32 GetNumberOfBytesInRx()
        {
            // Values come from a non-negative int, so the cast to unsigned is lossless.
            return (UInt32)_Port.BytesToRead;
        }

        private readonly EBLnetStringBuffer _EBLnetStrings = new EBLnetStringBuffer();

        /// <summary>
        /// See ILowLevelPort.
        /// </summary>
        public string GetNextEBLnetString()
        {
            return _EBLnetStrings.Next(this, IsOpen ? GetNumberOfBytesInRx() : 0);
        }

        /// <summary>
        /// Ask the serial port how many bytes are left in the output buffer.
        /// </summary>
        /// <returns></returns>
        public UInt32 GetNumberOfBytesInTx()
        {
            return (UInt32)_Port.BytesToWrite;
        }

        /// <summary>
        /// Check whether the input buffer is empty.
        /// </summary>
        /// <returns></returns>
        public bool IsRxEmpty()
        {
            return GetNumberOfBytesInRx() == 0;
        }

        /// <summary>
        /// Purges Rx.
        /// </summary>
        public void PurgeRx()
        {
            _Port.DiscardInBuffer();
        }

        /// <summary>
        /// Purges Tx.
        /// </summary>
        public void PurgeTx()
        {
            _Port.DiscardOutBuffer();
        }

        /// <summary>
        /// Enumeration for DTR flow control.
        /// </summary>
        public enum eDTRFlowControl
        {
            Disabled,
            Enabled,
            Handshaked,
        }

        /// <summary>
        /// Enumeration for RTS flow control.
        /// </summary>
        public enum eRTSFlowControl
        {
            Disabled,
            Enabled,
            Handshaked,
            Toggled,
        }

        /// <summary>
        /// Enumeration for stop bits.
        /// </summary>
        public enum eStopBits
        {
            One,
            OneAndHalf,
            Two,
        }

        /// <summary>
        /// The number of stop bits used for each "byte". Set this property to 0 if 1 stopbit is used, to 1 if 1.5 stopbits are used,
        /// and to 2 if 2 stopbits are used.
        /// </summary>
        [Description("The number of stop bits used for each 'byte'. Set this property to 0 if 1 stopbit is used, to 1 if 1.5 stopbits are used," +
            " and to 2 if 2 stopbits are used.")]
        [Category("General")]
        [Browsable(true)]
        public StopBits StopBits
        {
            // The Description promises the numbers 0, 1 and 2, but the property takes the
            // framework's StopBits enum and passes it straight to the port.
            get
            {
                return _Port.StopBits;
            }
            set
            {
                _Port.StopBits = value;
            }
        }

        /// <summary>
        /// The number of data bits used for each "byte".
        /// </summary>
        [Description("The number of data bits used for each 'byte'. Possible values are 4-8.")]
        [Category("General")]
        [Browsable(true)]
        public int ByteSize
        {
            get
            {
                return _Port.DataBits;
            }
            set
            {
                // The port validates the range and throws when the value is out of range.
                _Port.DataBits = value;
            }
        }

        /// <summary>
        /// The type of parity used for each "byte".
        /// </summary>
        [Description("The parity.")]
        [Category("General")]
        [Browsable(true)]
        public Parity Parity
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

        /// <summary>
        /// If this member is TRUE, binary mode is enabled. Windows does not support nonbinary mode transfers,
        /// so this property is read-only and set to TRUE.
        /// </summary>
        [Description("If this member is true, binary mode is enabled. Windows does not support nonbinary mode transfers, " +
            "so this property is read-only and set to true.")]
        [Browsable(true)]
        public bool Binary
        {
            get
            {
                // Fixed value: nothing in this class stores or changes binary mode.
                return true;
            }
        }

        /// <summary>
        /// DTR (data-terminal-ready) flow control. This member can be one of the following values.
        /// false = Disables the DTR line when the device is opened and leaves it disabled.
        /// true = Enables the DTR line when the device is opened and leaves it on. 
        /// </summary>
        [Description("DTR (data-terminal-ready) flow control. This member can be one of the following values. " +
            "false = Disables the DTR line when the device is opened and leaves it disabled. " +
            "true = Enables the DTR line when the device is opened and leaves it on. ")]
        [Category("Flow control")]
        [Browsable(true)]
        public bool DTRFlowControl
        {
            get
            {
                return _Port.DtrEnable;
            }
            set
            {
                // A plain line switch that sets the DTR level; it does not select the handshaking
                // modes listed in eDTRFlowControl.
                _Port.DtrEnable = value;
            }
        }
        /// <summary>
        /// If this property is true, null bytes are discarded when received
        /// </summary>
        [Description("If this property is true, null bytes are discarded when received")]
        [Browsable(true)]
        public bool DiscardReceivedNullBytes
        {
            get
            {
                return _Port.DiscardNull;
            }
            set
            {
                _Port.DiscardNull = value;
            }
        }

        /// <summary>
        /// RTS (request-to-send) flow control.
        /// </summary>
        [Description("RTS (request-to-send) flow control.")]
        [Category("Flow control")]
        [Browsable(true)]
        public bool RTSFlowControl
        {
            get
            {
                return _Port.RtsEnable;
            }
            set
            {
                // A plain line switch that sets the RTS level; it does not select the handshaking
                // modes listed in eRTSFlowControl.
                _Port.RtsEnable = value;
            }
        }

        /// <summary>
        /// The value that should be used to replcae bytes that has a parity error
        /// </summary>
        [Description("Value (0-255) of the byte used to replace bytes received with a parity error.")]
        [Category("Error and event handling")]
        [Browsable(true)]
        public byte ErrorByte
        {
            get
            {
                return _Port.ParityReplace;
            }
            set
            {
                _Port.ParityReplace = value;
            }
        }
    }
}
