using System;
using Solrovia.Emcs.Translation.Zendenex.Events;

namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
        /// <summary>
        /// Provides ExtendedReader status bytes that will be returned to a 20/20 panel in response to a (controller) ExtendedReader (group) status
        /// query in a 1000 backward compatible system.
        /// 
        /// This message is returned from a 1000 controller and was generated from a 1000 controller ExtendedReader status query.
        /// </summary>
    public sealed class ExtendedReaderStatus : PointStatusBase
    {
        /// <summary>
        /// In byte 0, the low 7 bits are the reader count and the top bit says that byte 1 holds
        /// the record size.
        /// </summary>
        private enum ReaderCountMask
        {
            CountMask                   = 0x7F,
            IsByteSizeIncludedMask      = 0x80
        }

        private readonly Int32 recordSize;

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="data">The actual status messageData to initialize the message.</param>
        /// <param name="offset">Offset within the data to where the point data starts.</param>
        public ExtendedReaderStatus( Byte[] data, Int32 offset ) :
            base( data, offset )
        {
            // Records default to 4 bytes. When the flag is set, byte 1 overrides this.
            recordSize = 4;
            if( ExtraRecordSizeByte )
                recordSize = GetMessageByte( 1 );
        }

        public override Int32 DataSize
        {
            get
            {
                // For example, 3 readers of 4 bytes with the size byte present gives 3 * 4 + 1 + 1
                // = 14 bytes.
                var result = NumberOfPoints * RecordSize + 1;
                if( ExtraRecordSizeByte )
                    result++;
                return result;
            }
        }

        public override Int32 NumberOfPoints
        {
            get
            {
                var count = GetMessageByte( 0 );
                return count & (Byte) ReaderCountMask.CountMask;
            }
        }

        public Boolean ExtraRecordSizeByte
        {
            get
            {
                var count = GetMessageByte( 0 );
                return ( count & (Byte) ReaderCountMask.IsByteSizeIncludedMask ) != 0;
            }
        }

        public Int32 RecordSize
        {
            get
            {
                return recordSize;
            }
        }

        /// <summary>
        /// Gets the door input state for a specific reader.
        /// </summary>
        /// <param name="readerNumber">The reader to gather state for.</param>
        /// <returns>The door input state.</returns>
        public DoorStatusMask GetReaderStatus( Int32 readerNumber )
        {
            // Reader numbers are 1-based and limited to the 7-bit count.
            if( readerNumber <= 0 || readerNumber > NumberOfPoints )
                throw new ArgumentOutOfRangeException( "readerNumber" );

            var adjustedNumber  = readerNumber - 1;
            // For example, reader 2 with 4-byte records and a size byte starts at Offset + 4 + 1 +
            // 1.
            var dataOffset      = Offset + adjustedNumber * RecordSize + 1;
            if( ExtraRecordSizeByte )
                dataOffset++;

            return new DoorStatusMask( GetOriginalData(), dataOffset );
        }
    }
}
