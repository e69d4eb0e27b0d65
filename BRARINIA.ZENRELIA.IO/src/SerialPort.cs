using System;
using Ports = global::System.IO.Ports;

namespace BRARINIA.ZENRELIA.IO
{
	/// <summary>
	/// A COM port with the settings of a Windows device control block (DCB), as the sniffer port
	/// and SerialPortSettings set them. It runs on System.IO.Ports.SerialPort: COM port n is "COMn"
	/// on Windows and /dev/ttyS(n-1) elsewhere. Settings that port has no counterpart for (the
	/// XON/XOFF limits and characters, EOF/event characters, DSR sensitivity, abort on error) are
	/// kept as given.
	/// </summary>
	public class SerialPort
	{
		public enum eDTRFlowControl
		{
			Disabled,
			Enabled,
			Handshaked
		}

		public enum eRTSFlowControl
		{
			Disabled,
			Enabled,
			Handshaked,
			Toggle
		}

		public enum eParity
		{
			None,
			Odd,
			Even,
			Mark,
			Space
		}

		public enum eStopBits
		{
			One,
			OnePointFive,
			Two
		}

		private readonly Ports.SerialPort _Port = new Ports.SerialPort();

		public int COMPort { get; set; } = 1;

		public int BaudRate { get; set; } = 9600;

		public int ByteSize { get; set; } = 8;

		public eParity Parity { get; set; } = eParity.None;

		public eStopBits StopBits { get; set; } = eStopBits.One;

		public bool CheckParity { get; set; }

		public eDTRFlowControl DTRFlowControl { get; set; } = eDTRFlowControl.Enabled;

		public eRTSFlowControl RTSFlowControl { get; set; } = eRTSFlowControl.Enabled;

		public bool OutXCtsFlow { get; set; }

		public bool OutXDsrFlow { get; set; }

		public bool DSRSensitivity { get; set; }

		public bool TXContinueOnXOff { get; set; }

		public bool TXFlowControl { get; set; }

		public bool RXFlowControl { get; set; }

		public ushort RXOnLimit { get; set; }

		public ushort RXOffLimit { get; set; }

		public byte XXOnChar { get; set; }

		public byte XXOffChar { get; set; }

		public bool UseErrorChar { get; set; }

		public byte ErrorByte { get; set; }

		public bool DiscardReceivedNullBytes { get; set; }

		public byte EOFChar { get; set; }

		public byte EventChar { get; set; }

		public bool AbortOnError { get; set; }

		public bool IsOpen => _Port.IsOpen;

		/// <summary>The device name of COMPort on this system.</summary>
		public string PortName => Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX
			? "/dev/ttyS" + (COMPort - 1)
			: "COM" + COMPort;

		/// <summary>Opens the port with the settings as they are now.</summary>
		public void Open()
		{
			_Port.PortName = PortName;
			_Port.BaudRate = BaudRate;
			_Port.DataBits = ByteSize;
			_Port.Parity = (Ports.Parity)Parity;
			_Port.StopBits = StopBits == eStopBits.Two ? Ports.StopBits.Two
				: StopBits == eStopBits.OnePointFive ? Ports.StopBits.OnePointFive : Ports.StopBits.One;
			bool rtscts = OutXCtsFlow || RTSFlowControl == eRTSFlowControl.Handshaked;
			bool xonxoff = TXFlowControl || RXFlowControl;
			_Port.Handshake = rtscts && xonxoff ? Ports.Handshake.RequestToSendXOnXOff
				: rtscts ? Ports.Handshake.RequestToSend
				: xonxoff ? Ports.Handshake.XOnXOff : Ports.Handshake.None;
			_Port.DtrEnable = DTRFlowControl == eDTRFlowControl.Enabled;
			if (!rtscts)
			{
				_Port.RtsEnable = RTSFlowControl == eRTSFlowControl.Enabled;
			}
			_Port.DiscardNull = DiscardReceivedNullBytes;
			_Port.ParityReplace = UseErrorChar ? ErrorByte : (byte)'?';
			_Port.Open();
		}

		public void Close()
		{
			_Port.Close();
		}

		public void Write(byte[] theData, uint theLength)
		{
			_Port.Write(theData, 0, (int)theLength);
		}

		/// <summary>Reads what has arrived, at most Max bytes, without waiting.</summary>
		public int Read(byte[] Data, int Max)
		{
			int n = Math.Min(_Port.BytesToRead, Max);
			return n > 0 ? _Port.Read(Data, 0, n) : 0;
		}

		/// <summary>
		/// Reads theLength bytes into theData, waiting at most theTimeOutInMilliSeconds for each;
		/// returns how many came.
		/// </summary>
		public uint TimedOutRead(ref byte[] theData, uint theLength, uint theTimeOutInMilliSeconds)
		{
			_Port.ReadTimeout = (int)theTimeOutInMilliSeconds;
			uint count = 0;
			try
			{
				while (count < theLength)
				{
					count += (uint)_Port.Read(theData, (int)count, (int)(theLength - count));
				}
			}
			catch (TimeoutException)
			{
			}
			return count;
		}

		public uint GetNumberOfBytesInRx()
		{
			return (uint)_Port.BytesToRead;
		}

		public uint GetNumberOfBytesInTx()
		{
			return (uint)_Port.BytesToWrite;
		}

		public void PurgeRx()
		{
			_Port.DiscardInBuffer();
		}

		public void PurgeTx()
		{
			_Port.DiscardOutBuffer();
		}
	}
}
