/*
 * Decodes device event log images into message lists. EventLogEnumerator walks one ring buffer
 * whose 18-byte header holds little-endian addresses of the data region and log bounds, and it
 * returns each fixed-size record as a message from an IMessageFactory. EventLogIterator wraps one
 * such enumerator for foreach. EventLog, EventLog128, EventLogWeb and EventLogAustria each take a
 * whole image through the Data setter and parse it into a layout struct. For each sub-log they
 * build an iterator with that log's address base, record size and capacity, and refill a list from
 * it. The classes that check a checksum refill their lists only when a CRC16 over the image
 * matches the stored value.
 */
using System;
using System.Text;
using BRARINIA.ZENRELIA;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.Common;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;
using BRARINIA.ZENRELIA.IMsgDev;
using System.Diagnostics;
using System.Collections;
using BRARINIA.ZENRELIA.SSD.G3.V7;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using BRARINIA.ZENRELIA.SSD.G3.V3;



namespace BRARINIA.ZENRELIA.G3
{
	public class EventLogEnumerator : IEnumerator
	{
		byte[] mData;
		/// <summary>
		/// Index of the current record, or int.MaxValue while not positioned.
		/// </summary>
		int CurrentPos;
		const int SizeOfHeader = 18;		// first buffer entry is guard byte
		IMessageFactory _MessageFactory;

		int _StartOffset;
		int _MessageSize;
		int _MaxNumberOfMessages;
		/// <summary>
		/// Advances since Reset; once it exceeds the buffer length MoveNext stops, even if LogEnd
		/// is never landed on.
		/// </summary>
		int _StepCount;

		/// <summary>
		/// Little-endian read: bytes 20 4E 00 00 (hex) give 20000.
		/// </summary>
		int ToInt( byte[] D, int Offset )
		{
			return D[Offset+3]<<24|D[Offset+2]<<16|D[Offset+1]<<8|D[Offset];
		}

		int DataStart
		{
			// Data start address from offset 2, made array-relative, plus the 18 header bytes.
			get { return ToInt(mData, 2)-_StartOffset+SizeOfHeader; }
		}

		int DataEnd
		{
			// Offsets 6, 10 and 14 hold data end, log start and log end addresses; the start
			// offset converts each into an index of this sub-log's array.
			get { return ToInt(mData, 6)-_StartOffset; }
		}

		int LogStart
		{
			get { return ToInt(mData, 10)-_StartOffset; }
		}

		int LogEnd
		{
			get { return ToInt(mData, 14)-_StartOffset; }
		}
		bool Wrapped
		{
			get { return LogStart>=LogEnd; }
		}

		/// <summary>
		/// Leaves the factory null and the message size zero.
		/// </summary>
		public EventLogEnumerator( byte[] theData )
		{
			mData       = theData;
			_StartOffset  = 0;
			_MessageSize  = 0;
			_MaxNumberOfMessages = 0;

			Reset();
			DebugWrite();

		}
		private void DebugWrite()
		{
			Trace.WriteLine( "+++++++++++++++++++++++++++++++++++++++" );
			Trace.WriteLine( "+ New EventLogEnumerator              +" );
			Trace.WriteLine( "+                                     +" );
			Trace.WriteLine( string.Format( "+ Start offset: {0:00000000}              +", _StartOffset ) );
			Trace.WriteLine( string.Format( "+ Message size: {0:00000000}              +", _MessageSize ) );
			Trace.WriteLine( string.Format( "+ Max num msg:  {0:00000000}              +", _MaxNumberOfMessages ) );
			Trace.WriteLine( string.Format( "+ LogStart:     {0:00000000}              +", LogStart ) );
			Trace.WriteLine( string.Format( "+ LogEnd:       {0:00000000}              +", LogEnd) );
			Trace.WriteLine( string.Format( "+ DataStart:    {0:00000000}              +", DataStart) );
			Trace.WriteLine( string.Format( "+ DataEnd:      {0:00000000}              +", DataEnd) );
			Trace.WriteLine( "+                                     +" );
			Trace.WriteLine( "+++++++++++++++++++++++++++++++++++++++" );
		}

		/// <summary>
		/// Dumps the settings and positions, then every byte as two decimal digits, eight per line.
		/// </summary>
		public string Debug()
		{
			StringBuilder res = new StringBuilder();
			res.Append( string.Format( "Start offset: {0}\r\n", _StartOffset ) );
			res.Append( string.Format( "Message size: {0}\r\n", _MessageSize ) );
			res.Append( string.Format( "Max num msg:  {0}\r\n", _MaxNumberOfMessages ) );
			res.Append( string.Format( "LogStart:     {0}\r\n", LogStart ) );
			res.Append( string.Format( "LogEnd:       {0}\r\n", LogEnd) );
			res.Append( string.Format( "DataStart:    {0}\r\n", DataStart) );
			res.Append( string.Format( "DataEnd:      {0}\r\n", DataEnd) );

			int i = 0;
			while ( i< mData.Length )
			{
				res.Append( string.Format ( "{0:00} ", mData[i++]) );
				if ( i % 8 == 0 ) res.Append( "\r\n" );
			}

			return res.ToString();
		}

