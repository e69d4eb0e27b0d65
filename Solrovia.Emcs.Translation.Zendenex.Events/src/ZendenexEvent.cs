using System;
using System.Diagnostics.Contracts;
using System.Security.Permissions;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Encoding;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    /// <summary>
    /// Base for events whose wire form is three header bytes, a three-byte timestamp, and an
    /// optional three-byte date, so the offsets used below are 0, 3 and 6.
    /// </summary>
    [Serializable]
   public abstract class ZendenexEvent : ZendenexMessageBase
   {
      #region Member Data

        /// <summary>
        /// Set only in the constructors; the date, by contrast, can be replaced later through the
        /// Date setter.
        /// </summary>
        private readonly Timestamp timeStamp;
        private DateStamp dateStamp;
        protected const string ExtraParametersTag = "extraParameters";

        private const string datestampTag = "dateStamp";
        private const string timestampTag = "timeStamp";

        /// <summary>
        /// Count of header bytes ahead of the timestamp; the timestamp is read at this offset.
        /// </summary>
        private const int BaseByteSize = 3;

      #endregion

      #region ObjectModel - Constructors and Destructor

      /// <summary>
      /// Deserialization constructor that restores the timestamp and the datestamp.
      /// </summary>
      /// <param name="info"></param>
      /// <param name="context"></param>
      protected ZendenexEvent(SerializationInfo info, StreamingContext context)
         : base(info, context)
      {
         if (info == null)
             throw new ArgumentNullException(nameof(info));
         // Both values are read back under the same tags GetObjectData writes, so renaming a tag
         // breaks reading events that were stored earlier.
         timeStamp = (Timestamp)info.GetValue(timestampTag, typeof(Timestamp));
         dateStamp = (DateStamp)info.GetValue(datestampTag, typeof(DateStamp));
      }

      /// <summary>
      /// This constructor accepts a byte array and creates a ZendenexEvent.  The only data contained in a ZendenexEvent is a timestamp.
      /// </summary>
      /// <param name="messageData">SOLROVIA 1000 Message Data</param>
      protected ZendenexEvent(byte[] messageData) : base(messageData, 0, BaseByteSize)
      {
         // The timestamp is read before the date check because its extra-parameters bit decides
         // whether bytes 6 to 8 are a date or the start of extra parameters.
         timeStamp = GetTimestamp(messageData);
         //If Time does not have extra params, then check for date ourselves.  If it does have extra params, they will be validated later
         if ((!timeStamp.HasExtraParameters) && (dateStamp == null))
         { TrySaveDate(messageData, BaseByteSize + Timestamp.BaseByteSize); }
      }

      /// <summary>
      /// Attempts to store date
      /// </summary>
      /// <param name="messageData">messageData received from server</param>
      /// <param name="offset">index where date is expected in messageData</param>
      protected internal void TrySaveDate(byte[] messageData, int offset)
      {
         //DateStamp not supplied in constructor, examine messageData 
         if (offset > 255) return; //can't be valid date.
         // Needs three bytes from the offset, so with an offset of 6 the array must be at least 9
         // long; a shorter array leaves the date null rather than throwing.
         if (messageData.Length >= (offset + 3))
         {
            // A date that fails IsValid is dropped, so Date is either null or valid after this
            // call.
            dateStamp = new DateStamp(messageData, offset);
            if (!dateStamp.IsValid) dateStamp = null;  //override bad date
         }
      }
      #endregion

      #region ObjectModel - Properties

      /// <summary>
      /// The length, in bytes, of the encoded message. For this class, it should always be 6.
      /// </summary>
      public override int ByteSize
      {
         // Always 6 (3 + 3), even when a date or extra parameters follow, so it does not give the
         // length GetBytes returns.
         get { return BaseByteSize + Timestamp.BaseByteSize; }
      }


      /// <summary>
      /// This is the timestamp that Zendenex creates for the device that creates the event.
      /// </summary>
      public Timestamp Time
      {
         get { return timeStamp; }
      }

      /// <summary>
      /// This is the datestamp that Zendenex creates for the device that creates the event.
      /// </summary>
      public DateStamp Date
      {
          get { return dateStamp; }
          // Derived classes can use this to set a date that they parse after their extra
          // parameters.
          protected internal set { dateStamp = value; }
      }

      /// <summary>
      /// True if ZendenexEvent has ExtraParameters after the Timestamp.  Any 
      /// RtuStatusReportEvent constructors that were given ExtraParameters on
      /// construction will produce instances with this flag set.  
      /// </summary>
      public bool HasExtraParameters
      {
         // Read from bit 7 of the first timestamp byte.
         get { return Time.HasExtraParameters; }
      }

      #endregion

      #region ObjectModel - Methods
      /// <summary>
      /// Returns the byte array for this message to be sent to GMS.
      /// </summary>
      /// <returns>An array of compact bytes that represents this message.</returns>
      public override Byte[] GetBytes()
      {
         // When there is no date, null is passed in place of the date bytes, so the result is 6
         // bytes instead of 9.
         return BytePacker.ByteConcatenate(base.GetBytes(), Time.GetBytes(), Date != null ? Date.GetBytes() : null);
      }

      /// <summary>
      /// Stores the relevant object data into the provided SerializationInfo for
      /// the provided context.
      /// </summary>
      [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
      public override void GetObjectData(SerializationInfo info, StreamingContext context)
      {
         if (info == null) throw new ArgumentNullException(nameof(info));
         base.GetObjectData(info, context);
         info.AddValue(timestampTag, timeStamp);
         // The date may be null here, and null is stored as the value.
         info.AddValue(datestampTag, dateStamp);
      }

      /// <summary>
      /// Returns true if the other object is equal to this one, false if not.
      /// </summary>
      /// <param name="obj">The object to compare this ZendenexEvent to.</param>
      /// <returns>
      /// true if obj and this ZendenexEvent have the same value; otherwise, false.
      /// </returns>
      public override bool Equals(object obj)
      {
         ZendenexEvent evt = obj as ZendenexEvent;
         if (evt == null) return false;
         // Date is left out of the comparison, so two events that differ only in date count as
         // equal.
         if (!base.Equals(obj)) return false;
         return Time.Equals(evt.Time);

      }

      /// <summary>
      /// Returns a hashcode for this ZendenexEvent.
      /// </summary>
      /// <returns>
      /// An Int32 containing the hashcode calculation for this ZendenexEvent.
      /// </returns>
      public override int GetHashCode()
      {
         // Hashes the contents of the timestamp bytes, which Equals compares, so equal events
         // produce equal hash codes.
         int hash = 17;
         foreach (byte b in Time.GetBytes()) hash = unchecked(hash * 31 + b);
         return hash;
      }

      /// <summary>
      /// ToDebugString returns a string that is useful for debugging purposes, by implying the type of class 
      /// and adding the timestamp to the output.  Derived classes should implement this method.  For instance
      /// MessageThatWillPrintSomeEpicStuff will return similarly to the following:
      /// "MessageThatWillPrintSomeEpicStuff (18:39): Some Epic Stuff;"
      /// </summary>
      /// <returns>A human-readable string that represents the fields.</returns>
      public override string ToDebugString()
      {
         // The year 2000, January 1 is only a carrier for ToLongTimeString; just the hours,
         // minutes and seconds reach the output.
         return (GetType().Name + " (" + new DateTime(2000, 1, 1, Time.Hours, Time.Minutes, Time.Seconds).ToLongTimeString() + "): ");
      }

      /// <summary>
      /// Converts a messageData byte array to a Timestamp
      /// </summary>
      /// <param name="messageData">Solrovia message byte array</param>
      /// <returns>Initialized Timestamp</returns>
      public static Timestamp GetTimestamp(Byte[] messageData)
      {
         // Always reads at offset 3, just past the header bytes.
         return new Timestamp(messageData, BaseByteSize);
      }
      #endregion
   }
}
