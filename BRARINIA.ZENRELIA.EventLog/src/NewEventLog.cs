/*
 * Decodes an event log image whose layout comes entirely from constructor parameters. Assigning
 * Data first checks a CRC16 over the log area. It then cuts out the general, alarm and optional
 * interlocking sub-logs as consecutive regions, each ending where the next begins and the last
 * ending at the buffer size. Each region has its own 18-byte header with a wrap flag and log start
 * and end pointers. Populate linearizes each ring oldest part first and slices it into fixed-size
 * records that the factory turns into messages.
 */
using System;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.Common;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;
using BRARINIA.ZENRELIA.IMsgDev;
using System.Collections.Generic;
using System.Diagnostics;


namespace BRARINIA.ZENRELIA
{
	public class NewEventLog : IEventLog
	{
		/// <summary>
		/// Length of the log area after StartLogData; the last sub-log ends there and the stored
		/// checksum follows it.
		/// </summary>
		private int SizeOfLogBuffer;
		/// <summary>
		/// Offset of the log area in the image; sub-log starts and the stored header pointers are
		/// relative to it.
		/// </summary>
		private int StartLogData;

		private int StartGeneralLog;
		private int StartAlarmLog;
		private int StartInterlockingLog;

		private int NumberOfMessagesGeneralLog;
		private int NumberOfMessagesAlarmLog;
		private int NumberOfMessagesInterlockingLog;

		private int SizeOfMessageGeneralLog;
		private int SizeOfMessageAlarmLog;
		private int SizeOfMessageInterlockingLog;

		private IMessageFactory _MessageFactory;

		private bool _HasInterlockingLog;

		/// <summary>
		/// Little-endian read: bytes 10 27 00 00 (hex) give 10000.
		/// </summary>
		private int ToInt( byte[] D, int Offset )
		{
			return D[Offset+3]<<24|D[Offset+2]<<16|D[Offset+1]<<8|D[Offset];
		}

		public NewEventLog(IMessageFactory messageFactory, 
			int sizeOfLogBuffer, int startLogData, int startGeneralLog, int startAlarmLog, int startInterlockingLog,
			int numberOfMessagesGeneralLog, int numberOfMessagesAlarmLog, int numberOfMessagesInterlockingLog,
			int sizeOfMessageGeneralLog, int sizeOfMessageAlarmLog, int sizeOfMessageInterlockingLog,
			bool fHasInterlockingLog = true
			)
		{
			this._MessageFactory = messageFactory;
			this.SizeOfLogBuffer = sizeOfLogBuffer;
			this.StartLogData = startLogData;
			this.StartGeneralLog = startGeneralLog;
			this.StartAlarmLog = startAlarmLog;
			this.StartInterlockingLog = startInterlockingLog;
			this.NumberOfMessagesGeneralLog = numberOfMessagesGeneralLog;
			this.NumberOfMessagesAlarmLog = numberOfMessagesAlarmLog;
			this.NumberOfMessagesInterlockingLog = numberOfMessagesInterlockingLog;
			this.SizeOfMessageGeneralLog = sizeOfMessageGeneralLog;
			this.SizeOfMessageAlarmLog = sizeOfMessageAlarmLog;
			this.SizeOfMessageInterlockingLog = sizeOfMessageInterlockingLog;
			this._HasInterlockingLog = fHasInterlockingLog;
		}

		public byte[] Data
		{
			// The image is not kept, so only the setter is usable.
			get { throw new NotImplementedException(); }
			set { AssignData( value );  }
		}

		/// <summary>
		/// Lists are replaced on every assignment, and a failed checksum makes them empty.
		/// Interlocking is left unchanged when the layout has no interlocking log.
		/// </summary>
		private void AssignData( byte[] value )
		{
			CompareChecksums( value );

			General = Populate( value, StartGeneralLog, StartAlarmLog, SizeOfMessageGeneralLog );
			 
			Alarm = Populate( value, StartAlarmLog, StartInterlockingLog, SizeOfMessageAlarmLog );

			if (_HasInterlockingLog)
			{
				Interlocking = Populate( value, StartInterlockingLog, SizeOfLogBuffer, SizeOfMessageInterlockingLog );
			}
		}

