/*
 * Describes a 13-byte serial port configuration block tied to the IndependentAperio link protocol.
 * The buffer and its section sizes go to SerialPortParameters, and the class exposes one
 * range-checked Offset value kept in the block's last byte.
 */
using System;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Encoding;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public sealed class AperioSerial : SerialPortParameters
    {
        public new const Int32 LinkBlockSize = 8;
        public new const Int32 SerialConfigData = 5;

        /// <summary>
        /// Total block length: the 8-byte link section plus the 5 serial bytes. The constructor
        /// rejects an array of any other length.
        /// </summary>
        public new const Int32 BlockSize = 13;

        public new const Int32 MaxOffset = 63;

        /// <summary>
        /// Starts from a zero-filled buffer and passes initializeData as true to the base
        /// constructor.
        /// </summary>
        public AperioSerial() : this(new Byte[AperioSerial.BlockSize], true)
        {
        }

        public AperioSerial(Byte[] configurationData, Boolean initializeData)
            : base(ConfigurationType.AperioSerial, configurationData, LinkBlockSize, LinkProtocol.IndependentAperio, SerialConfigData, initializeData)
        {
            if (configurationData.Length != AperioSerial.BlockSize)
                throw new ArgumentOutOfRangeException("configurationData", AperioSerial.BlockSize.ToString() + " bytes are expected");
        }
        enum FieldIndicies
        {
            Offset = 12
        }

        private byte getField(FieldIndicies index)
        {
            return base.GetField((int)index);
        }

        private void setField(FieldIndicies index, byte value)
        {
            base.SetField((int)index, value);
        }

        /// <summary>
        /// Offset is byte 12, the last byte of the 13-byte block, read and written as a whole.
        /// </summary>
        public Int32 Offset
        {
            get
            {
                return getField(FieldIndicies.Offset);
            }
            set
            {
                // The range 0 to 63 is checked on the Int32 before the byte cast, so 64 or 300
                // throw rather than wrap into the stored byte.
                if (value < 0 || value > MaxOffset)
                    throw new ArgumentOutOfRangeException("value", value.ToString() + " is not a valid value.");

                setField(FieldIndicies.Offset, (byte)value);
            }
        }
    }
}
