using System;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Emcs.Translation.Encoding;

namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    /// <summary>
    /// Base class for all point bitfield replies.
    /// </summary>
    public abstract class PointStatusBase
    {
        private readonly Byte[] pointData;
        private readonly Int32  offset;

        /// <summary>
        /// Holds the bytes for the number of points requested and the point bitfields.
        /// </summary>
        /// <param name="data">The byte array representing the bytes received.</param>
        /// <param name="offset">The offset into the array where the data begins.</param>
        protected PointStatusBase( Byte[] data, Int32 offset )
        {
            // Offset 0 is rejected, so there must be at least one byte before the point data. The
            // offset must index the count byte, which has to lie inside the array.
            if( offset <= 0 || offset >= data.Length )
                throw new ArgumentOutOfRangeException( "offset" );

            pointData = data;
            this.offset = offset;
        }

        /// <summary>
        /// Gets the length of the data to be transmitted.
        /// </summary>
        public abstract Int32 DataSize { get; }

        /// <summary>
        /// Gets the number of points that are actually contained in the bitfield.
        /// </summary>
        public virtual Int32 NumberOfPoints
        {
            get
            {
                // This is the count byte at the offset, 0 to 255. Subclasses that store a byte
                // length or flags there override this.
                return pointData[offset];
            }
        }

        /// <summary>
        /// Gets the bytes of the response based on the standard Solrovia Header.
        /// </summary>
        /// <returns>The bitfield of the point bytes that form the output message.</returns>
        public virtual Byte[] GetBytes()
        {
            var responseBytes = new Byte[DataSize];
            // Buffer.BlockCopy throws ArgumentException when DataSize is larger than the bytes
            // left after the offset.
            Buffer.BlockCopy( pointData, offset, responseBytes, 0, responseBytes.Length );
            return responseBytes;
        }

        /// <summary>
        /// Gets the value of the byte with the specified index.
        /// </summary>
        /// <param name="index">The index of the data required.</param>
        /// <returns>The value of the data at the specified index.</returns>
        /// <exception cref="System.IndexOutOfRangeException">If trying to access the incorrect data.</exception>
        protected Byte GetMessageByte( Int32 index )
        {
            // The index is relative to the offset, so index 0 is the count byte and the point data
            // starts at index 1.
            return pointData[offset + index];
        }

        /// <summary>
        /// Gets the array of raw data. Used when requiring calculated offsets.
        /// </summary>
        /// <returns>The point data bytes sent to this class originally.</returns>
        protected Byte[] GetOriginalData()
        {
            // This returns the same array held by this instance, not a copy, so writes to it
            // change what every accessor reads.
            return pointData;
        }

        /// <summary>
        /// Gets the base of the data offset.
        /// </summary>
        protected Int32 Offset
        {
            get
            {
                return offset;
            }
        }
    }
}
