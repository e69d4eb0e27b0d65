using System;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    /// <summary>
    /// Provides Drive status bytes that will be returned to a 20/20 panel in response to a (controller) Drive status
    /// query in a 1000 backward compatible system.
    /// </summary>
    public sealed class DriveStatus : PointStatusBase
    {
        private readonly Int32 dataSize;

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="data">The actual status messageData to initialize the message.</param>
        /// <param name="offset">Offset within the data to where the point data starts.</param>
        public DriveStatus( Byte[] data, Int32 offset ) :
            base( data, offset )
        {
            if( offset >= data.Length )
                throw new ArgumentOutOfRangeException( "offset" );

            // Move pointer to actual start of data
            ++offset;
            // This counts the count byte. Each record then adds its own length.
            dataSize = 1;
            for( var loop = 0; loop < NumberOfPoints; loop++ )
            {
                // The second byte of each record holds its payload length, so a record is that
                // length plus 2. For example, a length of 3 makes a 5-byte record.
                var recordSize = data[offset + 1] + 2;
                dataSize += recordSize;
                // Records are walked one after another without a bounds check, so data that is too
                // short throws IndexOutOfRangeException.
                offset += recordSize;
            }
        }

        public override Int32 DataSize
        {
            get
            {
                return dataSize;
            }
        }
    }
}
