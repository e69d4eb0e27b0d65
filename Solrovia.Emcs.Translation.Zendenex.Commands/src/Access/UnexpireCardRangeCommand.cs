using System.Runtime.Serialization;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Access
{
   /// <summary>
   /// A command to unexpire a range of cards in the system.
   /// </summary>
   public sealed class UnexpireCardRangeCommand : CardRangeCommandBase
   {
      /// <summary>
      /// Constructs an instance from serialized data.
      /// </summary>
      /// <param name="info">Serialization info.</param>
      /// <param name="context">Context.</param>
      public UnexpireCardRangeCommand(SerializationInfo info, StreamingContext context)
         : base(info, context)
      {
      }

      /// <summary>
      /// Constructs an instance with a range of cards.
      /// </summary>
      /// <param name="messageData">The serialized data.</param>
      public UnexpireCardRangeCommand(byte[] messageData)
         : base(messageData)
      {
      }
   }
}
