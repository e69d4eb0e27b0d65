/*
 * Builds an ActivateFloorOutputs command whose payload has a four-byte header: 0xFF, the time as
 * low then high byte, and 0xFF again. A floor bitmask follows the header. A single floor number is
 * first turned into a 16-byte mask, and the getters read the time from message bytes 3 and 4.
 */
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Exceptions;
using Solrovia.Emcs.Translation.Encoding;
using System;
using System.Runtime.Serialization;
using System.Text;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class ActivateFloorCommand : AccessControlCommand
    {
        private ActivateFloorCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }


        /// <summary>
        /// Creates a activate floor command.
        /// </summary>
        public ActivateFloorCommand(ushort timeInSeconds, byte[] floorMask)
            : base(AccessControlCommandType.ActivateFloorOutputs, BytePacker.ByteConcatenate(new byte[] { 0xFF, (byte)(timeInSeconds & 0x00FF), (byte)((timeInSeconds & 0xFF00) >> 8), 0xFF }, floorMask))
        {
        }


        /// <summary>
        /// Creates a activate floor command.
        /// </summary>
        public ActivateFloorCommand(ushort timeInSeconds, int floor) : this(timeInSeconds, convertToFloorMask(floor))
        {
        }

        /// <summary>
        /// Sets one bit for a 1-based floor: floor 10 gives index 1 and bit 1, so byte 1 is 0x02.
        /// Floors 1 to 128 fit, while 129 or more throws IndexOutOfRangeException.
        /// </summary>
        private static byte[] convertToFloorMask(int floor)
        {
            byte[] floorMask = new byte[16];

            int index = (floor-1) / 8;
            int bit = (floor-1) % 8;

            floorMask[index] = (byte)(1 << bit);

            return floorMask;
        }

        public ActivateFloorCommand(byte[] data) : base(data) { }

        /// <summary>
        /// The time is little-endian. For example, 300 is stored as 0x2C then 0x01, and 0x2C | 0x01
        /// &lt;&lt; 8 gives 300 again because &lt;&lt; binds tighter than |.
        /// </summary>
        public ushort ActivateTime { get { return (ushort)(this.GetMessageByte(3) | this.GetMessageByte(4) << 8); } }

        public byte[] FloorMask {
            get
            {
                byte[] floorMask = new byte[16];


                // Needs at least 22 message bytes, otherwise BlockCopy throws ArgumentException.
                // Mask bytes beyond the sixteenth are not returned.
                Buffer.BlockCopy(this.GetBytes(), 6, floorMask, 0, 16);

                return floorMask;
            }
        }
    }
}
