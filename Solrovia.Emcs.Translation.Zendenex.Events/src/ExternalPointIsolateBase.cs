/*
 * Abstract base for point isolate events whose extra parameters are
 * ExternalAlarmEventExtraParameters, adding read access to those external fields. Each constructor
 * passes its work to PointIsolateEvent. Raw bytes go down with a factory that parses the extra
 * parameters. Field values are packed there into a cause-and-soak byte, a point byte, a vocabulary
 * byte and a timestamp, with area, vocabulary list and controller number wrapped in a new
 * extra-parameters object. The five properties forward to that object.
 */
using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    [Serializable]
    public abstract class ExternalPointIsolateBase : PointIsolateEvent<ExternalAlarmEventExtraParameters>
    {
        /// <summary>
        /// Constructor used when deserialising.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming Context</param>
        protected ExternalPointIsolateBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Parses a received message, passing ExternalAlarmEventExtraParameters.Create down as the
        /// factory that builds the extra parameters from the message bytes.
        /// </summary>
        protected ExternalPointIsolateBase(byte[] messageData)
            : base(messageData, ExternalAlarmEventExtraParameters.Create)
        {
        }

        /// <summary>
        /// Short form: summary status, point class, video id and ignore status are left to the
        /// three-argument ExternalAlarmEventExtraParameters constructor. The base stores point and
        /// vocabulary numbers minus one, and stores values of zero or less as 0.
        /// </summary>
        protected ExternalPointIsolateBase(byte cause,
            bool soak,
            int pointNumber,
            int vocabularyNumber,
            int area,
            VocabularyList vocabularyList,
            byte controllerNumber,
            DateTime time)
            : base(
                cause,
                soak,
                pointNumber,
                vocabularyNumber,
                time,
                new ExternalAlarmEventExtraParameters(area, vocabularyList, controllerNumber))
        {
        }

        /// <summary>
        /// Full form with summary status, point class, video id and the ignore flag. ignoreStatus
        /// goes only into the extra parameters, not into the message bytes.
        /// </summary>
        protected ExternalPointIsolateBase(byte cause,
            bool soak,
            int pointNumber,
            int vocabularyNumber,
            int area,
            VocabularyList vocabularyList,
            byte controllerNumber,
            SystemStates summaryStatus,
            PointClassType pointClass,
            byte videoId,
            DateTime time, bool ignoreStatus)
            : base(
                cause,
                soak,
                pointNumber,
                vocabularyNumber,
                time,
                new ExternalAlarmEventExtraParameters(area, vocabularyList, controllerNumber, summaryStatus,
                                                         pointClass, videoId, ignoreStatus))
        {
        }

        public VocabularyList VocabularyList
        {
            get { return ExtraParameters.VocabularyList; }
        }

        public byte ControllerNumber
        {
            get { return ExtraParameters.ControllerNumber; }
        }

        public SystemStates SummaryStatus
        {
            get { return ExtraParameters.SummaryStatus; }
        }

        public PointClassType PointClass
        {
            get { return ExtraParameters.PointClass; }
        }

        public byte VideoId
        {
            get { return ExtraParameters.VideoId; }
        }

        /// <summary>
        /// Appends the one-based point number and the soak flag to the base text. The point class
        /// is added only when extra parameters are present.
        /// </summary>
        public override string ToDebugString()
        {
            var pointItem = base.ToDebugString() + PointNumber + ", Soak = " + Soak;
            if (HasExtraParameters)
            {
                pointItem += ", " + PointClass;
            }

            return pointItem;
        }
    }
}
