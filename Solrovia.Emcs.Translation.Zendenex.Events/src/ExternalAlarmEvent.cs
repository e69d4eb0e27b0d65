/*
 * Base for external alarm events whose message holds an alarm type, a point number and a
 * vocabulary number, followed by a timestamp. Further details travel in an
 * ExternalAlarmEventExtraParameters object. Constructors either parse a raw message, handing the
 * generic base a factory for the extra parameters, or pack values into this layout along with a
 * date stamp. Point and vocabulary numbers are 1-based in the properties and stored 0-based in the
 * message.
 */
using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Encoding;

namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    /// <summary>
    /// A class representing an external alarm event.
    /// </summary>
    [Serializable]
    public abstract class ExternalAlarmEvent : ZendenexEventExtraParameters<ExternalAlarmEventExtraParameters>
    {
        /// <summary>
        /// Names message bytes 0 to 2 in order: alarm type, point number, vocabulary number.
        /// </summary>
        private static readonly string[] tags = new string[] { "alarmType", "pointNumber", "vocabulary" };

        #region Protected constructors
        protected ExternalAlarmEvent(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Passes ExternalAlarmEventExtraParameters.Create to the base, which uses it to build the
        /// extra parameters from the raw message.
        /// </summary>
        protected ExternalAlarmEvent(byte[] messageData)
            : base(messageData, ExternalAlarmEventExtraParameters.Create)
        {
            if (messageData == null) { throw new ArgumentNullException("messageData"); }
        }

        /// <summary>
        /// Stores pointNumber and vocabularyNumber minus 1, so 5 is written as 4; values of 0 or
        /// less are written as 0 and read back as 1. Values above 256 keep only their low byte
        /// under the default unchecked cast. The timestamp is always built with true, and the extra
        /// parameters hold the area, vocabulary list and controller number.
        /// </summary>
        protected ExternalAlarmEvent(ExternalAlarmType type, int pointNumber, int vocabularyNumber, int area, VocabularyList vocabularyList, byte controllerNumber, DateTime time)
            : base(
                  BytePacker.ByteConcatenate(
                                                        new byte[][] { new byte[] { (byte)type, 
                                                                                                (pointNumber > 0) ? (byte)(pointNumber-1) : (byte)(0), 
                                                                                                (vocabularyNumber > 0) ? (byte)(vocabularyNumber-1) : (byte)(0)
                                                                                                },
                                                                                    new Timestamp(time, true).GetBytes()
                                                                        }
                                                     ),
                                                       new ExternalAlarmEventExtraParameters(area, vocabularyList, controllerNumber),
                                                       new DateStamp(time)
                  )
        {
        }

        /// <summary>
        /// Uses the same message layout as the shorter constructor; the extra parameters
        /// additionally carry the summary status, point class, video id and ignoreStatus flag.
        /// </summary>
        protected ExternalAlarmEvent(ExternalAlarmType type, int pointNumber, int vocabularyNumber, int area, VocabularyList vocabularyList, byte controllerNumber,
            SystemStates summaryStatus, PointClassType pointClass, byte videoId, DateTime time, bool ignoreStatus)
            : base(
                  BytePacker.ByteConcatenate(
                                                        new byte[][] { new byte[] { (byte)type, 
                                                                                                (pointNumber > 0) ? (byte)(pointNumber-1) : (byte)(0), 
                                                                                                (vocabularyNumber > 0) ? (byte)(vocabularyNumber-1) : (byte)(0)
                                                                                                },
                                                                                    new Timestamp(time, true).GetBytes()
                                                                        }
                                                     ),
                                                       new ExternalAlarmEventExtraParameters(area, vocabularyList, controllerNumber,
                                                            summaryStatus, pointClass, videoId, ignoreStatus),
                                                       new DateStamp(time)
                  )
        {
        }
        #endregion

        #region FieldTags
        protected override System.Collections.ObjectModel.ReadOnlyCollection<string> FieldTags
        {
            get
            {
                return new System.Collections.ObjectModel.ReadOnlyCollection<string>(tags);
            }
        }
        #endregion FieldTags

        /// <summary>
        /// Casts byte 0 to ExternalAlarmType, the value the constructors write from type.
        /// </summary>
        [KeyProperty]
        public ExternalAlarmType AlarmEventType
        {
            get
            {
                return (ExternalAlarmType)(this.GetMessageByte(0));
            }
        }

        /// <summary>
        /// Adds 1 to byte 1, undoing the subtraction made when packing; a stored 4 gives 5.
        /// </summary>
        public int PointNumber
        {
            get
            {
                // point numbers and vocab numbers start at 0 from the solrovia
                return this.GetMessageByte(1) + 1;
            }
        }
        public int VocabularyNumber
        {
            get
            {
                // Applies the same 0-based to 1-based conversion as PointNumber, to byte 2.
                return this.GetMessageByte(2) + 1;
            }
        }

        /// <summary>
        /// This and the following accessors forward to ExtraParameters without any conversion.
        /// </summary>
        public VocabularyList VocabularyList
        {
            get
            {
                return ExtraParameters.VocabularyList;
            }
        }

        public byte ControllerNumber
        {
            get
            {
                return ExtraParameters.ControllerNumber;
            }
        }
        public SystemStates SummaryStatus
        {
            get
            {
                return ExtraParameters.SummaryStatus;
            }
        }
        public PointClassType PointClass
        {
            get
            {
                return ExtraParameters.PointClass;
            }
        }

        public byte VideoId
        {
            get
            {
                return ExtraParameters.VideoId;
            }
        }

        /// <summary>
        /// Appends the alarm type and point number to the base text, and adds the point class only
        /// when extra parameters are present.
        /// </summary>
        public override string ToDebugString()
        {
            string debugString = base.ToDebugString() + AlarmEventType.ToString() + ", " + PointNumber.ToString();
            if (HasExtraParameters)
                debugString += ", " + PointClass.ToString();
            return debugString;
        }
    }
}