		public EventLogEnumerator( byte[] theData, IMessageFactory MessageFactory, 
			                       int StartOffset, int theMessageSize, int theMaxNumberOfMessages )
		{
			mData       = theData;
			_StartOffset  = StartOffset;
			_MessageSize  = theMessageSize;
			_MaxNumberOfMessages = theMaxNumberOfMessages;
			_MessageFactory = MessageFactory;

			Reset();

			DebugWrite();
		}

		public void Reset()
		{
			// Sentinel read by MoveNext to restart from LogStart and by Current to refuse reading.
			CurrentPos = Int32.MaxValue;
			_StepCount = 0;
		}

		protected bool IsEmptyOrFull
		{
			// True when the log start address at offset 10 equals the data start address at offset
			// 2, because DataStart adds the 18 header bytes back; with both stored as 19998 and
			// offset 19998 the values are 18 and 0.
			get { return ( DataStart - LogStart == SizeOfHeader ); }
		}

		protected bool IsNotFull
		{
			// Header byte 1 of zero, together with IsEmptyOrFull, makes MoveNext report an empty
			// log.
			get { return mData[1] == 0 ; }
		}

		public bool MoveNext()
		{
			if ( CurrentPos == Int32.MaxValue )
			{
				if ( IsEmptyOrFull && IsNotFull )  // Cannot compare with Logend because it might be equal if the buffer is full.
				{
					return false;
				}
				CurrentPos = LogStart;
				return true;
			}

			// Advance one record, wrap to DataStart at or past DataEnd, and stop when the position
			// lands on LogEnd.
			CurrentPos += _MessageSize;

			if ( ++_StepCount > mData.Length )
			{
				CurrentPos = int.MaxValue;
				return false;
			}

			if ( CurrentPos >= DataEnd )
			{
				CurrentPos = DataStart;
			}
			// Only an exact match ends the walk, so LogEnd must lie a whole number of records from
			// LogStart; otherwise the step guard ends it.
			if ( CurrentPos == LogEnd )
			{
				CurrentPos = int.MaxValue;
				return false;
			}
			else
			{
			    return true;
			}
		}

		public object Current
		{
			get 
			{
				// Check for valid current byte
				byte[] msg = new byte[_MessageSize+1];
				// Element 0 holds the total array length, e.g. 21 for 20-byte records, followed by
				// the record bytes.
				msg[0] = (byte)(_MessageSize+1);
				int MsgPos = 0;

				int CP = CurrentPos;
                try
                {
                    // This and any copy error are caught below; the property then traces the error
                    // and returns null.
                    if (CurrentPos == Int32.MaxValue) throw new System.InvalidOperationException();
                    while (MsgPos < _MessageSize)
                    {
                        msg[MsgPos + 1] = mData[CP];
                        MsgPos++; CP++;
                        // A record crossing the region end continues at DataStart.
                        if (CP > DataEnd) CP = DataStart;
                    }
                    return _MessageFactory.CreateMessageNoCheck(msg);
                }
                catch (Exception e)
                {
                    System.Diagnostics.Trace.WriteLine(e.Message);
                    System.Diagnostics.Trace.WriteLine(e.Source);
                    System.Diagnostics.Trace.WriteLine(e.StackTrace);
                    System.Diagnostics.Trace.WriteLine(string.Format("Current pos: {0}", CurrentPos));
                    System.Diagnostics.Trace.WriteLine(string.Format("Wrapped:     {0}", Wrapped));
                    return null;

                }
			}
		}
	}

	/// <summary>
	/// Every GetEnumerator call returns the same enumerator, so loops over one iterator share its
	/// position and step count; SetData builds a new iterator for each list.
	/// </summary>
	public class EventLogIterator : IEnumerable
	{
		EventLogEnumerator _EventLogEnumerator;
		public EventLogIterator(  byte[] theData, IMessageFactory MessageFactory, 
                                  int StartOffset, int theMessageSize, int theMaxNumberOfMessages )
		{
			// Created at once, so the trace banner is written when the iterator is constructed.
			_EventLogEnumerator = new EventLogEnumerator( theData, MessageFactory, 
				StartOffset, theMessageSize, theMaxNumberOfMessages );
		}

		public IEnumerator GetEnumerator()
		{
			return _EventLogEnumerator;
		}
	}

	public class EventLog : IEventLog
	{
		protected IMessageFactory _MessageFactory;
		protected byte[] _Data;
		/// <summary>
		/// Result of the last CompareChecksums; SetData refreshes the lists only when it is true.
		/// </summary>
		protected bool _ChecksumOK;

