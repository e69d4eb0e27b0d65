namespace Solrovia.Emcs.Translation.Zendenex.Commands.Access
{
   using System.Collections.Generic;
   using System.Collections.ObjectModel;
   using System.Runtime.Serialization;

   using Solrovia.Emcs.Translation.Zendenex.CommonUse;
   using Solrovia.Emcs.Translation.Zendenex.Configuration;

   /// <summary>
   /// A command to download card access configuration to the local CPU.  This updates
   /// cards in the system.
   /// </summary>
   public sealed class UpdateCardConfigurationCommand : DownloadCardAccessConfigurationCommand
   {
      /// <summary>
      /// Returns the field tags corresponding to each property on this message.
      /// </summary>
      protected override ReadOnlyCollection<string> FieldTags
      {
         get
         {
            return new ReadOnlyCollection<string>(
                                                  new string[] 
                                                    { "unused", 
                                                      "configurationType", 
                                                      "record" });
         }
      }

      /// <summary>
      /// A standard constructor for serialization.
      /// </summary>
      /// <param name="info">info</param>
      /// <param name="context">context</param>
      public UpdateCardConfigurationCommand(SerializationInfo info, StreamingContext context)
         : base(info, context)
      {
      }

      /// <summary>
      /// Constructs a command to download card configuration from a byte representation of
      /// the command.
      /// </summary>
      /// <param name="messageData">The serialized data.</param>
      public UpdateCardConfigurationCommand(byte[] messageData)
         : base(messageData)
      {
      }

      /// <summary>
      /// Returns the offset to the card record data within the message.
      /// </summary>
      private int cardRecordOffset
      {
         get
         {
            // There is one extra byte used only when setting arbitrary card numbers.
            int recordOffset = 3;
            // Arbitrary card numbers carry one extra byte before the first record, so records
            // start at byte 4 instead of 3.
            if (this.ConfigurationType == ConfigurationType.ArbitraryCardNumber)
               recordOffset++;

            return recordOffset;
         }
      }

      /// <summary>
      /// Returns all of the user data records contained in this command.
      /// </summary>
      public UserDataRecord[] Records
      {
         get
         {
            List<UserDataRecord> records = new List<UserDataRecord>();
            int offset = this.cardRecordOffset;
            int size = this.ByteSize;
            byte[] data = this.GetBytes();
            // The loop stops once 21 or fewer bytes remain, so a trailing fragment is never
            // parsed. A record whose size would run past the end also ends the loop, and the
            // records read so far are returned rather than an exception thrown.
            while (offset + 21 < size)
            {
               int byteSize = UserDataRecord.GetByteSize(data, offset);
               if (offset + byteSize > size)
                  break;

               UserDataRecord cardRecord = new UserDataRecord(data, offset, byteSize);
               records.Add(cardRecord);
               offset += byteSize;

               // Read the number of TAGs.
               int temporaryAccessGroupCount = (this.GetMessageByte(offset) & 0x70) >> 4;
               // The byte after each user data record holds the TAG count in bits 4 to 6, so the
               // count is 0 to 7; for example 0x30 means 3. That byte and the TAG records after it
               // are skipped, not returned.
               offset++;
               for (int tarIndex = 0; tarIndex < temporaryAccessGroupCount; tarIndex++)
               {
                  // Each TAG record's size depends on its own time zone count, so the records must
                  // be walked one by one to find the next user data record.
                  int tarSize = TemporaryAccessGroupRecord.GetByteSize(data, offset);
                  offset += tarSize;
               }
            }

            return records.ToArray();
         }
      }
   }
}
