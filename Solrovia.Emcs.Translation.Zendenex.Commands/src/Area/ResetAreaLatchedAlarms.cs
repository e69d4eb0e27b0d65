using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Area
{
   /// <summary>
   /// A command to reset an area's latched alarms.
   /// </summary>
   [Serializable]
   public sealed class ResetAreaLatchedAlarms : AccessControlCommand
   {
      /// <summary>
      /// To indicate all areas.
      /// </summary>
      public const int AllAreas = 256;

      private ResetAreaLatchedAlarms(SerializationInfo info, StreamingContext context)
         : base(info, context)
      {
      }

      /// <summary>
      /// Constructs a command from passed in parameters.
      /// </summary>
      /// <param name="areaNumber">Use the use all areas indicator for all areas.  
      /// The valid areas are 1 to 255.</param>
      public ResetAreaLatchedAlarms(int areaNumber)
         : base(AccessControlCommandType.ResetAreaLatchedAlarms, areaNumber, 0)
      {
      }

      /// <summary>
      /// Constructs a command from serialized data.
      /// </summary>
      /// <param name="messageData">The serialized data.</param>
      public ResetAreaLatchedAlarms(byte[] messageData)
         : base(messageData)
      {
      }

      /// <summary>
      /// Returns the area number or 256 if the UseAllAreas flag is set.
      /// </summary>
      public int Area
      {
         // Byte 2 holds the area less one, so byte 0 is area 1 and byte 255 reads as 256,
         // AllAreas. The result is always 1 to 256.
         get { return this.GetMessageByte(2)+1; }
      }

      /// <summary>
      /// Returns true if all areas is used.
      /// </summary>
      /// <returns>True if yes.</returns>
      public bool UseAllAreas { get { return this.Area == AllAreas; } }
   }
}
