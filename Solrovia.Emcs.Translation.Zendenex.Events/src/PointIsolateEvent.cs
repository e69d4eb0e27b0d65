using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    /// <summary>
    /// Base class for all point isolated events.
    /// 00000000
    /// 0 - isolate cause number
    /// 1 - point number
    /// 2 - Vocabulary number
    /// 3-8 - 6 bytes time
    /// Note: ZENDENEX supports CCU addresses 0 - 31, which is 5 bits. For output entities,
    /// ZENDENEX uses the top 3 bits for entity types, leaving 5 bits for CCU address. Thus the
    /// CCU address needs to be adjusted by +32 for outputs. It's also used for resetting off time
    /// lapses, and physical alarms.
    /// </summary>
    /// <typeparam name="T">Extra parameter class.</typeparam>
    [Serializable]
    public abstract class PointIsolateEvent<T> : ZendenexEventExtraParameters<T>
        where T : EventExtraParameters
    {
        /// <summary>
        /// Masks for the isolate type byte.
        /// </summary>
        internal enum AlarmTypeMask
        {
            /// <summary>
            /// No mask.
            /// </summary>
            None = 0,

            /// <summary>
            /// mask for soak.
            /// </summary>
            SoakMask = 1 << 7, // == 0x80,

            /// <summary>
            /// the isolate mask.
            /// </summary>
            IsolateMask = SoakMask - 1
        }

        /// <summary>
        /// The tags name the three fixed bytes that precede the 6-byte timestamp: isolate type,
        /// point number and vocabulary.
        /// </summary>
        private static readonly string[] tags = { "isolateType", "pointNumber", "vocabulary" };

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }

        /// <summary>
        /// Constructor used when deserialising.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming Context</param>
        protected PointIsolateEvent(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// This constructor is for a message that is already packed. It passes the caller's extra
        /// parameters and date through unchanged.
        /// </summary>
        protected PointIsolateEvent(byte[] messageData, T extraParameters, DateStamp date)
            : base(messageData, extraParameters, date)
        {
        }

        protected PointIsolateEvent(byte[] messageData, Func<byte[], int, T> extraParameterFactory)
            : base(messageData, extraParameterFactory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PointIsolateEvent{T}"/> class.
        /// The base parameters are set according to the SOLROVIA specifications, the <paramref name="extraParameters"/>
        /// provides much more information.
        /// </summary>
        /// <param name="cause">The point isolation cause.</param>
        /// <param name="soak">if set to <c>true</c> [is soaking].</param>
        /// <param name="pointNumber">The point number.</param>
        /// <param name="vocabularyNumber">The vocabulary number.</param>
        /// <param name="time">The event timestamp.</param>
        /// <param name="extraParameters">The extra parameters.</param>
        protected PointIsolateEvent(byte cause, bool soak, int pointNumber, int vocabularyNumber, DateTime time, T extraParameters)
            : base(
                BytePacker.ByteConcatenate(
                    new[]
                        {
                            new[]
                                {
                                    (byte)(cause | (soak ? (int)AlarmTypeMask.SoakMask : 0)), 
                                    pointNumber > 0 ? (byte)(pointNumber - 1) : (byte)0, 
                                    vocabularyNumber > 0 ? (byte)(vocabularyNumber - 1) : (byte)0
                                },
                            new Timestamp(time, extraParameters != null).GetBytes()
                        }),
                extraParameters,
                new DateStamp(time))
        {
        }

        public bool Soak
        {
            // Only bit 7 is tested here. The lower seven bits, covered by IsolateMask (0x7F), hold
            // the cause.
            get { return (GetMessageByte(0) & (byte)AlarmTypeMask.SoakMask) != 0; }
        }

        /// <summary>
        /// Gets the point number.
        /// </summary>
        /// <value>
        /// The point number.
        /// </value>
        public int PointNumber
        {
            // This undoes the zero-based storage, so a stored 0 reads back as point 1.
            get { return GetMessageByte(1) + 1; }
        }

        public int VocabularyNumber
        {
            // The vocabulary number follows the same rule: stored 0 reads back as 1.
            get { return GetMessageByte(2) + 1; }
        }
    }
}
