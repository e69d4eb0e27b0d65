using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation
{
   /// <summary>
   /// A base type for commands to activate Line Card, NIP or CCU, RTU accounts.
   /// </summary>
   [Serializable]
   public abstract class LineCardActivateRtuAccountCommand : ZendenexMessageBase
   {
      /// <summary>
      /// Called by the serialization code to construct an instance from serialized data.
      /// </summary>
      /// <param name="info">The serialization info.</param>
      /// <param name="context">The context.</param>
      protected LineCardActivateRtuAccountCommand(SerializationInfo info, StreamingContext context)
         : base(info, context)
      {
      }

      /// <summary>
      /// A base constructor for concrete implementations.  Constructs a command from serialized data.
      /// </summary>
      /// <param name="data">The serialized data.</param>
      protected LineCardActivateRtuAccountCommand(byte[] data)
         : base(data)
      {
      }

      /// <summary>
      /// The command function code for activating an RTU account.
      /// </summary>
      public override ZendenexFunctionCode FunctionCode
      {
         get { return ZendenexFunctionCode.ActivateRtuAccount; }
      }

      /// <summary>
      /// A complicated process to determine which RTU account activation command subclass applies to this data,
      /// is beyond the scope of this library.  The caller should evaluate the length of the data or other
      /// flags in the data array to determine what type to construct.  Use this method to determine the command
      /// type.  The data is *expected* to be the data from a valid RTU account activation command.  Garbage
      /// in garbage out.
      /// </summary>
      /// <param name="data">The serialized data to evaluate.</param>
      /// <returns>The type of command that could be constructed from the passed in serialized data.
      /// The caller should use reflection to construct the type from the serialized data.</returns>
      public static Type GetCommandType(byte[] data)
      {
         // Null and arrays under two bytes throw. Any other length yields a type or null, and the
         // byte values themselves are never inspected.
         if (data == null)
            throw new ArgumentNullException("data");
         if (data.Length < 2)
            throw new ArgumentOutOfRangeException("data");

         // The NIP command is 17 bytes in length so it could never fail under the CCU length.
         // A CCU command is 16 bytes in length today but will be shorter in the future if certain security
         // features are not needed (i.e. a shorter command to parse but with a smaller length).
         if (data.Length == NipActivateRtuAccountCommand.CommandLength)
            return typeof(NipActivateRtuAccountCommand);
         // Exact lengths are tested first: 17 is NIP, 16 is CCU. Anything from 2 to 15 bytes falls
         // through to the CCU type, which also covers the three-byte stub the CCU command can
         // build. Lengths of 18 or more return null, so a caller must handle a null type before
         // constructing by reflection.
         if (data.Length == CcuActivateRtuAccountCommand.CommandLength)
            return typeof(CcuActivateRtuAccountCommand);

         // Guess it must be the CCU with less data.
         if (data.Length < CcuActivateRtuAccountCommand.CommandLength)
            return typeof(CcuActivateRtuAccountCommand);

         // I don't even know what this is!
         return null;
      }
   }
}
