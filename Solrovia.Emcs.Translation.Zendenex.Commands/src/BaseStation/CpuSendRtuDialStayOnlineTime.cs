using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

using Solrovia.Emcs.Translation.Encoding;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation
{
   /// <summary>
   /// A command to set the amount of time the system waits before hanging up before sending out
   /// periodic comms to an RTU.
   /// </summary>
   [Serializable]
   public sealed class CpuSendRtuDialStayOnlineTime : DownloadCpuDatabaseBase
   {
      private CpuSendRtuDialStayOnlineTime(SerializationInfo info, StreamingContext context)
         : base(info, context)
      {
      }

      /// <summary>
      /// Represents the CPU command to send when the system should dial then wait an amount of time then
      /// hang up and dial a specific RTU later.
      /// </summary>
      /// <param name="rtuNumber">The RTU range is 1 to 10000, where 10000 is the self dial RTU used by repeaters.  The solrovia
      /// 1000 controls timing for self dials from the Line Card (NIP) so a Zendenex system does not need this command.</param>
      /// <param name="stayOnlineTime">The number of minutes outside of 8pm to 7am to 
      /// allow a remote dial to stay online (zero to 255). The
      /// Solrovia 1000M overrides this value with 45 minutes.  Note that remote dials during off peak hours do not
      /// use this value.</param>
      public CpuSendRtuDialStayOnlineTime(int rtuNumber, int stayOnlineTime)
         : base (createByteData(rtuNumber, stayOnlineTime))
      {
      }

      /// <summary>
      /// Layout: byte 0 is the block code that Block reads back, bytes 1 and 2 the zero-based RTU
      /// number in little-endian order, and byte 3 the stay-online minutes.
      /// </summary>
      private static byte[] createByteData(int rtuNumber, int stayOnlineTime)
      {
         // The byte cast keeps only the low eight bits of stayOnlineTime, so values above 255
         // wrap; for example 300 is sent as 44.
         byte[] byteData = new byte[] { 0x02, 0x00, 0x00, (byte)stayOnlineTime };
         // An RTU number of zero or less leaves bytes 1 and 2 at zero, which RtuNumber reads back
         // as RTU 1.
         if (rtuNumber > 0)
         {
            // Stored zero-based: RTU 10000 becomes 9999, which is 0x270F and is written as 0x0F
            // then 0x27.
            byte[] rtuNumberData = BytePacker.GetLittleEndianBytes((ushort)(rtuNumber - 1));
            System.Buffer.BlockCopy(rtuNumberData, 0, byteData, 1, 2);
         }

         return byteData;
      }

      /// <summary>
      /// Represents the CPU command to send when the system should dial then wait an amount of time then
      /// hang up and dial a specific RTU later.
      /// </summary>
      /// <param name="data">The serialized data from which to construct this command.</param>
      public CpuSendRtuDialStayOnlineTime(byte[] data)
         : base(data)
      {
      }

      /// <summary>
      /// Returns the RTU number the command is being sent to.
      /// </summary>
      [Range(1, 10000)]
      public int RtuNumber
      {
         // Adds back the 1 removed when building, so bytes 0x00 0x00 read as RTU 1.
         get { return BytePacker.ToUInt16FromLittleEndian(GetBytes(), 1) + 1; }
      }

      /// <summary>
      /// Returns the number of minutes outside of 8pm to 7am to 
      /// allow a remote dial to stay online (zero to 255). The
      /// Solrovia 1000M overrides this value with 45 minutes.  Note that remote dials during off peak hours do not
      /// use this value.
      /// </summary>
      [Range(0, 255)]
      public int StayOnlineTime
      {
         get { return this.GetMessageByte(3); }
      }

      /// <summary>
      /// Defines the message tags for the individual properties exposed by this command.
      /// </summary>
      protected override ReadOnlyCollection<string> FieldTags
      {
         get
         {
            return new ReadOnlyCollection<string>(tags);
         }
      }

      static string[] tags = new string[]
      {
         "block",
         "rtuNumberLow",
         "rtuNumberHigh",
         "stayOnlineTime"
      };
   }
}
