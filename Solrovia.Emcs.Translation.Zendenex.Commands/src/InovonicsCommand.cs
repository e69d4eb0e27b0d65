/*
 * Base for the Inovonics transmitter commands, all of type SystemCommandType.ProgramInovonicsTX.
 * Three protected constructors build the payloads used by the three concrete subclasses: option
 * plus address, the 254 marker plus an input index, and a fixed seven-byte block.
 * GetInovonicsCommandType works the other way and maps received bytes back to one of those
 * subclasses.
 */
using Solrovia.Emcs.Translation.Zendenex.Exceptions;
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>
    /// Represents an Inovonics command to the panel.
    /// </summary>
    [Serializable]
    public abstract class InovonicsCommand : SystemCommand
    {
        /// <summary>
        /// GetInovonicsCommandType indexes this table. Only entries 0 to 2 hold types, and only
        /// those three indexes are ever read.
        /// </summary>
        private static Type[] inovonicsCommandTypeLookupTable = new Type[]
        {
            typeof(ProgramTransmitterCommand),
            typeof(RegisterTransmitterCommand),
            typeof(ResetReceiverProtocolCommand),
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
        };

        private static readonly string[] tags =
        {
            "commandNumber",
            "commandType",
            "transmitterOption",
            "transmitterAddress",
            "inputNumber"
        };

        #region SystemCommand Members
        /// <summary>
        /// Wraps the static tags array in a new read-only view on each call. The array itself is
        /// not copied, so every instance shares the same five names.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        protected InovonicsCommand(SerializationInfo info, StreamingContext context) : base(info,context) { }

        /// <summary>
        /// Creates a command specific to the Inovonics transmitters.
        /// </summary>
        protected InovonicsCommand(byte transmitterOption, byte transmitterAddress) : 
            base(SystemCommandType.ProgramInovonicsTX, new byte[] { transmitterOption, transmitterAddress })
        { }
        /// <summary>
        /// The value 254 marks the input form. The second byte is inputNumber minus one, with 0 and
        /// 1 both giving 0: 5 gives 4. The result is cast to byte, so 300 gives 299, which is
        /// stored as 43.
        /// </summary>
        protected InovonicsCommand(ushort inputNumber) :
            base(SystemCommandType.ProgramInovonicsTX, new byte[] { 254, (byte)(inputNumber > 1 ? inputNumber - 1 : 0) })
        { }

        protected InovonicsCommand() :
            base(SystemCommandType.ProgramInovonicsTX, new byte[] { 255, 48, 5, 1, 17, 255, 70 })
        { }


        /// <summary>
        /// Deserializes the givne byte array into an <see cref="InovonicsCommand"/> 
        /// </summary>
        protected InovonicsCommand(byte[] messageData) : base(messageData) { }

        /// <summary>
        /// Returns null when no rule matches. Byte 1 is read before any length check, so an array
        /// shorter than two bytes throws IndexOutOfRangeException. Length 3 with byte 1 equal to
        /// 254 gives RegisterTransmitterCommand. Any other three-byte array gives
        /// ProgramTransmitterCommand. Length 8 with byte 1 equal to 255 gives
        /// ResetReceiverProtocolCommand.
        /// </summary>
        public static Type GetInovonicsCommandType(byte[] data)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            Type result = null;
            byte key = data[1];

            if(key == 254 && data.Length == 3)
            {
                result = InovonicsCommand.inovonicsCommandTypeLookupTable[1];
            }
            else if(key != 254 && data.Length == 3)
            {
                result = InovonicsCommand.inovonicsCommandTypeLookupTable[0];
            }
            else if (data.Length == 8 && key == 255)
            {
                result = InovonicsCommand.inovonicsCommandTypeLookupTable[2];
            }

            return result;
        }
        #endregion
    }
}
