using System;
using System.Collections.Generic;
using Solrovia.Emcs.Translation.Encoding;


namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    /// <summary>
    /// Provides Mode status bytes that will be returned to a 20/20 panel in response to a (controller) Mode (group) status
    /// query in a 1000 backward compatible system.
    ///
    /// This message is returned from a 1000 controller and was generated from a 1000 controller mode status query.
    /// </summary>
    public class ModeStatesList : PointStatusBase
    {
        private readonly List<ModeStates> modeStatus;
        private readonly Int32 dataSize;

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="data">The actual status messageData to initialize the message.</param>
        /// <param name="offset">Offset within the data to where the point data starts.</param>
        public ModeStatesList( Byte[] data, Int32 offset ) :
            base( data, offset )
        {
            // Here the count byte is a byte length, not a point count, so the total size is that
            // length plus the count byte itself.
            dataSize = data[offset] + 1;
            // The whole length-prefixed block must lie inside the array.
            if( offset > data.Length - dataSize )
                throw new ArgumentOutOfRangeException( "offset", "Not enough data to constuct a ModeStatesList." );

            // Each mode state takes three bytes. Any leftover bytes are ignored, so a dataSize of
            // 10 gives 3 states.
            var numberStates = dataSize / 3;
            modeStatus = new List<ModeStates>();
            for( int loop = 0; loop < numberStates; loop++ )
            {
                // A four-byte big-endian value is read at the current position.
                var intData = data.ToUInt32FromBigEndian( offset );
                // Only the low 24 bits of that value are kept, which is one three-byte state.
                modeStatus.Add( (ModeStates) ( intData & 0xFFFFFF ) );
                offset += 3;
            }
        }

        /// <summary>
        /// Gets the actual size of the data on this message.
        /// </summary>
        public override Int32 DataSize
        {
            get
            {
                return dataSize;
            }
        }

        /// <summary>
        /// Gets the actual point count of the points on this message.
        /// </summary>
        public override Int32 NumberOfPoints
        {
            get
            {
                return modeStatus.Count;
            }
        }

        /// <summary>
        /// Gets the ordered list of mode states returned with this message.
        /// </summary>
        public ICollection<ModeStates> ModeStatus
        {
            get
            {
                return modeStatus;
            }
        }
    }
}
