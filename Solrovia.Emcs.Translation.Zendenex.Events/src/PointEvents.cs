/*
 * Isolate and deisolate events for external points, both thin wrappers over
 * ExternalPointIsolateBase that differ in the cause enum they accept and the function code they
 * report. Each constructor casts the cause to a byte and forwards it with the other fields to the
 * base, which owns the payload layout. The Cause getter reads that first payload byte back with
 * its top bit cleared.
 */
using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    [Serializable]
    public sealed class ExternalPointIsolateEvent : ExternalPointIsolateBase
    {
        private ExternalPointIsolateEvent(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public ExternalPointIsolateEvent(byte[] messageData)
            : base(messageData)
        {
        }

        /// <summary>
        /// Shortest form: summary status, point class and video id are not passed, so the base
        /// overload without them is used.
        /// </summary>
        public ExternalPointIsolateEvent(IsolateCauseType cause, bool soak, int pointNumber, int vocabularyNumber, int area, VocabularyList vocabularyList, byte controllerNumber, DateTime time)
            : base((byte)cause, soak, pointNumber, vocabularyNumber, area, vocabularyList, controllerNumber, time)
        {
        }

        /// <summary>
        /// Full form; ignoreStatus is passed through unchanged for the base to act on.
        /// </summary>
        public ExternalPointIsolateEvent(IsolateCauseType cause, bool soak, int pointNumber, int vocabularyNumber, int area, VocabularyList vocabularyList, byte controllerNumber, SystemStates summaryStatus, PointClassType pointClass, byte videoId, DateTime time, bool ignoreStatus)
            : base((byte)cause, soak, pointNumber, vocabularyNumber, area, vocabularyList, controllerNumber, summaryStatus, pointClass, videoId, time, ignoreStatus)
        {
        }

        /// <summary>
        /// Kept for existing callers; it is the full form with ignoreStatus fixed to false.
        /// </summary>
        [Obsolete("Don't use this constructor, because sending a summaryStatus to GMS will cause status issues. Use the constructor with the 'ignoreStatus' parameter.")]
        public ExternalPointIsolateEvent(IsolateCauseType cause, bool soak, int pointNumber, int vocabularyNumber, int area, VocabularyList vocabularyList, byte controllerNumber, SystemStates summaryStatus, PointClassType pointClass, byte videoId, DateTime time)
            : this(cause, soak, pointNumber, vocabularyNumber, area, vocabularyList, controllerNumber, summaryStatus, pointClass, videoId, time, false)
        {
        }

        /// <summary>
        /// Byte 0 holds the cause; clearing bit 7 means a stored 0x85 reads as cause 5, and a cause
        /// value above 127 would not read back unchanged.
        /// </summary>
        public IsolateCauseType Cause
        {
            // soak flag can not be trusted (control station might send old interpretation), just mask out the high bit
            get { return (IsolateCauseType)(GetMessageByte(0) & 0x7f); }
        }

        /// <summary>
        /// The function code is all that tells an isolate event apart from a deisolate event with
        /// the same payload.
        /// </summary>
        public override ZendenexFunctionCode FunctionCode
        {
            get { return ZendenexFunctionCode.ExternalPointIsolate; }
        }
    }

    /// <summary>
    /// Mirror of the isolate event with DeisolateCauseType as its cause; its constructors and
    /// getter follow the same pattern.
    /// </summary>
    [Serializable]
    public sealed class ExternalPointDeisolateEvent : ExternalPointIsolateBase
    {
        private ExternalPointDeisolateEvent(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public ExternalPointDeisolateEvent(byte[] messageData)
            : base(messageData)
        {
        }

        public ExternalPointDeisolateEvent(DeisolateCauseType cause, bool soak, int pointNumber, int vocabularyNumber, int area, VocabularyList vocabularyList, byte controllerNumber, DateTime time)
            : base((byte)cause, soak, pointNumber, vocabularyNumber, area, vocabularyList, controllerNumber, time)
        {
        }

        public ExternalPointDeisolateEvent(DeisolateCauseType cause, bool soak, int pointNumber, int vocabularyNumber, int area, VocabularyList vocabularyList, byte controllerNumber, SystemStates summaryStatus, PointClassType pointClass, byte videoId, DateTime time, bool ignoreStatus)
            : base((byte)cause, soak, pointNumber, vocabularyNumber, area, vocabularyList, controllerNumber, summaryStatus, pointClass, videoId, time, ignoreStatus)
        {
        }
        
        /// <summary>
        /// Kept for existing callers; it is the full form with ignoreStatus fixed to false.
        /// </summary>
        [Obsolete("Don't use this constructor, because sending a summaryStatus to GMS will cause status issues. Use the constructor with the 'ignoreStatus' parameter.")]
        public ExternalPointDeisolateEvent(DeisolateCauseType cause, bool soak, int pointNumber, int vocabularyNumber, int area, VocabularyList vocabularyList, byte controllerNumber, SystemStates summaryStatus, PointClassType pointClass, byte videoId, DateTime time)
            : this(cause, soak, pointNumber, vocabularyNumber, area, vocabularyList, controllerNumber, summaryStatus, pointClass, videoId, time, false)
        {
        }

        /// <summary>
        /// Same bit-7 mask as the isolate cause, cast to DeisolateCauseType instead.
        /// </summary>
        public DeisolateCauseType Cause
        {
            // soak flag can not be trusted (control station might send old interpretation), just mask out the high bit
            get { return (DeisolateCauseType)(GetMessageByte(0) & 0x7f); }
        }

        public override ZendenexFunctionCode FunctionCode
        {
            get { return ZendenexFunctionCode.ExternalPointDeisolate; }
        }
    }
}
