using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Commands.Access;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Area
{
   /// <summary>
   /// A command to set the counts for the number of cards that have entered an area
   /// and the number which have exited.
   /// </summary>
   [Serializable]
   public sealed class SetAreaCounts : AccessControlCommand
   {
      private SetAreaCounts(SerializationInfo info, StreamingContext context)
         : base(info, context)
      {
      }

      /// <summary>
      /// Constructs a command from passed in parameters.
      /// </summary>
      /// <param name="areaNumber">The valid areas are 1 to 255.</param>
      public SetAreaCounts(int areaNumber)
         : base(AccessControlCommandType.SetAreaCounts, areaNumber, 0)
      {
      }

      /// <summary>
      /// Constructs a command from serialized data.
      /// </summary>
      /// <param name="messageData">The serialized data.</param>
      public SetAreaCounts(byte[] messageData)
         : base(messageData)
      {
      }

      /// <summary>
      /// Returns the area number.
      /// </summary>
      public int Area
      {
         // Byte 2 is zero-based, so the result is 1 to 256; for example byte 4 reads as area 5.
         // Here 256 has no special meaning.
         get { return this.GetMessageByte(2)+1; }
      }
   }
}