		private void CompareChecksums( byte[] value )
		{
			// Covers bytes from 0 up to the end of the log area; the stored value is the next two
			// bytes, read in machine byte order. The image must therefore be at least StartLogData
			// + SizeOfLogBuffer + 2 bytes long.
			ushort computed = Tools.CRC16( value, 0, StartLogData + SizeOfLogBuffer );
			ushort received = BitConverter.ToUInt16( value, StartLogData + SizeOfLogBuffer );
			Trace.WriteLine( string.Format( "NewEventlog computed checksum: {0:X4}, received {1:X4}", computed, received ) );

			ChecksumOK = ( computed == received );
		}

		private List<IMessage> Populate( byte[] value, int startlog, int endlog, int msgsize )
		{
			List<IMessage> L = new List<IMessage>();
			// An empty list results when the checksum failed or the region has zero length.
			if (ChecksumOK && startlog != endlog )
			{
				// Are we wrapped?
				bool wrapped   = value[startlog+StartLogData+1]>0;
				// Header pointers are relative to StartLogData, so it is added back to get image
				// indices.
				int LogStart   = ToInt( value, startlog+StartLogData+10 )+StartLogData;
				int LogEnd     = ToInt( value, startlog+StartLogData+14 )+StartLogData;
				int RegionStart = startlog+StartLogData+18;
				int RegionEnd   = endlog+StartLogData;
				// A region beyond the image, or pointers outside the record area, yield an empty
				// list.
				if ( RegionEnd > value.Length ||
				     LogStart < RegionStart || LogStart > RegionEnd ||
				     LogEnd < RegionStart || LogEnd > RegionEnd )
				{
					return L;
				}
				byte[] Data    = new byte[endlog-startlog];
				int DataPos    = 0;
				// Copy the older part from LogStart to the region end, then restart at the region
				// start and continue to LogEnd. Example: region 22..104, LogStart 84, LogEnd 42
				// copies 84..103, then 22..41, 40 bytes in all.
				if (wrapped || LogStart > LogEnd)
				{
					while ( LogStart < ( endlog + StartLogData ) && DataPos < Data.Length )
					{
						Data[DataPos] = value[LogStart];
						DataPos++;
						LogStart++;
					}
					LogStart = startlog+StartLogData+18;
				}

				while ( LogStart < LogEnd && DataPos < Data.Length )
				{
					Data[DataPos] = value[LogStart];
					DataPos++;
					LogStart++;
				}

				// A partial record at the tail is dropped: 45 bytes of 20-byte records give 2
				// entries.
				int Entries = DataPos / msgsize;
				DataPos = 0;

				while ( DataPos < Entries )
				{
					byte[] Msg = new byte[msgsize+1];
					// Element 0 holds the total array length, e.g. 21 for 20-byte records.
					Msg[0] = (byte)(msgsize+1);

					for ( int i=0; i<msgsize; i++ )
					{
						Msg[i+1] = Data[i+DataPos*msgsize];
					} 

					L.Add( _MessageFactory.CreateMessageNoCheck( Msg ) );
					DataPos++;
				}
			}
			return L;
		}

		public bool ChecksumOK { get; set; }

		// SSD Objects (messages)
		protected List<IMessage> _All = new List<IMessage>();
		public List<IMessage> All { get { return _All; } }
		public List<IMessage> Alarm { get; set; }
		public List<IMessage> Interlocking { get; set; }
		public List<IMessage> Fault { get { throw new NotImplementedException();  } }
		public List<IMessage> General { get; set; }
		public List<IMessage> LEDTest { get { throw new NotImplementedException(); } }

		/// <summary>
		/// HasInterlockingLog
		/// </summary>
		public bool HasInterlockingLog
		{
			get { return _HasInterlockingLog;  }
		}
	}
}
