using System;

namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    /// <summary>
    /// Provides Camera status bytes that will be returned to a 20/20 panel in response to a (controller) Camera status
    /// query in a 1000 backward compatible system.
    /// This message is returned from a 1000 controller and was generated from a 1000 controller Camera status query.
    /// </summary>
    public sealed class CameraStatus : PointStatusBase
    {
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="data">The actual status messageData to initialize the message.</param>
        /// <param name="offset">Offset within the data to where the point data starts.</param>
        public CameraStatus( Byte[] data, Int32 offset ) :
            base( data, offset )
        {
        }

        /// <summary>
        /// Gets the length of the data to be transmitted.
        /// </summary>
        public override Int32 DataSize
        {
            get
            {
                // Each point takes three bytes, plus one count byte. For example, 4 points gives 4
                // * 3 + 1 = 13 bytes.
                return NumberOfPoints * 3 + 1;
            }
        }
    }
}
