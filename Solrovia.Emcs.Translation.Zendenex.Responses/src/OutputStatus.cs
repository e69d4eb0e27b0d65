using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Solrovia.Emcs.Translation.Encoding;

namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    /// <summary>
    /// Holds the active/isolated flags for an output.
    /// </summary>
    [SuppressMessage( "Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "Equality is never checked on this struct." )]
    public struct OutputState
    {
        /// <summary>
        /// Gets the output activeated state.
        /// </summary>
        public Boolean IsActive { get; set; }
        /// <summary>
        /// Gets the output isolated state.
        /// </summary>
        public Boolean IsIsolated { get; set; }
    }

    /// <summary>
    /// Provides Output status bytes that will be returned to a 20/20 panel in response to a (controller) Output status
    /// query in a 1000 backward compatible system.
    /// This message is returned from a 1000 controller and was generated from a 1000 controller Output status query.
    /// </summary>
    public sealed class OutputStatus : PointStatusBase
    {
        private readonly Int32 dataSize;

        private enum OutputStateMasks
        {
            ActivatedBit    = 0x01,
            IsolatedBit     = 0x02
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="data">The actual status messageData to initialize the message.</param>
        /// <param name="offset">Offset within the data to where the point data starts.</param>
        public OutputStatus( Byte[] data, Int32 offset ) :
            base( data, offset )
        {
            // Four 2-bit points are packed per byte, plus the count byte. For example, 10 points
            // gives 10 / 4 + 1 = 3, and the remainder of 2 adds 1, for 4 bytes.
            dataSize = NumberOfPoints / 4 + 1;

            if( NumberOfPoints % 4 > 0 )
                ++dataSize;

            // The packed data must fit after the offset, or construction fails here rather than on
            // a later read.
            if( data.Length - offset < DataSize )
                throw new ArgumentOutOfRangeException( "offset", "OutputStatus messageData too small" );
        }

        public override Int32 DataSize
        {
            get
            {
                return dataSize;
            }
        }

        /// <summary>
        /// Gets whether the specified output number is active or not.
        /// </summary>
        /// <param name="outputNumber">The output number to check.</param>
        /// <returns>True if the output is active, else false.</returns>
        public Boolean IsOutputActive( Int32 outputNumber )
        {
            var outputMask = getOutputMask( outputNumber );
            return ( outputMask & (Byte) OutputStateMasks.ActivatedBit ) != 0;
        }

        /// <summary>
        /// Gets whether the specified output number is isolated or not.
        /// </summary>
        /// <param name="outputNumber">The output number to check.</param>
        /// <returns>True if the output is isolated, else false.</returns>
        public Boolean IsOutputIsolated( Int32 outputNumber )
        {
            var outputMask = getOutputMask( outputNumber );
            return ( outputMask & (Byte) OutputStateMasks.IsolatedBit ) != 0;
        }

        /// <summary>
        /// Builds a dictionary with all the output numbers and their current status.
        /// </summary>
        /// <returns>A dictionary comprising all the Xpio numbers and their states.</returns>
        public IDictionary<Int32, OutputState> BuildOutputStateDictionary()
        {
            var result = new Dictionary<Int32, OutputState>();

            Byte[] messageData = GetOriginalData();
            // This skips the count byte, so the first packed output byte sits at Offset + 1.
            int index = Offset + 1;

            for( var loop = 0; loop < NumberOfPoints; loop++ )
            {
                Byte data = messageData[index];
                Byte maskedData;
                // The position within a group of four picks the bit pair. Only the fourth point of
                // a group moves on to the next byte.
                switch( loop % 4 )
                {
                    case 0:
                        maskedData = data.GetMaskedData( (Byte) 0x03 ); // activated, isolated
                        break;
                    case 1:
                        maskedData = data.GetMaskedData( (Byte) 0x0C ); // activated, isolated
                        break;
                    case 2:
                        maskedData = data.GetMaskedData( (Byte) 0x30 ); // activated, isolated
                        break;
                    case 3:
                    default:
                        maskedData = data.GetMaskedData( (Byte) 0xC0 ); // activated, isolated
                        index++;    //  advance index here instead of in for statement as per StyleCop
                        break;
                }

                var currentState = new OutputState
                                    {
                                        IsActive = maskedData.IsBitSet( (Bitmasks) OutputStateMasks.ActivatedBit ),
                                        IsIsolated = maskedData.IsBitSet( (Bitmasks) OutputStateMasks.IsolatedBit )
                                    };
                // Dictionary keys are 1-based output numbers, matching IsOutputActive and
                // IsOutputIsolated.
                result.Add( loop + 1, currentState );
            }

            return result;
        }

        private Byte getOutputMask( Int32 outputNumber )
        {
            // Output numbers are 1-based and must not exceed the count byte.
            if( outputNumber <= 0 || outputNumber > NumberOfPoints )
                throw new ArgumentOutOfRangeException( "outputNumber" );

            Int32 adjustedNumber = outputNumber - 1;
            // For example, output 6 gives adjusted number 5, which is byte Offset + 2, in bits 2
            // and 3.
            Int32 messageIndex = Offset + ( adjustedNumber / 4 ) + 1;
            Byte outputData = GetOriginalData()[messageIndex];
            Byte result;
            switch( adjustedNumber % 4 )
            {
                case 0: // bits 0-1 holds this output
                    result = (Byte) ( outputData & 0x03 );
                    break;
                case 1: // bits 2-3 holds this output
                    result = (Byte) ( ( outputData >> 2 ) & 0x03 );
                    break;
                case 2: // bits 4-5 holds this output
                    result = (Byte) ( ( outputData >> 4 ) & 0x03 );
                    break;
                case 3: // bits 6-7 holds this output
                    result = (Byte) ( ( outputData >> 6 ) & 0x03 );
                    break;
                default:
                    result = 0;
                    break;
            }

            return result;
        }
    }
}
