using System.Runtime.Serialization;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Access
{
   /// <summary>
   /// A command to expire a range of cards in the system from use.
   /// </summary>
   public sealed class ExpireCardRangeCommand : CardRangeCommandBase
   {
      /// <summary>
      /// Constructs an instance from serialized data.
      /// </summary>
      /// <param name="info">Serialization info.</param>
      /// <param name="context">Context.</param>
      public ExpireCardRangeCommand(SerializationInfo info, StreamingContext context)
         : base(info, context)
      {
      }

      /// <summary>
      /// Constructs an instance with a range of cards that are expired.
      /// </summary>
      /// <param name="messageData">The serialized data.</param>
      public ExpireCardRangeCommand(byte[] messageData)
         : base(messageData)
      {
      }
   }
}
