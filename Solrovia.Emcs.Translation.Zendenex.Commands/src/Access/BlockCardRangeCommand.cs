using System.Runtime.Serialization;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Access
{
   /// <summary>
   /// A command to block a range of cards in the system from use.
   /// </summary>
   public sealed class BlockCardRangeCommand : CardRangeCommandBase
   {
      /// <summary>
      /// Constructs an instance from serialized data.
      /// </summary>
      /// <param name="info">Serialization info.</param>
      /// <param name="context">Context.</param>
      public BlockCardRangeCommand(SerializationInfo info, StreamingContext context)
         : base(info, context)
      {
      }

      /// <summary>
      /// Constructs an instance with a range of cards that are blocked.
      /// </summary>
      /// <param name="messageData">The serialized data.</param>
      public BlockCardRangeCommand(byte[] messageData)
         : base(messageData)
      {
      }
   }
}
