using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Access
{
   /// <summary>
   /// A record composed of one or more other records indicating which
   /// cards (or more than one card) comprise the range for this record.
   /// </summary>
   public sealed class RangeOfCardsRecord : ZendenexData
   {
      /// <summary>
      /// A standard constructor for serialization.
      /// </summary>
      /// <param name="info">info</param>
      /// <param name="context">context</param>
      private RangeOfCardsRecord(SerializationInfo info, StreamingContext context)
         : base(info, context)
      {
      }

      /// <summary>
      /// Constructs a record from the passed in raw bytes.
      /// </summary>
      /// <param name="data"></param>
      public RangeOfCardsRecord(byte[] data)
         : base(data, 0, data.Length)
      {
      }

      /// <summary>
      /// Constructs a record from the passed in raw bytes, offset and length.
      /// </summary>
      /// <param name="data"></param>
      /// <param name="offset"></param>
      /// <param name="length"></param>
      public RangeOfCardsRecord(byte[] data, int offset, int length)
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
            // Fixed at 14, one byte per tag, whatever length was passed to the constructor. It
            // does not follow the size of the data.
            return tags.Length;
         }
      }

      /// <summary>
      /// Returns true if the facility and issue is set.
      /// </summary>
      public bool IncludesFacilityAndIssue
      {
         // Tests bit 0x01 of byte 5 (the flags byte) only; any other bits in that byte are ignored.
         get { return BytePacker.IsBitSet(this.GetMessageByte(5), (Bitmasks)FlagMasks.IssueFacilityBit); }
      }

      /// <summary>
      /// The possible flags for this record.
      /// </summary>
      [Flags]
      enum FlagMasks
      {
         /// <summary>
         /// This bit is set when the issue and facility code are set.
         /// </summary>
         IssueFacilityBit = 0x01,
      }

      /// <summary>
      /// Returns the card number.
      /// </summary>
      public SolroviaCardNumber CardNumber
      {
         // The card number is read starting at byte 6, the first facility byte in the tag list.
         get { return new SolroviaCardNumber(this.GetBytes(), 6); }
      }

      /// <summary>
      /// Tag order is byte order, and the tag count sets ByteSize, so adding or removing a tag
      /// changes the record size.
      /// </summary>
      static readonly string[] tags = new string[] { 
                                                      "spare1",
                                                      "spare2",
                                                      "spare3",
                                                      "spare4",
                                                      "spare5",
                                                      "flags",
                                                      "facilityLow",
                                                      "facilityHigh",
                                                      "issue",
                                                      "card0",
                                                      "card1",
                                                      "card2",
                                                      "card3",
                                                      "card4"
                                                   };
   }
}