		protected List<IMessage> _Alarms = new List<IMessage>();
		protected List<IMessage> _Interlockings = new List<IMessage>();	
		protected List<IMessage> _General = new List<IMessage>();
		protected List<IMessage> _All = new List<IMessage>();

		public EventLog( IMessageFactory MessageFactory )
		{
			_MessageFactory = MessageFactory;
		}
		public byte[] Data
		{
			get { return _Data; }
			// Assigning an image parses it and rebuilds the lists before returning.
			set { SetData( value ); }
		}

		/// <summary>
		/// Clears L, then keeps only items for which the factory's IsRealMessage returns true.
		/// </summary>
		protected void PopulateList( List<IMessage> L, EventLogIterator It )
		{
			L.Clear();
			foreach ( IMessage M in It )
			{
				if ( _MessageFactory.IsRealMessage( M ) ) 
				L.Add( M );
			}
		}

		protected virtual void SetData( byte[] value )
		{
			_Data = value;

			// Log.FromBytes supplies the three sub-log arrays and the stored checksum.
			Log log = Log.FromBytes( _Data );
			
			CompareChecksums( log );
			// On a mismatch the lists are left untouched and keep the contents from the previous
			// image.
			if (ChecksumOK)
			{
				// Bases 0, 19998 and 39996 turn each sub-log's stored addresses into indices of
				// its own array; records are 20 bytes, and the capacity 999 only appears in trace
				// output.
				PopulateList( _General,      new EventLogIterator( log.GeneralLog,     _MessageFactory, 0,     20, 999 ) );
				PopulateList( _Alarms,       new EventLogIterator( log.AlarmLog,       _MessageFactory, 19998, 20, 999 ) );
				PopulateList( _Interlockings,new EventLogIterator( log.InterlockingLog,_MessageFactory, 39996, 20, 999 ) );
			}
		}

		private void CompareChecksums( Log log )
		{
			// The CRC covers the first S-2 bytes of _Data, S being the marshalled size of the Log
			// struct; e.g. S of 60000 covers bytes 0 to 59997.
			int S = Marshal.SizeOf( log );
			ushort computed = Tools.CRC16( _Data, 0, S-2 );  
			Trace.WriteLine( string.Format( "Eventlog computed checksum: {0}, received {1}", computed, log.Checksum ) );

			_ChecksumOK = ( computed == log.Checksum );
		}

		public bool ChecksumOK { get { return _ChecksumOK;  } }

		// Message lists
		public List<IMessage> Alarm { get { return _Alarms; } }
		/// <summary>
		/// Constant for this layout.
		/// </summary>
		public bool           HasInterlockingLog { get { return true; } }
		public List<IMessage> Interlocking { get { return _Interlockings; } }
		public List<IMessage> General { get { return _General; } }
		public List<IMessage> All { get { return _All; } }
		public List<IMessage> Fault { get { throw new NotImplementedException(); } }
		public List<IMessage> LEDTest { get { throw new NotImplementedException(); } }
	}

	/// <summary>
	/// Same flow as EventLog for the System128 V7 layout, with capacity 500 and sub-log bases 0,
	/// 10018 and 20036.
	/// </summary>
	public class EventLog128: EventLog
	{
		public EventLog128( IMessageFactory MessageFactory ) : base( MessageFactory )
		{
		}

		protected override void SetData( byte[] value )
		{
			_Data = value;

			BRARINIA.ZENRELIA.SSD.System128.V7.Log log = BRARINIA.ZENRELIA.SSD.System128.V7.Log.FromBytes( _Data );
			
			// Calls this class's own CompareChecksums, since the base one is private and takes the
			// other Log type.
			CompareChecksums( log );
			if (ChecksumOK)
			{
				PopulateList( _General,      new EventLogIterator( log.GeneralLog,       _MessageFactory,     0, 20, 500 ) );
				PopulateList( _Alarms,       new EventLogIterator( log.AlarmLog,         _MessageFactory, 10018, 20, 500 ) );
				PopulateList( _Interlockings,new EventLogIterator( log.InterlockingLog,  _MessageFactory, 20036, 20, 500 ) );
			}
		}

		private void CompareChecksums( BRARINIA.ZENRELIA.SSD.System128.V7.Log log )
		{
			int S = Marshal.SizeOf( log );
			ushort computed = Tools.CRC16( _Data, 0, S-2 );  
			Trace.WriteLine( string.Format( "Eventlog computed checksum: {0}, received {1}", computed, log.Checksum ) );

			_ChecksumOK = ( computed == log.Checksum );
		}



	}

