/*
 * Adds the panel status fields for the hardware types that RtuStatusResponse sends here. They
 * cover port layer failures, dial-up and secondary state in byte 2, port tampers in the low half
 * of byte 3, two battery problems in byte 4, and memory module, hard drive and daughterboard state
 * in byte 5. PanelStatus supplies the block size and the shared bytes, and this class keeps no
 * state of its own.
 */
#region

using System;
using Solrovia.Emcs.Translation.Encoding;

#endregion

namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    public class PanelStatus105X : PanelStatus
    {
        #region Constructor

        /// <summary>
        /// Sizing comes entirely from PanelStatus, which reads the length byte at offset.
        /// </summary>
        public PanelStatus105X(byte[] data, int offset) : base(data, offset)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Byte 2 holds the primary port layer failures in bits MSB_01 to MSB_04.
        /// </summary>
        public bool PrimaryPortPhysicalLayerFail
        {
            get { return GetMessageByte(2).IsBitSet(Bitmasks.MSB_01); }
        }

        public bool PrimaryPortDriverFail
        {
            get { return GetMessageByte(2).IsBitSet(Bitmasks.MSB_02); }
        }

        public bool PrimaryPortLinkLayerFail
        {
            get { return GetMessageByte(2).IsBitSet(Bitmasks.MSB_03); }
        }

        public bool PrimaryPortSessionLayerFail
        {
            get { return GetMessageByte(2).IsBitSet(Bitmasks.MSB_04); }
        }

        /// <summary>
        /// No property reads MSB_05 of byte 2; the flag enum for that byte lists 0x10 as Spare.
        /// </summary>
        public bool OnDialup
        {
            get { return GetMessageByte(2).IsBitSet(Bitmasks.MSB_06); }
        }

        public bool DialupFail
        {
            get { return GetMessageByte(2).IsBitSet(Bitmasks.MSB_07); }
        }

        public bool SecondaryActivated
        {
            get { return GetMessageByte(2).IsBitSet(Bitmasks.MSB_08); }
        }

        /// <summary>
        /// These read the low half of byte 3; PanelStatus reads the high half of the same byte for
        /// the unit tampers.
        /// </summary>
        public bool RapPortTamper
        {
            get { return GetMessageByte(3).IsBitSet(Bitmasks.MSB_01); }
        }

        public bool RapPortTamperIsolated
        {
            get { return GetMessageByte(3).IsBitSet(Bitmasks.MSB_02); }
        }

        public bool SerialPortTamper
        {
            get { return GetMessageByte(3).IsBitSet(Bitmasks.MSB_03); }
        }

        public bool SerialPortTamperIsolated
        {
            get { return GetMessageByte(3).IsBitSet(Bitmasks.MSB_04); }
        }

        /// <summary>
        /// MSB_05 and MSB_06 of byte 4 are the bits that PanelStatus leaves unread in that byte.
        /// </summary>
        public bool InternalLithiumBatteryProblem
        {
            get { return GetMessageByte(4).IsBitSet(Bitmasks.MSB_05); }
        }

        public bool ExpansionBoardBatteryProblem
        {
            get { return GetMessageByte(4).IsBitSet(Bitmasks.MSB_06); }
        }

        public MemoryModuleType MemoryModule
        {
            // The low two bits, under mask 0x03, select the module type, and the result is cast
            // without checking that it names a defined MemoryModuleType.
            get { return (MemoryModuleType) GetMessageByte(5).GetMaskedData((byte) PanelData5Flags.MemoryModuleMask); }
        }

        public bool HardDriveOnline
        {
            get { return GetMessageByte(5).IsBitSet(Bitmasks.MSB_03); }
        }
        
        public bool DaughterboardOnline
        {
            get { return GetMessageByte(5).IsBitSet(Bitmasks.MSB_04); }
        }

        #endregion

        #region Enums

        [Flags]
        private enum Panel105xData2Flags
        {
            PrimaryPortPhysicalLayerFailMask = 0x01,
            PrimaryPortDriverFailMask = 0x02,
            PrimaryPortLinkLayerFailMask = 0x04,
            PrimaryPortSessionLayerFailMask = 0x08,
            Spare = 0x10,
            OnDialupMask = 0x20,
            DialupFailMask = 0x40,
            SecondaryActivatedMask = 0x80,
        }

        [Flags]
        private enum Panel105xData3Flags
        {
            RapPortTamperMask = 0x01,
            RapPortTamperIsolatedMask = 0x02,
            SerialPortTamperMask = 0x04,
            SerialPortTamperIsolatedMask = 0x08,
        }

        [Flags]
        private enum Panel105xData4Flags
        {
            InternalLithiumBatteryProblemMask = 0x10,
            ExpansionBoardBatteryProblemMask = 0x20,
        }

        /// <summary>
        /// Byte 5 layout: 0x03 is the memory module field, 0x04 the hard drive flag and 0x08 the
        /// daughterboard flag.
        /// </summary>
        [Flags]
        private enum PanelData5Flags
        {
            MemoryModuleMask = 0x03,
            HardDriveOnlineMask = 0x04,
            DaughterboardOnlineMask = 0x08,
        }

        #endregion
    }
}
