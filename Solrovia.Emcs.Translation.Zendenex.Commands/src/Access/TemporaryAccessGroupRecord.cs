using System.Collections.ObjectModel;
using System.Runtime.Serialization;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Access
{
   /// <summary>
   /// Represents the Temporary Access Group (TAG) Record for a user data record.  This
   /// record defines when the access group becomes active.  A user data record
   /// (card) can have zero to three TAGs associated with it.
   /// </summary>
   public sealed class TemporaryAccessGroupRecord : ZendenexData
   {
      /// <summary>
      /// Fixed bytes that follow the reader time zone bytes. Both size calculations add this value,
      /// so they stay in step.
      /// </summary>
      private const int bytesAfterTimeZones = 12;

      /// <summary>
      /// A standard constructor for serialization.
      /// </summary>
      /// <param name="info">info</param>
      /// <param name="context">context</param>
      private TemporaryAccessGroupRecord(SerializationInfo info, StreamingContext context)
         : base(info, context)
      {
      }

      /// <summary>
      /// Constructs a record from the passed in raw bytes.
      /// </summary>
      /// <param name="data"></param>
      public TemporaryAccessGroupRecord(byte[] data)
         : base(data, 0, data.Length)
      {
      }

      /// <summary>
      /// Constructs a record from the passed in raw bytes, offset and length.
      /// </summary>
      /// <param name="data"></param>
      /// <param name="offset"></param>
      /// <param name="length"></param>
      public TemporaryAccessGroupRecord(byte[] data, int offset, int length)
         : base(data, offset, length)
      {
      }

      /// <summary>
      /// Returns the tags for this message.
      /// </summary>
      protected override ReadOnlyCollection<string> FieldTags
      {
         get
         {
            return new ReadOnlyCollection<string>(tags);
         }
      }

      /// <summary>
      /// Returns the size of this record in bytes.
      /// </summary>
      public override int ByteSize
      {
         get
         {
            // Five header bytes, one byte per reader time zone, then twelve trailing bytes. A
            // count of 0 gives 17 bytes.
            return tags.Length + ReaderTimeZoneCount + bytesAfterTimeZones;
         }
      }

      /// <summary>
      /// Returns the byte size for the record based on the passed in data.
      /// </summary>
      /// <param name="data">The data.</param>
      /// <param name="offset">The offset into the data.</param>
      /// <returns>The size of the temporary access group (TAG) record.  This includes
      /// all of the reader time zones.</returns>
      public static int GetByteSize(byte[] data, int offset)
      {
         // Reads the count at offset + 4 straight from the buffer, so a record can be sized before
         // one is built. An array that is too short throws IndexOutOfRangeException. This must
         // stay equal to the ByteSize getter; for example a count of 3 gives 5 + 3 + 12 = 20
         // bytes.
         return tags.Length + data[offset + 4] + bytesAfterTimeZones;
      }

      /// <summary>
      /// Returns the reader time zone count (zero to three).
      /// </summary>
      public int ReaderTimeZoneCount
      {
         get { return this.GetMessageByte(4); }
      }

      /// <summary>
      /// The tags for this record.
      /// </summary>
      static readonly string[] tags = new string[] { "startMonth", 
                                                     "startDay",
                                                     "endMonth",
                                                     "endDay",
                                                     "count" };
   }
}
