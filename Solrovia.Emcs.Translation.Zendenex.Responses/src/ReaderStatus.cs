using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Solrovia.Emcs.Translation.Encoding;

namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    /// <summary>
    /// Holds the door status and door strike status for a reader
    /// </summary>
    [SuppressMessage( "Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "Equality is never checked on this struct." )]
    public struct ReaderDoorState
    {
        /// <summary>
        /// Gets the current reader status
        /// </summary>
        public ReaderState ReaderStatus { get; set; }
        /// <summary>
        /// Gets the current door status
        /// </summary>
        public DoorState DoorStatus { get; set; }
        /// <summary>
        /// Gets the current door strike status
        /// </summary>
        public DoorStrikeState DoorStrikeStatus { get; set; }
        /// <summary>
        /// Gets whether or not the door contact has been isolated
        /// </summary>
        public Boolean IsDoorContactIsolated { get; set; }
        /// <summary>
        /// Gets whether or not the door strike has been isolated
        /// </summary>
        public Boolean IsDoorStrikeIsolated { get; set; }
    }

    /// <summary>
    /// Provides Reader status bytes that will be returned to a 20/20 panel in response to a (controller) Reader status
    /// query in a 1000 system.
    /// This message is returned from a controller and was generated from a controller Reader status query.
    /// </summary>
    public sealed class ReaderStatus : PointStatusBase
    {
        /// <summary>
        /// The ReaderStateMask value is cast without shifting. The other masks are applied to the
        /// same byte.
        /// </summary>
        private enum ReaderStatusMask
        {
            ReaderStateMask         = 0x03,
            DoorStateMask           = 0x0C,
            DoorStrikeStateMask     = 0x30,
            DoorContactIsolatedMask = 0x40,
            DoorStrikeIsolatedMask  = 0x80
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="data">The actual status messageData to initialize the message.</param>
        /// <param name="offset">Offset within the data to where the point data starts.</param>
        public ReaderStatus( Byte[] data, Int32 offset ) :
            base( data, offset )
        {
        }

        public override Int32 DataSize
        {
            get
            {
                // There is one byte per reader, plus the count byte.
                return NumberOfPoints + 1;
            }
        }

        /// <summary>
        /// Builds a dictionary containing the current reader state data.
        /// </summary>
        /// <returns>A dictionary containing all the reader states indexd by the reader number.</returns>
        public IDictionary<Int32, ReaderDoorState> BuildReaderStateDictionary()
        {
            var result = new Dictionary<Int32, ReaderDoorState>();

            var actualMessage   = GetOriginalData();
            // This skips the count byte.
            var actualIndex     = Offset + 1;
            for( var loop = 0; loop < NumberOfPoints; loop++, actualIndex++ )
            {
                var byteRead = actualMessage[actualIndex];
                var readerStatus = new ReaderDoorState
                {
                    ReaderStatus            = (ReaderState) byteRead.GetMaskedData( (Byte) ReaderStatusMask.ReaderStateMask ),
                    DoorStatus              = (DoorState) byteRead.GetMaskedData( (Byte) ReaderStatusMask.DoorStateMask ),
                    DoorStrikeStatus        = (DoorStrikeState) byteRead.GetMaskedData( (Byte) ReaderStatusMask.DoorStrikeStateMask ),
                    IsDoorContactIsolated   = byteRead.IsBitSet( (Bitmasks) ReaderStatusMask.DoorContactIsolatedMask ),
                    IsDoorStrikeIsolated    = byteRead.IsBitSet( (Bitmasks) ReaderStatusMask.DoorStrikeIsolatedMask )
                };

                // Keys are 1-based reader numbers.
                result.Add( loop + 1, readerStatus );
            }

            return result;
        }
    }
}
