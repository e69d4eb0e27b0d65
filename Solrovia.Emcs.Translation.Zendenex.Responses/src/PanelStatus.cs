/*
 * Abstract base for decoding a panel status block whose first byte gives the length of the rest.
 * Each property reads one byte by index through GetMessageByte and tests one named bit or masked
 * field. PanelStatus105X adds properties for bits of bytes 2 to 5. RtuStatusResponse picks the
 * concrete type from the RTU hardware type and steps past the block by DataSize.
 */
#region

using System;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.Events;

#endregion

namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    public abstract class PanelStatus : PointStatusBase
    {
        #region Constructor

        protected PanelStatus(byte[] data, int offset) : base(data, offset)
        {
            // The byte at offset counts the bytes that follow it, and the +1 covers that count
            // byte itself: a value of 10 gives an 11-byte block. No length check against the array
            // is made here.
            dataSize = data[offset] + 1;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Byte 1 holds the supply faults in bits MSB_01 to MSB_04.
        /// </summary>
        public bool ACFail
        {
            get { return GetMessageByte(1).IsBitSet(Bitmasks.MSB_01); }
        }

        public bool BatteryLow
        {
            get { return GetMessageByte(1).IsBitSet(Bitmasks.MSB_02); }
        }

        public bool SecondarySupplyFail
        {
            get { return GetMessageByte(1).IsBitSet(Bitmasks.MSB_03); }
        }

        public bool TertiarySupplyFail
        {
            get { return GetMessageByte(1).IsBitSet(Bitmasks.MSB_04); }
        }

        /// <summary>
        /// Byte 3 is shared: these four properties read MSB_05 to MSB_08, and PanelStatus105X reads
        /// MSB_01 to MSB_04 of the same byte.
        /// </summary>
        public bool MainUnitTamper
        {
            get { return GetMessageByte(3).IsBitSet(Bitmasks.MSB_05); }
        }

        public bool MainUnitTamperIsolated
        {
            get { return GetMessageByte(3).IsBitSet(Bitmasks.MSB_06); }
        }

        public bool TerminalUnitTamper
        {
            get { return GetMessageByte(3).IsBitSet(Bitmasks.MSB_07); }
        }

        public bool TerminalUnitTamperIsolated
        {
            get { return GetMessageByte(3).IsBitSet(Bitmasks.MSB_08); }
        }

        /// <summary>
        /// Byte 4 is split as well: this class reads MSB_01 to MSB_04, MSB_07 and MSB_08, and
        /// PanelStatus105X reads MSB_05 and MSB_06.
        /// </summary>
        public bool RemotePanelOffline
        {
            get { return GetMessageByte(4).IsBitSet(Bitmasks.MSB_01); }
        }

        public bool RemotePanelTamper
        {
            get { return GetMessageByte(4).IsBitSet(Bitmasks.MSB_02); }
        }

        public bool RemotePanelACPowerFail
        {
            get { return GetMessageByte(4).IsBitSet(Bitmasks.MSB_03); }
        }

        public bool RemotePanelBatteryFail
        {
            get { return GetMessageByte(4).IsBitSet(Bitmasks.MSB_04); }
        }

        public bool ACFailIsolated
        {
            get { return GetMessageByte(4).IsBitSet(Bitmasks.MSB_07); }
        }

        public bool BatteryLowIsolated
        {
            get { return GetMessageByte(4).IsBitSet(Bitmasks.MSB_08); }
        }

        public SystemStates GraphicStatus
        {
            // The raw byte is cast to SystemStates without checking that it names a defined value.
            get { return (SystemStates) GetMessageByte(8); }
        }

        public int CurrentLineStatusForLineCardConnected
        {
            // Byte 9 packs a three-bit field under mask 0x07, with five single-bit flags above it.
            get { return GetMessageByte(9).GetMaskedData((byte) PanelData9Flags.CurrentLineStatusForLineCardConnectedMask); }
        }

        public bool TertiaryActive
        {
            get { return GetMessageByte(9).IsBitSet(Bitmasks.MSB_04); }
        }

        public bool TertiaryFail
        {
            get { return GetMessageByte(9).IsBitSet(Bitmasks.MSB_05); }
        }

        public bool TertiaryOnline
        {
            get { return GetMessageByte(9).IsBitSet(Bitmasks.MSB_06); }
        }

        public bool SecondaryFail
        {
            get { return GetMessageByte(9).IsBitSet(Bitmasks.MSB_07); }
        }

        public bool SecondaryOnline
        {
            get { return GetMessageByte(9).IsBitSet(Bitmasks.MSB_08); }
        }

        public int DipswitchSettings
        {
            // Byte 10 holds two fields, the dip switch settings under mask 0x0F and the vocabulary
            // list number under mask 0xF0, both extracted through GetMaskedData.
            get { return GetMessageByte(10).GetMaskedData((byte) PanelData10Flags.DipSwitchSettingsMask); }
        }

        public int VocabularyListNumber
        {
            get { return GetMessageByte(10).GetMaskedData((byte) PanelData10Flags.VocabListNumberMask); }
        }

        public override int DataSize
        {
            get { return dataSize; }
        }

        #endregion

        #region Fields

        private readonly int dataSize;

        #endregion

        #region Enums

        /// <summary>
        /// These flag enums record the bit layout of each data byte; the properties above test the
        /// same bytes through Bitmasks values.
        /// </summary>
        [Flags]
        private enum PanelData1Flags
        {
            ACFailMask = 0x01,
            BatteryLowMask = 0x02,
            SecondarySupplyFailMask = 0x04,
            TertiarySupplyFailMask = 0x08
        }

        [Flags]
        private enum PanelData3Flags
        {
            MainUnitTamperMask = 0x10,
            MainUnitTamperIsolatedMask = 0x20,
            TerminalUnitTamperMask = 0x40,
            TerminalUnitTamperIsolatedMask = 0x80
        }

        [Flags]
        private enum PanelData4Flags
        {
            RemotePanelOfflineMask = 0x01,
            RemotePanelTamperMask = 0x02,
            RemotePanelACPowerFailMask = 0x04,
            RemotePanelBatteryFailMask = 0x08,
            ACFailIsolatedMask = 0x40,
            BatteryLowIsolatedMask = 0x80
        }

        [Flags]
        private enum PanelData9Flags
        {
            CurrentLineStatusForLineCardConnectedMask = 0x07,
            TertiaryActiveMask = 0x08,
            TertiaryFailMask = 0x10,
            TertiaryOnlineMask = 0x20,
            SecondaryFailMask = 0x40,
            SecondaryOnlineMask = 0x80
        }

        [Flags]
        private enum PanelData10Flags
        {
            DipSwitchSettingsMask = 0x0F,
            VocabListNumberMask = 0xF0
        }

        #endregion
    }
}
