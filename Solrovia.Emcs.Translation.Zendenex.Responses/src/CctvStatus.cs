using System;

namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    /// <summary>
    /// Provides CCTV status bytes that will be returned from 1000 controller in response to a CCTV status
    /// query from a 20/20 panel in a 1000 backward compatible system.
    /// </summary>
    public sealed class CctvStatus : PointStatusBase
    {
        private readonly Int32 dataSize;

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="data">The actual status messageData to initialize the message.</param>
        /// <param name="offset">Offset within the data to where the point data starts.</param>
        public CctvStatus( Byte[] data, Int32 offset ) :
            base( data, offset )
        {
            // Two points are packed per byte, plus one count byte. For example, 5 points gives 5 /
            // 2 + 1 = 3, and the odd point adds 1, for 4 bytes.
            dataSize = NumberOfPoints / 2 + 1;
            if( NumberOfPoints % 2 > 0 )
                ++dataSize;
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
