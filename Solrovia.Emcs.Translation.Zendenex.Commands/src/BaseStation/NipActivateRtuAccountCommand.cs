using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation
{
   /// <summary>
   /// Represents a command from the NIP to the Base Station to activate an account
   /// that will be used by an RTU to call in and bring the device online in the system.
   /// The command will have been sent from the RTU to the NIP to the CPU over the air link.
   /// </summary>
   [Serializable]
   public sealed class NipActivateRtuAccountCommand : LineCardActivateRtuAccountCommand
   {
      /// <summary>
      /// The length in bytes of the passed in master code.
      /// </summary>
      public const int MasterCodeLength = 3;

      /// <summary>
      /// The length in bytes of the passed in session layer ID.
      /// </summary>
      public const int SessionLayerIdLength = 9;

      /// <summary>
      /// The length in bytes of the command which consists of a 
      /// function code, a line number, the master code and the session layer ID.
      /// </summary>
      public const int CommandLength = 17;

      /// <summary>
      /// Called by the serialization code to construct an instance from serialized data.
      /// </summary>
      /// <param name="info">The serialization info.</param>
      /// <param name="context">The context.</param>
      private NipActivateRtuAccountCommand(SerializationInfo info, StreamingContext context)
         : base(info, context)
      {
      }

      /// <summary>
      /// Constructs an NIP command from another instance of this command which has been serialized.
      /// </summary>
      /// <param name="data">The serialized data.</param>
      public NipActivateRtuAccountCommand(byte[] data)
         : base (data)
      {
      }

      /// <summary>
      /// Constructs the command to activate an account for an RTU on a line.
      /// </summary>
      /// <param name="lineNumber">The line number.</param>
      /// <param name="rtuNumber">The RTU number.  This is converted from a number to a group 
      /// and address for communication over the air link.</param>
      /// <param name="alarmPort">The alarm port on the RTU associated with this command.</param>
      /// <param name="masterCode">The master code to decrypt the session layer ID.</param>
      /// <param name="sessionLayerId">The encrypted ID which will be used by the RTU when it dials in.</param>
      public NipActivateRtuAccountCommand(int lineNumber,
                                          int rtuNumber,
                                          int alarmPort,
                                          byte[] masterCode,
                                          byte[] sessionLayerId)
         : base (BytePacker.ByteConcatenate(BytePacker.ByteConcatenate(new byte[] 
                    {(byte)lineNumber,
                     (byte)RtuGroupConverter.ConvertRtuNumberToGroup(rtuNumber),
                     (byte)RtuGroupConverter.ConvertRtuNumberToAddress(rtuNumber),
                     (byte)alarmPort,
                     0x00}, masterCode),
                     sessionLayerId))
      {
      }

      /// <summary>
      /// Returns the master code associated with this command.
      /// </summary>
      [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays",
         Justification="The master code is best stored as a byte array.")]
      public byte[] MasterCode
      {
         get 
         {
            byte[] masterCode = new byte[MasterCodeLength];
            // Copies bytes 5 to 7 into a new array on each call, so changes to the returned array
            // never reach the message. There is no length check here; BlockCopy throws
            // ArgumentException if the message is shorter than 8 bytes.
            System.Buffer.BlockCopy(this.GetBytes(), 5, masterCode, 0, MasterCodeLength);
            return masterCode;
         }
      }

      /// <summary>
      /// Returns the session layer ID associated with this command.  The NIP will ignore
      /// this value if the RTU group is less than 512 (512 is master code mode, less than is session layer mode).
      /// </summary>
      [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays",
         Justification = "The session layer id is best stored as a byte array.")]
      public byte[] SessionLayerId
      {
         get
         {
            byte[] sessionLayerId = new byte[SessionLayerIdLength];
            // Bytes 8 to 16, again as a fresh copy. BlockCopy throws if the message is shorter
            // than 17 bytes.
            System.Buffer.BlockCopy(this.GetBytes(), 8, sessionLayerId, 0, SessionLayerIdLength);
            return sessionLayerId;
         }
      }

      /// <summary>
      /// Returns the RTU number.  Setter is not exposed to keep users from inadvertently 
      /// changing the RTU Group and RTU Address independently.  This value is the combination of
      /// RTUGroup and RTU Address where RtuGroup and RtuAddress combine to form a unique number
      /// between 1 and 10000.
      /// </summary>
      [Range(1, 10000)]
      public int RtuNumber
      {
         // Group and address are read separately and joined by the converter, and the address
         // contributes only its low six bits.
         get { return RtuGroupConverter.ConvertRtuAddress(this.RtuGroup, 
                                                          this.RtuAddress); }
      }

      /// <summary>
      /// Returns the RTU group number for the command (if the RTU group is greater than 510 it is
      /// an SFI/COM RTU).
      /// </summary>
      public int RtuGroup
      {
         // Never call this a group code (conflicts with security codes, access groups and card grroups,
         // leave as Group).
         get { return this.GetMessageByte(1); }
      }

      /// <summary>
      /// Returns the RTU address.  The address, when combined with the RTU group, defines the RTU
      /// number.
      /// </summary>
      public int RtuAddress
      {
         // Only the low six bits count, so the address is 0 to 63 and the top two bits of byte 2
         // are dropped. For example 0xC5 reads as 5.
         get { return BytePacker.GetMaskedData(this.GetMessageByte(2), 0x3F); }
      }

      /// <summary>
      /// Returns the line number associated with this command.
      /// </summary>
      [Range(0, 4)]
      public int LineNumber
      {
         // The constructor stores lineNumber through a byte cast, so only its low eight bits
         // survive.
         get { return GetMessageByte(0); }
      }

      /// <summary>
      /// Returns the alarm port associated with this command.  A value of 255
      /// indicates a sys mon port.
      /// </summary>
      [Range(0, 255)]
      public int AlarmPort
      {
         // 255 marks a system monitoring port. The constructor's byte cast keeps only the low
         // eight bits of alarmPort.
         get { return this.GetMessageByte(3); }
      }

      /// <summary>
      /// Defines the message tags for the individual properties exposed by this command.
      /// </summary>
      protected override ReadOnlyCollection<string> FieldTags
      {
         get { return new ReadOnlyCollection<string>(tags); }
      }

      /// <summary>
      /// Tag position equals byte position: line number 0, RTU group 1, RTU address 2, alarm port
      /// 3, a byte the constructor always writes as zero at 4, master code 5 to 7, and session
      /// layer ID 8 to 16. That makes 17 bytes, CommandLength, which is how GetCommandType tells
      /// this command apart. The master code passed to the constructor must therefore be 3 bytes
      /// and the session layer ID 9 bytes.
      /// </summary>
      static string[] tags = new string[]
      {  
         "lineNumber",
         "rtuGroup",
         "rtuAddress",
         "alarmPort",
         "timeZone",
         "masterCode1",
         "masterCode2",
         "masterCode3",
         "sessionLayerId1",
         "sessionLayerId2",
         "sessionLayerId3",
         "sessionLayerId4",
         "sessionLayerId5",
         "sessionLayerId6",
         "sessionLayerId7",
         "sessionLayerId8",
         "sessionLayerId9"
      };
   }
}
