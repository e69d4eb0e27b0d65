namespace Solrovia.Emcs.Translation.Encoding
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Ready-made single-byte masks used by <see cref="BytePacker"/>; several names stand for
    /// the same mask, as the translators name them.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1028:EnumStorageShouldBeInt32", Justification = "Masks of one byte")]
    public enum Bitmasks : byte
    {
        bit0 = 0x01, bit1 = 0x02, bit2 = 0x04, bit3 = 0x08, bit4 = 0x10, bit5 = 0x20, bit6 = 0x40, bit7 = 0x80,
        _bit00 = bit0, _bit01 = bit1, _bit07 = bit7,
        Bit07 = bit7, Bit7 = bit7,
        BottomBit = bit0, MaskBit0 = bit0, Mask16 = bit4, Mask64 = bit6, Mask128 = bit7,

        /// <summary>The masked-status option of a streaming status request (written as 0x01).</summary>
        Bit1 = bit0,

        /// <summary>The time-in-minutes flag an access control command folds into its time byte; the reader commands read it as Bit07.</summary>
        Mask1 = bit7,
        Mask_0 = bit0, Mask_1 = bit1, Mask_2 = bit2,
        MSB = bit7, EightBit = bit7, Top3BitMask = 0xE0,

        /// <summary>Bits counted from the most significant: MSB_01 is the top bit.</summary>
        MSB_01 = 0x80, MSB_02 = 0x40, MSB_03 = 0x20, MSB_04 = 0x10, MSB_05 = 0x08, MSB_06 = 0x04, MSB_07 = 0x02, MSB_08 = 0x01,

        /// <summary>Top bit of a reader command's time byte: the time is in minutes, not seconds.</summary>
        TimeInMinsBitmask = bit7,

        /// <summary>Top bit of the pin override byte; the rest is the override type.</summary>
        PinOverrideCommand_AllowCardOrPinOutsideTimes = bit7,
    }
}
