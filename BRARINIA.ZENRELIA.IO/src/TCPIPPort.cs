namespace BRARINIA.ZENRELIA.IO
{
	using System;
	using System.Diagnostics;

	using System.Net.Sockets;
	using BRARINIA.ZENRELIA.IO;
	using Debug = BRARINIA.ZENRELIA.Debug; // DEBUG

	
	/// <summary>
	/// Summary description for TCPIPPort.
	/// </summary>
	public class TCPIPPort  : System.ComponentModel.Component, ILowLevelPort
	{

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		private string _HostName;
		private int _Port;
		private TcpClient _Client;

		public string HostName
		{
			get { return _HostName ;}
			set { _HostName = value; }
			
			
		}
		public int Port
		{
			get {return _Port;}
			set {_Port = value;}
		}
		public TCPIPPort()
		{	
			// Windows.Forms Class Designer support.
			InitializeComponent();
		}

		public TCPIPPort(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support.
			///
			container.Add(this);

			//
			// Windows.Forms Class Designer support.
			//
			InitializeComponent();
		}


		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		#region ILowLevelPort Members

		public bool Open()
		{
			_Client = new TcpClient();  
			// Connect failures are thrown, so Open never returns false.
			_Client.Connect(_HostName, _Port);
			
			return true;
		}

		public void Close() 
		{
            if (this.IsOpen)
			{
				// The socket is closed before the client; clearing _Client makes IsOpen false and
				// a repeated Close does nothing.
				_Client.Client.Close();
				_Client.Close();
				_Client = null;
			}
		}

		public bool IsOpen
		{
			get
			{ 
				return _Client != null;
			}
		}
		public uint Write(byte[] theData, uint theLength)
		{
			_Client.GetStream().Write(theData, 0, (int)theLength);
			// NetworkStream.Write gives no count, so the requested length is reported.
			return theLength;
		}

		public uint ReadBuffer(byte[] Data, uint Max)
		{
			return (uint)_Client.GetStream().Read(Data, 0, (int)Max);
		}

		/// <summary>
		/// Read a buffer until a given number of bytes. Returns 0 on failure,
		/// timeout, or the number of bytes read						
		/// Note: a 100Hz in 050Dot will send 192 bytes every 10ms
		///       that will bring all the TCP-IP on high load...
		/// </summary>
		public uint TimedOutRead(ref byte[] theData, uint theLength, uint theTimeOutInMilliSeconds)
		{
			int tcwThread2Sleep      = (int)theTimeOutInMilliSeconds;
			int tcwTimeEndInMilliSec = Environment.TickCount + tcwThread2Sleep;

			// Wait until all data is available, or the max timeout is reached
			while ( (Environment.TickCount < tcwTimeEndInMilliSec) && 
				(_Client.Available < theLength) )
			{
				// Outside a running message loop no sleep happens, so the wait keeps polling until
				// the data or the deadline arrives.
				if (System.Windows.Forms.Application.MessageLoop)
					// sleeping 1/10th of the expected time
					// in a loop waiting for the device response
				{
					// With a 500 ms timeout each pass sleeps 50 ms; at 100 ms or less the loop
					// polls without sleeping.
					if (tcwThread2Sleep > 100)
					{
						System.Threading.Thread.Sleep(tcwThread2Sleep/10);						
					}					
				}
			}
			
			// Nothing is read unless the whole block is buffered, so a partial block stays queued
			// for the next call; bytes beyond theLength also stay.
			if (_Client.Available >= theLength)
			{
				return (uint)_Client.GetStream().Read(theData, 0, (int)theLength);
			}
			else
			{
				return 0;
			}
		}

		public bool WriteByte(byte theByte)
		{			
			byte [] byteToWrite = new byte[1] {theByte};

			_Client.GetStream().Write(byteToWrite,0,1);
			return true;
		}
		public bool ReadByte(ref byte theByte)
		{
			byte [] readByte = new byte[1];
			// Read returns 0 once the peer has closed the connection, which is reported as false.
			if (_Client.GetStream().Read(readByte, 0, 1) == 1)
			{
				theByte = readByte[0];
				return true;
			}
						
			return false;
		}

		public uint GetNumberOfBytesInRx()
		{
            // Reports 0 when the port is not open instead of throwing.
            return (_Client != null) ? (uint)_Client.Available : 0;
        }

		public uint GetNumberOfBytesInTx()
		{
            return 0;
		}

		public void PurgeRx()
		{			
		}

		public void PurgeTx()
		{			
		}

        #endregion ILowLevelPort Members

        #region dupe methods

        public void Write(string s)
        {
            throw new NotImplementedException();
        }

        public string GetNextEBLnetString()
        {
            throw new NotImplementedException();
        }

        #endregion dupe methods
    }
}
