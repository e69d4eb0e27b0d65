using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation
{
   /// <summary>
   /// Represents a command the CCU sends to activate an RTU account.
   /// The command actually eminates from the RTU and is passed through
   /// the CCU and on to the CPU.  Since the command came from the RTU
   /// the message content exceeds the message size for a direct command from
   /// NIP to CPU.
   /// </summary>
   [Serializable]
   public sealed class CcuActivateRtuAccountCommand : LineCardActivateRtuAccountCommand
   {
      /// <summary>
      /// The number of bytes for the master code.
      /// </summary>
      public const int MasterCodeLength = 3;

      /// <summary>
      /// The number of bytes converted from an analog 10 byte session layer ID into a 9 byte
      /// proprietary ID for encryption.
      /// </summary>
      public const int SessionLayerIdLength = 9;

      /// <summary>
      /// The number of bytes in a CCU activation account command.
      /// </summary>
      public const int CommandLength = 16;

      /// <summary>
      /// Called by the serialization code to construct an instance from serialized data.
      /// </summary>
      /// <param name="info">The serialization info.</param>
      /// <param name="context">The context.</param>
      private CcuActivateRtuAccountCommand(SerializationInfo info, StreamingContext context)
         : base(info, context)
      {
      }

      /// <summary>
      /// Constructs a CCU command from another instance of this command which has been serialized.
      /// </summary>
      /// <param name="data">The serialized data.</param>
      public CcuActivateRtuAccountCommand(byte[] data)
         : base (data)
      {
      }

      /// <summary>
      /// Constructs a command to activate an account on the passed in line number.
      /// </summary>
      /// <param name="lineMask">The line number.</param>
      /// <param name="rtuNumber">The RTU number.  This is converted from a number to high
      /// and low component parts for communication over the air link.</param>
      /// <param name="alarmPort">The alarm port.  A system monitoring alarm port is 255.
      /// A normal alarm port is between 0 and 254 inclusive.</param>
      /// <param name="masterCode">The master code to decrypt the session ID.  The master code
      /// is encrypted against a pseudo random seed generated from the outbound calling
      /// side and the outbound answering side.</param>
      /// <param name="sessionLayerId">The unique ID for setting up a connection over the session layer.
      /// The ID is encrypted against a seed generated from the NIP at the answering side of a call.</param>
      public CcuActivateRtuAccountCommand(LineCardLineMasks lineMask, 
                                          int rtuNumber, 
                                          int alarmPort, 
                                          byte[] masterCode,
                                          byte[] sessionLayerId)
         : base (BytePacker.ByteConcatenate(BytePacker.ByteConcatenate(new byte[]
                                                { 
                                                   (byte)RtuAddressConverterForCcu.ConvertRtuNumberToAddress1(rtuNumber),

                                                   (byte)RtuAddressConverterForCcu.ConvertRtuNumberToAddress2(rtuNumber),

                                                   (byte)lineMask,

                                                   (byte)alarmPort,
                                                },
                                                masterCode),
                                                sessionLayerId))
      {
      }

      /// <summary>
      /// A constructor for an invalid command that is used to insert an RTU number into the code
      /// to construct an exception.
      /// </summary>
      public CcuActivateRtuAccountCommand(int rtuNumber)
         : base(new byte[] 
                {
                   (byte)RtuAddressConverterForCcu.ConvertRtuNumberToAddress1(rtuNumber),

                   (byte)RtuAddressConverterForCcu.ConvertRtuNumberToAddress2(rtuNumber),

                   0x00,
                })
      {
      }

      /// <summary>
      /// Returns the master code associated with this command.  This explodes the data into an array.
      /// If this is called on the wrong command instance the returned array will be null.
      /// </summary>
      [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays",
         Justification = "The master code is best stored as a byte array.")]
      public byte[] MasterCode
      {
         get
         {
            byte[] rawData = this.GetBytes();
            // Seven bytes reaches the end of the master code (offset 4 plus 3). The three-byte
            // stub, or any message under seven bytes, gives null, so callers must check before
            // using the array. Each call returns a fresh copy.
            if (rawData.Length >= 7)
            {
               byte[] masterCode = new byte[MasterCodeLength];
               System.Buffer.BlockCopy(rawData, 4, masterCode, 0, MasterCodeLength);
               return masterCode;
            }

            return null;
         }
      }

      /// <summary>
      /// Returns the session layer ID associated with this command when this command type is used.
      /// If this command is not a complete activation command on the CCU's hardware then this property
      /// will return null.
      /// </summary>
      [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays",
         Justification = "The session layer id is best stored as a byte array.")]
      public byte[] SessionLayerId
      {
         get
         {
            byte[] rawData = this.GetBytes();
            // The session layer ID needs the full 16 bytes. A message of 7 to 15 bytes has a
            // master code but no session layer ID, so it returns null here.
            if (rawData.Length >= CommandLength)
            {
               byte[] sessionLayerId = new byte[SessionLayerIdLength];
               System.Buffer.BlockCopy(rawData, 7, sessionLayerId, 0, SessionLayerIdLength);
               return sessionLayerId;
            }

            return null;
         }
      }

      /// <summary>
      /// Returns the lower byte of the RTU number.  The RTU number address is
      /// converted into two bytes where the value ranges from 0 to 16383 inclusive.
      /// </summary>
      public int RtuLow
      {
         get { return this.GetMessageByte(0); }
      }

      /// <summary>
      /// Returns the upper byte of the RTU number.  The RTU number address is
      /// converted into two bytes where the value ranges from 0 to 16383 inclusive.
      /// </summary>
      public int RtuHigh
      {
         get { return this.GetMessageByte(1); }
      }

      /// <summary>
      /// Returns the RTU number associated with this command.  Note that for this
      /// value to be accurate the caller needs to know the instance is representing
      /// a data set for the type of command in question.  The database generated
      /// for the CCU will contain stub commands that have a shorter amount of data
      /// than a normal, full, command.  This value will come back invalid for those atypical
      /// commands.
      /// </summary>
      [Range(1, 10000)]
      public int RtuNumber
      {
         // Rebuilt from bytes 0 and 1 only. Both are present in every form this class builds,
         // including the three-byte stub.
         get { return RtuAddressConverterForCcu.ConvertRtuAddress(RtuLow, 
                                                                  RtuHigh); }
      }

      /// <summary>
      /// Returns the line mask from the data array.  This command as received from the CCU has
      /// the lines where the command can be used as a mask in the second byte.
      /// </summary>
      public LineCardLineMasks LineMask
      {
         // The cast does not check the byte, so mask bits with no named member pass through
         // unchanged. The three-byte stub always reads as mask 0.
         get { return (LineCardLineMasks)GetMessageByte(2); }
      }

      /// <summary>
      /// Returns the alarm port for the command as received from the gateway.
      /// Note that for non-dial commands the alarm port does not exist in the data.
      /// This method will check for that and return 0 when the alarm port data doesn't
      /// exist.  Note that the port number is not a one based attempt on the wire,
      /// port 1 is composed of 0x00.
      /// </summary>
      [Range(0, 255)]
      public int AlarmPort
      {
         get
         {
            byte[] data = this.GetBytes();
            // Byte 3 is the first optional field. The three-byte stub has no alarm port and reads
            // as 0, the same value as a real port 0.
            return data.Length >= 4 ? data[3] : 0;
         }
      }

      /// <summary>
      /// Defines the message tags for the individual properties exposed by this command.
      /// </summary>
      protected override ReadOnlyCollection<string> FieldTags
      {
         get { return new ReadOnlyCollection<string>(tags); }
      }

      /// <summary>
      /// Tag position equals byte position: RTU low 0, RTU high 1, line mask 2, alarm port 3,
      /// master code 4 to 6, session layer ID 7 to 15. That is 16 bytes, CommandLength. Unlike the
      /// NIP layout there is no line number or zero byte. Shorter messages hold only a prefix of
      /// these fields, so every getter past byte 2 checks the length first.
      /// </summary>
      static string[] tags = new string[]
      {  
         "rtuLow",
         "rtuHigh",
         "lineMask",
         "alarmPort",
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
