/*
 * Reads a ring buffer of fixed-size records from a byte array and exposes the records as messages
 * through the non-generic enumeration pattern. The buffer begins with an 18-byte header. Its
 * little-endian 32-bit fields hold the data region bounds and the log bounds as addresses.
 * EventLogEnumerator subtracts a start offset to turn these into array indices, walks from log
 * start to log end wrapping at the region end, and passes each record to an IMessageFactory.
 * EventLog holds the buffer and layout settings and builds a fresh enumerator on each
 * GetEnumerator call.
 */
using System;
using System.Text;
using BRARINIA.ZENRELIA;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.IMsgDev;
using System.Collections;
using System.Diagnostics;

namespace BRARINIA.ZENRELIA.G2
{
	public class EventLogEnumerator : IEnumerator
	{
		/// <summary>
		/// Raw buffer including the header; every position property rereads it on each access.
		/// </summary>
		byte[] mData;
		/// <summary>
		/// Array index of the current record, or Int32.MaxValue when not positioned (before the
		/// first MoveNext or after the last record).
		/// </summary>
		int CurrentPos;
		const int SizeOfHeader = 18;		// first buffer entry is guard byte
		IMessageFactory _MessageFactory;

		int _StartOffset;
		int _MessageSize;
		int _MaxNumberOfMessages;
		/// <summary>
		/// Counts advances since Reset; MoveNext gives up once it exceeds the buffer length, which
		/// bounds the walk even if LogEnd is never hit exactly.
		/// </summary>
		int _StepCount;

		/// <summary>
		/// Little-endian read: bytes 10 27 00 00 (hex) give 10000.
		/// </summary>
		int ToInt( byte[] D, int Offset )
		{
			return D[Offset+3]<<24|D[Offset+2]<<16|D[Offset+1]<<8|D[Offset];
		}

		int DataStart
		{
			// Stored address at offset 2, made array-relative, plus the header bytes; with
			// StartOffset 19998 and a stored 19998 this is 18.
			get { return ToInt(mData, 2)-_StartOffset+SizeOfHeader; }
		}

		int DataEnd
		{
			// Offsets 6, 10 and 14 hold the data end, log start and log end addresses; subtracting
			// the start offset makes them array indices.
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
		/// <summary>
		/// Only reported in the trace written when Current fails.
		/// </summary>
		bool Wrapped
		{
			get { return LogStart>=LogEnd; }
		}

		public EventLogEnumerator( byte[] theData, IMessageFactory MsgFactory )
		{
			mData       = theData;
			_StartOffset  = 0;
			_MessageSize  = 0;
			_MaxNumberOfMessages = 0;
			_MessageFactory = MsgFactory;

			Reset();
			// The returned string is discarded, but the call still reads header bytes 2 to 17, so
			// a shorter buffer throws here.
			Debug();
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
		/// Lists the settings and derived positions, then every buffer byte as two decimal digits,
		/// eight per line; a byte of 7 prints as "07 ".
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

		public EventLogEnumerator( byte[] theData, IMessageFactory MsgFactory, 
			                       int StartOffset, int theMessageSize, int theMaxNumberOfMessages )
		{
			mData       = theData;
			_StartOffset  = StartOffset;
			_MessageSize  = theMessageSize;
			_MaxNumberOfMessages = theMaxNumberOfMessages;
			_MessageFactory = MsgFactory;

			Reset();

			DebugWrite();
		}

		public void Reset()
		{

			// Int32.MaxValue is the sentinel that MoveNext and Current treat as not positioned.
			CurrentPos = Int32.MaxValue;
			_StepCount = 0;
		}

		public bool MoveNext()
		{
			if ( CurrentPos == Int32.MaxValue )
			{
				// Treated as empty only if both bounds sit at DataStart and header byte 1 is zero;
				// with byte 1 nonzero the same bounds are iterated instead.
				if ( LogStart == DataStart && LogEnd == DataStart && mData[1]==0 ) 
				{
					return false;  // empty log.
				}
				CurrentPos = LogStart;
				return true;
			}

				
			// Trace: DataStart 18, DataEnd 78, size 20, LogStart 58, LogEnd 38 gives 58, then 78
			// wraps to 18, then 38 equals LogEnd and iteration ends.
			CurrentPos += _MessageSize;
			
			if ( ++_StepCount > mData.Length )
			{
				CurrentPos = Int32.MaxValue;
				return false;
			}

			if ( CurrentPos>= DataEnd )
			{
				CurrentPos = DataStart;
			}
			if ( CurrentPos == LogEnd )
			{
				CurrentPos = Int32.MaxValue;
				return false;
			}

			return true;
		}

		public object Current
		{
			get 
			{
				// Check for valid current byte
				byte[] msg = new byte[_MessageSize+1];
				// Element 0 carries the message size, ahead of the record bytes.
				msg[0] = (byte)_MessageSize;
				int MsgPos = 0;

				int CP = CurrentPos;

				try
				{
					// Reading while not positioned throws here; this and any copy error are caught
					// below, so the property returns null rather than throwing.
					if ( CurrentPos == Int32.MaxValue ) throw new System.InvalidOperationException();

					while (MsgPos < _MessageSize)
					{
						msg[MsgPos+1] = mData[CP];
						MsgPos++; CP++;
						// A record that runs past the region end continues at DataStart.
						if ( CP > DataEnd ) CP = DataStart;
					}

					return _MessageFactory.CreateMessageNoCheck( msg );
				}
				catch ( Exception e )
				{
					System.Diagnostics.Trace.WriteLine( e.Message );
					System.Diagnostics.Trace.WriteLine( e.Source );
					System.Diagnostics.Trace.WriteLine( e.StackTrace );
					System.Diagnostics.Trace.WriteLine( string.Format( "Current pos: {0}", CurrentPos ) );
					System.Diagnostics.Trace.WriteLine( string.Format( "Wrapped:     {0}", Wrapped ) );
					return null;
				}
			}
		}
	}



	/// <summary>
	/// Each GetEnumerator call builds a new enumerator, so repeated foreach loops each start again
	/// from the log start.
	/// </summary>
	public class EventLog : IEnumerable
	{
		byte[] mData;
		int _StartOffset;
		int _MessageSize;
		int _MaxNumberOfMessages;
		IMessageFactory _MessageFactory;

		public byte[] Data
		{
			get { return mData; }
			// A replaced buffer is seen only by enumerators created afterwards.
			set { mData = value; }
		}

		/// <summary>
		/// Leaves the factory unset and the message size zero.
		/// </summary>
		public EventLog( byte[] theData )
		{
			mData = theData;
			_StartOffset = 0;
		}

		public EventLog( byte[] theData, IMessageFactory MsgFactory, 
			             int StartOffset, int theMessageSize, int theMaxNumberOfMessages )
		{
			mData = theData;
			_StartOffset            = StartOffset;
			_MessageSize            = theMessageSize;
			_MaxNumberOfMessages    = theMaxNumberOfMessages;
			_MessageFactory         = MsgFactory;
		}

		/// <summary>
		/// Builds a temporary enumerator only to reuse its dump; constructing it also writes the
		/// trace banner.
		/// </summary>
		public string Debug()
		{
			EventLogEnumerator retValue = new EventLogEnumerator( mData, _MessageFactory,
			                                                    _StartOffset, _MessageSize, _MaxNumberOfMessages );
			return retValue.Debug();
		}

		public IEnumerator GetEnumerator()
		{
			return new EventLogEnumerator(mData, _MessageFactory, _StartOffset, _MessageSize, _MaxNumberOfMessages);
		}

	}
}