	/// <summary>
	/// Web layout with no checksum: ChecksumOK is always true, and the lists are rebuilt on every
	/// assignment.
	/// </summary>
	public class EventLogWeb: IEventLog
	{
		protected IMessageFactory _MessageFactory;
		protected byte[] _Data;

		protected List<IMessage> _Alarms = new List<IMessage>();
		protected List<IMessage> _Interlockings = new List<IMessage>();	
		protected List<IMessage> _General = new List<IMessage>();
		protected List<IMessage> _All = new List<IMessage>();

		public EventLogWeb( IMessageFactory MessageFactory )
		{
			_MessageFactory = MessageFactory;
		}
		public byte[] Data
		{
			get { return _Data; }
			set { SetData( value ); }
		}

		/// <summary>
		/// Adds every item without IsRealMessage filtering, including the nulls that Current
		/// returns when a record cannot be read.
		/// </summary>
		protected void PopulateList( List<IMessage> L, EventLogIterator It )
		{
			L.Clear();
			foreach ( IMessage M in It )
			{
				L.Add( M ); 
			}
		}

		protected virtual void SetData( byte[] value )
		{
			_Data = value;

			WebEventLog log = WebEventLog.FromBytes( _Data );
			
			// Record sizes differ per sub-log here: 38, 41 and 40 bytes, with bases 0, 37980 and
			// 78957.
			PopulateList( _General,      new EventLogIterator( log.GeneralLog,     _MessageFactory, 0,     38, 999 ) );
			PopulateList( _Alarms,       new EventLogIterator( log.AlarmLog,       _MessageFactory, 37980, 41, 999 ) );
			PopulateList( _Interlockings,new EventLogIterator( log.InterlockingLog,_MessageFactory, 78957, 40, 999 ) );
		}


		// Message lists
		public List<IMessage> Alarm { get { return _Alarms; } }
		public bool           HasInterlockingLog { get { return true; } }
		public List<IMessage> Interlocking { get { return _Interlockings; } }
		public List<IMessage> General { get { return _General; } }
		public List<IMessage> All { get { return _All; } }
		public List<IMessage> Fault { get { throw new NotImplementedException(); } }
		public List<IMessage> LEDTest { get { throw new NotImplementedException(); } }

		public bool ChecksumOK
		{
			get { return true; }
		}
	}

	/// <summary>
	/// Layout with general and alarm logs only; Interlocking throws and HasInterlockingLog reports
	/// false.
	/// </summary>
	public class EventLogAustria:IEventLog
	{
		protected IMessageFactory _MessageFactory;
		protected byte[] _Data;
		protected bool _ChecksumOK;

		protected List<IMessage> _Alarms = new List<IMessage>();
		protected List<IMessage> _General = new List<IMessage>();
		protected List<IMessage> _All = new List<IMessage>();

		public EventLogAustria( IMessageFactory MessageFactory )
		{
			_MessageFactory = MessageFactory;
		}
		public byte[] Data
		{
			get { return _Data; }
			set { SetData( value ); }
		}

		protected void PopulateList( List<IMessage> L, EventLogIterator It )
		{
			L.Clear();
			foreach ( IMessage M in It )
			{
				if ( _MessageFactory.IsRealMessage( M ) ) 
					L.Add( M );
			}
		}

		protected virtual void SetData( byte[] value )
		{
			_Data = value;

			AustrianLog log = AustrianLog.FromBytes( _Data );
			
			CompareChecksums( log );
			// On a mismatch the two lists keep their earlier contents.
			if (ChecksumOK)
			{
				PopulateList( _General,      new EventLogIterator( log.GeneralLog, _MessageFactory, 0,     20, 999 ) );
				// The capacity 2000 for alarms, like 999 for general, is only reported in the
				// enumerator's trace output.
				PopulateList( _Alarms,       new EventLogIterator( log.AlarmLog,   _MessageFactory, 19998, 20, 2000 ) );
			}
		}

		private void CompareChecksums( AustrianLog log )
		{
			// CRC over the first S-2 bytes, S being the marshalled size of AustrianLog.
			int S = Marshal.SizeOf( log );
			ushort computed = Tools.CRC16( _Data, 0, S-2 );  
			Trace.WriteLine( string.Format( "Eventlog computed checksum: {0}, received {1}", computed, log.Checksum ) );

			_ChecksumOK = ( computed == log.Checksum );
		}

		public bool ChecksumOK { get { return _ChecksumOK;  } }

		// Message lists
		public List<IMessage> Alarm { get { return _Alarms; } }
		public bool           HasInterlockingLog { get { return false; } }
		public List<IMessage> Interlocking { get { throw new NotImplementedException(); } }
		public List<IMessage> General { get { return _General; } }
		public List<IMessage> All { get { return _All; } }
		public List<IMessage> Fault { get { throw new NotImplementedException(); } }
		public List<IMessage> LEDTest { get { throw new NotImplementedException(); } }
	}

}
