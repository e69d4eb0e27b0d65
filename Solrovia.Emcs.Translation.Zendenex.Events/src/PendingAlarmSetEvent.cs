namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    using System;
    using System.Runtime.Serialization;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;

	/// <summary>
	/// Encoding and decoding of a SOLROVIA pending alarm set message, see SOLROVIA 1000
	/// developer's guide for details.
	/// </summary>
	[Serializable]
	public sealed class PendingAlarmSetEvent : ExternalAlarmEvent
	{
        /// <summary>
        /// Required to rebuild this serializable event. The class holds nothing of its own;
        /// ExternalAlarmEvent encodes and decodes every field, and the only distinction from the
        /// external and pending reset events is the PendingAlarmSet function code. Arguments go to
        /// the base constructors unchanged. The obsolete ten-argument form forwards with
        /// ignoreStatus false, giving the same result as the eleven-argument form with false. The
        /// seven-argument form provides no summary status, point class or video id, so the base
        /// decides any extra fields.
        /// </summary>
        private PendingAlarmSetEvent(SerializationInfo info, StreamingContext context) : base(info, context) { }

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the PendingAlarmSetEvent class
		/// by copying a set of bytes.
		/// </summary>
		/// <param name="messageData">Array of bytes where bytes 1-16 comprise an
		/// external alarm event. Bytes 17-20 are optional and can be used for extra
		/// highly desireable practical items like special video id.</param>
		public PendingAlarmSetEvent(Byte[] messageData) : base(messageData)
		{}
		
		/// <summary>
		/// Initializes a new instance of the PendingAlarmSetEvent class
		/// to encode the message for the specified event.
		/// </summary>
		/// <param name="alarmEventType">Type of alarm event this is. This determines which status
		/// bits on a GMS client action list show as a red rectangle.</param>
		/// <param name="pointNumber">Point number, 1 to 64.
		///     <c>SolroviaConstants.SolroviaPointNumberMin</c>
		///     <c>SolroviaConstants.SolroviaPointNumberMax</c>
		/// </param>
		/// <param name="vocabularyNumber">Number appearing between "one " and " move to pending set."
		/// in the CLI file. Value expected in the range 1 and 254 inclusive.
		/// Caution: GMS adds one to this number unexpectedly!  Also:
		/// tamper can arrive as external set, see VocabularyList class.</param>
		/// <param name="area">Area number, 1 through 15 inclusively. Values from 16 through
		/// 256 cannot generally do any good meaning areas not defined in the SOLROVIA will
		/// never be in a 'placed' state. However, some other things do work, such as hearing
		/// and acknowledging the event, and for GMS even view the logs without any issue.
		/// NOTE: The 1000 knows about 15, but the 7000 knows about 16 and more. device
		/// attributes not managed</param>
		/// <param name="vocabularyList">EN or Lang type vocabulary.</param>
		/// <param name="controllerNumber">Controller number, 1 through 128 inclusively.</param>
		/// <param name="time">Time and date stamp of this alarm event.</param>
		public PendingAlarmSetEvent(ExternalAlarmType alarmEventType, int pointNumber, int vocabularyNumber,
			int area, VocabularyList vocabularyList, byte controllerNumber, DateTime time)
            : base(alarmEventType, pointNumber, vocabularyNumber, area, vocabularyList, controllerNumber, time)
        {}


		/// <summary>
		/// Initializes a new instance of the PendingAlarmSetEvent class
		/// to encode the message for the specified event, include special 
		/// video id information formerly (pre 2nd ed.) ignored by GMS.
		/// </summary>
		/// <param name="alarmEventType">Type of alarm event this is. This determines which status
		/// bits on a GMS client action list show as a red rectangle.</param>
		/// <param name="pointNumber">Point number, 1 to 64.
		///     <c>SolroviaConstants.SolroviaPointNumberMin</c>
		///     <c>SolroviaConstants.SolroviaPointNumberMax</c>
		/// </param>
		/// <param name="vocabularyNumber">Number appearing between "one " and " move to pending set."
		/// in the CLI file. Value expected in the range 1 and 254 inclusive.
		/// Caution: GMS adds one to this number unexpectedly!  Also:
		/// tamper can arrive as external set, see VocabularyList class.</param>
		/// <param name="area">Area number, 1 through 15 inclusively. Values from 16 through
		/// 256 cannot generally do any good meaning areas not defined in the SOLROVIA will
		/// never be in a 'placed' state. However, some other things do work, such as hearing
		/// and acknowledging the event, and for GMS even view the logs without any issue.
		/// NOTE: The 1000 knows about 15, but the 7000 knows about 16 and more. device
		/// attributes not managed</param>
		/// <param name="vocabularyList">EN or Lang type vocabulary.</param>
		/// <param name="controllerNumber">Controller number, 1 through 128 inclusively.</param>
		/// <param name="summaryStatus">From a GMS client stuff list status sub-filter.
		/// In the LoadStatus table it is a single bit.</param>
		/// <param name="pointClass">Class of alarm event this is. This determines, through
		/// the 2-byte encoding with the type of event, whether or not and which status
		/// bit in a GMS client action list shows as a red rectangle.</param>
		/// <param name="videoId">Special video identifier. Encoded into the optional
		/// second extra data field for messages to GMS version 3.0 and higher.</param>
		/// <param name="time">Date and time stamp of alarm event.</param>
        [Obsolete("Don't use this constructor, because sending a summaryStatus to GMS will cause status issues. Use the constructor with the 'ignoreStatus' parameter.")]
		public PendingAlarmSetEvent(ExternalAlarmType alarmEventType, int pointNumber, int vocabularyNumber,
			int area, VocabularyList vocabularyList, byte controllerNumber, SystemStates summaryStatus, 
			PointClassType pointClass, byte videoId, DateTime time)
			: this(alarmEventType, pointNumber, vocabularyNumber,
            area, vocabularyList, controllerNumber, summaryStatus,
            pointClass, videoId, time, false)
		{}

        /// <summary>
        /// Initializes a new instance of the PendingAlarmSetEvent class
        /// to encode the message for the specified event, include special 
        /// video id information formerly (pre 2nd ed.) ignored by GMS.
        /// </summary>
        /// <param name="alarmEventType">Type of alarm event this is. This determines which status
        /// bits on a GMS client action list show as a red rectangle.</param>
        /// <param name="pointNumber">Point number, 1 to 64.
        ///     <c>SolroviaConstants.SolroviaPointNumberMin</c>
        ///     <c>SolroviaConstants.SolroviaPointNumberMax</c>
        /// </param>
        /// <param name="vocabularyNumber">Number appearing between "one " and " move to pending set."
        /// in the CLI file. Value expected in the range 1 and 254 inclusive.
        /// Caution: GMS adds one to this number unexpectedly!  Also:
        /// tamper can arrive as external set, see VocabularyList class.</param>
        /// <param name="area">Area number, 1 through 15 inclusively. Values from 16 through
        /// 256 cannot generally do any good meaning areas not defined in the SOLROVIA will
        /// never be in a 'placed' state. However, some other things do work, such as hearing
        /// and acknowledging the event, and for GMS even view the logs without any issue.
        /// NOTE: The 1000 knows about 15, but the 7000 knows about 16 and more. device
        /// attributes not managed</param>
        /// <param name="vocabularyList">EN or Lang type vocabulary.</param>
        /// <param name="controllerNumber">Controller number, 1 through 128 inclusively.</param>
        /// <param name="summaryStatus">From a GMS client stuff list status sub-filter.
        /// In the LoadStatus table it is a single bit.</param>
        /// <param name="pointClass">Class of alarm event this is. This determines, through
        /// the 2-byte encoding with the type of event, whether or not and which status
        /// bit in a GMS client action list shows as a red rectangle.</param>
        /// <param name="videoId">Special video identifier. Encoded into the optional
        /// second extra data field for messages to GMS version 3.0 and higher.</param>
        /// <param name="time">Date and time stamp of alarm event.</param>
        /// <param name="ignoreStatus">Ignores the given SystemStates value</param>
        public PendingAlarmSetEvent(ExternalAlarmType alarmEventType, int pointNumber, int vocabularyNumber,
            int area, VocabularyList vocabularyList, byte controllerNumber, SystemStates summaryStatus, 
            PointClassType pointClass, byte videoId, DateTime time, bool ignoreStatus)
            : base(alarmEventType, pointNumber, vocabularyNumber,
            area, vocabularyList, controllerNumber, summaryStatus,
            pointClass, videoId, time, ignoreStatus)
        {}
        #endregion constructors
        #region Properties

		/// <summary>
		/// Gets the function code for this alarm type.
		/// </summary>
		/// <value>The function code.</value>
		public override ZendenexFunctionCode FunctionCode { get { return ZendenexFunctionCode.PendingAlarmSet; } }

		#endregion properties
	}
}
