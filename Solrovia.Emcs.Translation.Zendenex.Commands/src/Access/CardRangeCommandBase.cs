using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Access
{
   /// <summary>
   /// A base type for commands to support a range of cards.
   /// </summary>
   public abstract class CardRangeCommandBase : DownloadCardAccessConfigurationCommand
   {
      /// <summary>
      /// A standard constructor for serialization.
      /// </summary>
      /// <param name="info">info</param>
      /// <param name="context">context</param>
      protected CardRangeCommandBase(SerializationInfo info, StreamingContext context)
         : base(info, context)
      {
      }

      /// <summary>
      /// Constructs an instance with a range of cards.
      /// </summary>
      /// <param name="messageData">The serialized data.</param>
      protected CardRangeCommandBase(byte[] messageData)
         : base(messageData)
      {
      }

      /// <summary>
      /// Returns the range of cards this command represents.
      /// </summary>
      public RangeOfCardsRecord CardsRecord
      {
         get
         {
            // The record starts at byte 3, right after the three tagged bytes, so the offset
            // follows the tag count. Adding a tag moves where the record is read from. A new
            // record object is built on every call.
            return new RangeOfCardsRecord(GetBytes(), FieldTags.Count, ByteSize);
         }
      }

      /// <summary>
      /// Returns the field tags for this command.
      /// </summary>
      protected override ReadOnlyCollection<string> FieldTags
      {
         get
         {
            // The last tag stands for the whole card range record, whose own 14 bytes
            // RangeOfCardsRecord defines.
            return new ReadOnlyCollection<string>(new string[]
                                                       {
                                                          "unused",
                                                          "configurationType",
                                                          "card"
                                                       });
         }
      }
   }
}
