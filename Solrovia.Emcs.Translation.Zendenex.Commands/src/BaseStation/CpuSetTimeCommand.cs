using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation
{
   /// <summary>
   /// A command to set the time of the base station.
   /// </summary>
   [Serializable()]
   public sealed class CpuSetTimeCommand : ZendenexMessageBase
   {
      private CpuSetTimeCommand(SerializationInfo info, StreamingContext context) : base(info, context)
      {
      }

      /// <summary>
      /// Represents a command to set the time of the base station to the passed in time.
      /// </summary>
      /// <param name="time">The time to set.</param>
      public CpuSetTimeCommand(DateTime time)
         : base (new byte[] {(byte)time.Second,
                             (byte)time.Minute,
                             (byte)time.Hour,
                             (byte)time.Day,
                             (byte)time.Month,
                             (byte)(time.Year - 2000),
                             (byte)time.DayOfWeek})
      {
      }

      /// <summary>
      /// Represents a command to set the time of the base station to the passed in time.
      /// </summary>
      /// <param name="data">The serialized data from which to construct this command.</param>
      public CpuSetTimeCommand(byte[] data)
         : base(data)
      {
      }

      /// <summary>
      /// Returns the function code for a command to set the time of the base station.
      /// This function code is recognized by the base station to indicate a command to
      /// set the time.
      /// </summary>
      public override ZendenexFunctionCode FunctionCode
      {
         get
         {
            return ZendenexFunctionCode.CpuSetTime;
         }
      }

      /// <summary>
      /// Returns the time the command sets the base station to.
      /// </summary>
      public DateTime Time
      {
         get
         {
            // Byte 5 holds the year less 2000, so only years 2000 to 2255 fit the byte (2000 is
            // stored as 0). Byte 6 is never read back. The result is always local time. Bytes that
            // do not form a real date make the DateTime constructor throw.
            return new DateTime(this.GetMessageByte(5) + 2000,
                                (int)GetMessageByte(4),
                                (int)GetMessageByte(3),
                                (int)GetMessageByte(2),
                                (int)GetMessageByte(1),
                                (int)GetMessageByte(0),
                                DateTimeKind.Local);
         }
      }

      /// <summary>
      /// The field tags correspond to each message property exposed by this command.
      /// </summary>
      protected override ReadOnlyCollection<string> FieldTags
      {
         get { return new ReadOnlyCollection<string>(tags); }
      }

      /// <summary>
      /// Tag order is the byte order the DateTime constructor builds: second in byte 0 through day
      /// of week in byte 6. DayOfWeek is cast as .NET numbers it, Sunday 0 to Saturday 6. Time
      /// reads bytes 0 to 5 by these positions, so reordering tags or bytes breaks the round trip.
      /// </summary>
      static string[] tags = new string[]
      {
         "second",
         "minute",
         "hour",
         "day",
         "month",
         "year",
         "dayOfWeek"
      };
   }
}
