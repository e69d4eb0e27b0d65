using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Events
{
   /// <summary>
   /// Restart report; the status type byte is always RtuRestart for the typed constructors.
   /// </summary>
   [Serializable]
   public sealed class RtuStatusRestartEvent : RtuStatusReportBase<RtuStatusRestartExtraParameters>
   {
      
      private RtuStatusRestartEvent(SerializationInfo info, StreamingContext context)
         : base(info, context)
      {
      }

      /// <summary>
      /// Initializes a new instance of the RtuStatusRestartEvent class by parsing the supplied byte array.
      /// </summary>
      /// <param name="messageData">The byte array from which to create this RtuStatusRestartEvent.</param>
      public RtuStatusRestartEvent(byte[] messageData) : base(messageData, RtuStatusRestartExtraParameters.Create)
      {
      }

        /// <summary>
        /// Required method that is used to create the message.
        /// </summary>
        /// <param name="deviceType">The device type.</param>
        /// <param name="deviceNumber">The device number.</param>
        /// <param name="time">The timestamp sent with restart.</param>
        public RtuStatusRestartEvent(SolroviaDeviceType deviceType, int deviceNumber, DateTime time)
            : base(
        BytePacker.ByteConcatenate(
            new byte[] { (byte)deviceType, (byte)CommonUse.RtuStatusType.RtuRestart, deviceNumber > 0 ? (byte)(deviceNumber - 1) : (byte)0 },
            new Timestamp(time, false).GetBytes()) /* messageData*/,
            null, /* extraParamaters*/
            new DateStamp(time) /*! based on timestamp */
        )
        { }

        /// <summary>
        /// AN out dated constructor that was used to create the restart message.
        /// </summary>
        /// <param name="deviceType">The device type.</param>
        /// <param name="deviceNumber">The device number.</param>
        /// <param name="controllerAddress">The device controller.</param>
        /// <param name="summaryStatus">The status summary.</param>
        /// <param name="fatalErrorLocation">The location of the fatal error.</param>
        /// <param name="restartTraceLocation">The location of the restart trace.</param>
        /// <param name="time">Timestamp sent with restart.</param>
        [Obsolete("Don't use this constructor, because sending a summaryStatus to GMS will cause status issues.")]
        public RtuStatusRestartEvent(SolroviaDeviceType deviceType, int deviceNumber, byte controllerAddress, SystemStates summaryStatus, int fatalErrorLocation, int restartTraceLocation, DateTime time)
            : base(
        BytePacker.ByteConcatenate(
            new byte[] { (byte)deviceType, (byte)CommonUse.RtuStatusType.RtuRestart, deviceNumber > 0 ? (byte)(deviceNumber - 1) : (byte)0 },
            new Timestamp(time, true).GetBytes()) /* messageData*/,
            new RtuStatusRestartExtraParameters(controllerAddress, summaryStatus, fatalErrorLocation, restartTraceLocation, time), /* extraParamaters*/
            new DateStamp(time) /*! based on timestamp */
        )
      { }

      /// <summary>
      /// Gets the controller address
      /// </summary>
      public byte ControllerAddress
      {
        // A restart built without extra parameters reads 0 from every property in this class.
        get { return ExtraParameters != null ? ExtraParameters.ControllerAddress : (byte)0; }
      }

      /// <summary>
      /// Gets the summary status message
      /// </summary>
      public SystemStates SummaryStatus
      {
         get { return ExtraParameters != null ? ExtraParameters.SummaryStatus : SystemStates.None; }
      }

      /// <summary>
      /// Gets the day the restart occured
      /// </summary>
      public byte Day
      {
        get { return ExtraParameters != null ? ExtraParameters.Day : (byte)0; }
      }

      /// <summary>
      /// Gets the month the restart occured
      /// </summary>
      public byte Month
      {
        get { return ExtraParameters != null ? ExtraParameters.Month : (byte)0; }
      }

      /// <summary>
      /// Gets the year the restart occured
      /// </summary>
      public int Year
      {
        get { return ExtraParameters != null ? ExtraParameters.Year : 0; }
      }

      /// <summary>
      /// Gets the day of the week the restart occured
      /// </summary>
      public byte DayOfWeek
      {
        get { return ExtraParameters != null ? ExtraParameters.DayOfWeek : (byte)0; }
      }

      /// <summary>
      /// Gets the location of the fatal error
      /// </summary>
      public int FatalErrorLocation
      {
        get { return ExtraParameters != null ? ExtraParameters.FatalErrorLocation : 0; }
      }

      /// <summary>
      /// Gets the location of the restart trace
      /// </summary>
      public int RestartTraceLocation
      {
        get { return ExtraParameters != null ? ExtraParameters.RestartTraceLocation : 0; }
      }
    }
}
