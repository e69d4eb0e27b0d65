/*
 * Abstract layer over NetworkIPParameters that adds LLC link, token-ring and MAC address settings
 * to the configuration byte block. Every field position is a fixed number from 58 upward plus
 * AdjustLinkSize from the base class. Each property casts that sum to FieldIndicies and passes it
 * through the private helpers to the inherited GetField, SetField and boolean accessors. Byte 65
 * packs seven flags, and two of them gate other fields: TestFrameTimer depends on
 * EnableLlcTestFrames, and MacAddress depends on EnableLocalMacAddress. Those flags must therefore
 * be set before the values they control are written.
 */
using System;
using System.Linq;
using System.Text;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public abstract class NetworkPortParameters : NetworkIPParameters
    {
        /// <summary>
        /// Allocates a zeroed buffer of blockSize bytes and hands it to the array constructor.
        /// linkSize, linkProtocol and initializeData pass through to the base unchanged.
        /// </summary>
        protected NetworkPortParameters(ConfigurationType type, int blockSize, int linkSize, LinkProtocol linkProtocol, bool initializeData)
            : this(type, new byte[blockSize], linkSize, linkProtocol, initializeData)
        {
        }

        protected NetworkPortParameters(ConfigurationType type, byte[] configurationData, int linkSize, LinkProtocol linkProtocol, bool initializeData)
            : base(type, configurationData, linkSize, linkProtocol, initializeData)
        {
        }

        /// <summary>
        /// Positions before AdjustLinkSize is added. Several names share 65 because they are bits
        /// of one byte, and C# permits duplicate enum values. The properties below write these
        /// numbers as literals rather than naming the members, so both places must be kept in step
        /// if the layout moves.
        /// </summary>
        private enum FieldIndicies
        {
            PreviousLink = 57,

            SapUsedForLlcTransmissions = 58,
            WindowSizeForLlcMessages = 59,
            T1AckTimeLimit = 60,
            N2MessageRetry = 61,
            SetAsyncBalancedModeExtendedPollingFrequency = 62,
            RRPollingFrequency = 63,

            EnableSetAsyncBalancedModeExtendedPolling = 64,
            EnableLocalMacAddress = 65,
            TokenRingSpeed16Mhz = 65,
            Enable8023Framing = 65 ,
            EnableTokenRingSourceRouting = 65,
            EnableLlcTestFrames = 65 ,
            DisableDownloadOfFiltersTo1053 = 65 ,
            AllowReverseAddressResolutionProtocol=65,

            TestFrameTimer = 66,

            MacAddress = 67
        }

        /// <summary>
        /// Masks paired with the offsets above. Byte 64 uses only 0x01, while byte 65 uses bits
        /// 0x01 through 0x40 and leaves 0x80 unassigned.
        /// </summary>
        [Flags]
        private enum FieldMasks
        {
            EnableSetAsyncBalancedModeExtendedPolling = 0x01,
            EnableLocalMacAddress = 0x01,
            TokenRingSpeed16Mhz = 0x02,
            Enable8023Framing = 0x04,
            EnableTokenRingSourceRouting = 0x08,
            EnableLlcTestFrames = 0x10,
            DisableDownloadOfFiltersTo1053 = 0x20,
            AllowReverseAddressResolutionProtocol = 0x40
        }

        private byte getField(FieldIndicies index)
        {
            return GetField((int)index);
        }

        private bool getBoolField(FieldIndicies index, FieldMasks mask)
        {
            return GetBooleanField((int)index, (byte)mask);
        }

        private void setField(FieldIndicies index, byte value)
        {
            SetField((int)index, value);
        }

        private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
        {
            SetBooleanField((int)index, value, (byte)mask);
        }

        /// <summary>
        /// Single-byte fields: setters keep only the low 8 bits, so 256 becomes 0, and getters
        /// return 0 to 255. For example, with AdjustLinkSize 4 this property reads offset 62.
        /// </summary>
        public int SapUsedForLlcTransmissions
        {
            get => getField((FieldIndicies)(AdjustLinkSize + 58));
            set => setField((FieldIndicies)(AdjustLinkSize + 58), (byte)value);
        }

        public int WindowSizeForLlcMessages
        {
            get => getField((FieldIndicies)(AdjustLinkSize + 59));
            set => setField((FieldIndicies)(AdjustLinkSize + 59), (byte)value);
        }

        public int T1AckTimeLimit
        {
            get => getField((FieldIndicies)(AdjustLinkSize + 60));
            set => setField((FieldIndicies)(AdjustLinkSize + 60), (byte)value);
        }

        public int N2MessageRetry
        {
            get => getField((FieldIndicies)(AdjustLinkSize + 61));
            set => setField((FieldIndicies)(AdjustLinkSize + 61), (byte)value);
        }

        public int SetAsyncBalancedModeExtendedPollingFrequency
        {
            get => getField((FieldIndicies)(AdjustLinkSize + 62));
            set => setField((FieldIndicies)(AdjustLinkSize + 62), (byte)value);
        }

        public int RRPollingFrequency
        {
            get => getField((FieldIndicies)(AdjustLinkSize + 63));
            set => setField((FieldIndicies)(AdjustLinkSize + 63), (byte)value);
        }

        public bool EnableSetAsyncBalancedModeExtendedPolling
        {
            get => getBoolField((FieldIndicies)(AdjustLinkSize + 64), FieldMasks.EnableSetAsyncBalancedModeExtendedPolling);
            set => setBoolField((FieldIndicies)(AdjustLinkSize + 64), value, FieldMasks.EnableSetAsyncBalancedModeExtendedPolling);
        }

        /// <summary>
        /// Uses the mask declared for the polling flag. Both masks equal 0x01, so this is bit 0 of
        /// byte 65, not of byte 64.
        /// </summary>
        public bool EnableLocalMacAddress
        {
            get => getBoolField((FieldIndicies)(AdjustLinkSize + 65), FieldMasks.EnableSetAsyncBalancedModeExtendedPolling);
            set => setBoolField((FieldIndicies)(AdjustLinkSize + 65), value, FieldMasks.EnableSetAsyncBalancedModeExtendedPolling);
        }

        public bool TokenRingSpeed16Mhz
        {
            get => getBoolField((FieldIndicies)(AdjustLinkSize + 65), FieldMasks.TokenRingSpeed16Mhz);
            set => setBoolField((FieldIndicies)(AdjustLinkSize + 65), value, FieldMasks.TokenRingSpeed16Mhz);
        }

        public bool Enable8023Framing
        {
            get => getBoolField((FieldIndicies)(AdjustLinkSize + 65), FieldMasks.Enable8023Framing);
            set => setBoolField((FieldIndicies)(AdjustLinkSize + 65), value, FieldMasks.Enable8023Framing);
        }

        public bool EnableTokenRingSourceRouting
        {
            get => getBoolField((FieldIndicies)(AdjustLinkSize + 65), FieldMasks.EnableTokenRingSourceRouting);
            set => setBoolField((FieldIndicies)(AdjustLinkSize + 65), value, FieldMasks.EnableTokenRingSourceRouting);
        }

        public bool EnableLlcTestFrames
        {
            get => getBoolField((FieldIndicies)(AdjustLinkSize + 65), FieldMasks.EnableLlcTestFrames);
            set => setBoolField((FieldIndicies)(AdjustLinkSize + 65), value, FieldMasks.EnableLlcTestFrames);
        }

        public bool DisableDownloadOfFiltersTo1053
        {
            get => getBoolField((FieldIndicies)(AdjustLinkSize + 65), FieldMasks.DisableDownloadOfFiltersTo1053);
            set => setBoolField((FieldIndicies)(AdjustLinkSize + 65), value, FieldMasks.DisableDownloadOfFiltersTo1053);
        }

        public bool AllowReverseAddressResolutionProtocol
        {
            get => getBoolField((FieldIndicies)(AdjustLinkSize + 65), FieldMasks.AllowReverseAddressResolutionProtocol);
            set => setBoolField((FieldIndicies)(AdjustLinkSize + 65), value, FieldMasks.AllowReverseAddressResolutionProtocol);
        }

        public int TestFrameTimer
        {
            get
            {
                // While LLC test frames are disabled, the getter reports 0 whatever the stored
                // byte holds, and the setter drops the value without error. Enable
                // EnableLlcTestFrames first.
                if (EnableLlcTestFrames == false)
                    return 0;

                return getField((FieldIndicies)(AdjustLinkSize + 66));
            }

            set
            {
                if (EnableLlcTestFrames == true)
                    setField((FieldIndicies)(AdjustLinkSize + 66), (byte)value);
            }
        }

        /// <summary>
        /// Six bytes shown as dot-separated hexadecimal numbers. When the local MAC address is
        /// disabled, this reads "0.0.0.0.0.0" and writes are ignored.
        /// </summary>
        public string MacAddress
        {
            get
            {
                // Each byte is formatted with "X" in invariant culture, which gives uppercase hex
                // without leading zeros. For example, bytes 0x00, 0x1B, 0x0A, 0xFF, 0x03, 0x40
                // read as "0.1B.A.FF.3.40".
                var sb = new StringBuilder();
                if (EnableLocalMacAddress == true)
                {
                    sb.Append(getField((FieldIndicies)(AdjustLinkSize + 67)).ToString("X", System.Globalization.CultureInfo.InvariantCulture));
                    sb.Append('.');
                    sb.Append(getField((FieldIndicies)(AdjustLinkSize + 67 + 1)).ToString("X", System.Globalization.CultureInfo.InvariantCulture));
                    sb.Append('.');
                    sb.Append(getField((FieldIndicies)(AdjustLinkSize + 67 + 2)).ToString("X", System.Globalization.CultureInfo.InvariantCulture));
                    sb.Append('.');
                    sb.Append(getField((FieldIndicies)(AdjustLinkSize + 67 + 3)).ToString("X", System.Globalization.CultureInfo.InvariantCulture));
                    sb.Append('.');
                    sb.Append(getField((FieldIndicies)(AdjustLinkSize + 67 + 4)).ToString("X", System.Globalization.CultureInfo.InvariantCulture));
                    sb.Append('.');
                    sb.Append(getField((FieldIndicies)(AdjustLinkSize + 67 + 5)).ToString("X", System.Globalization.CultureInfo.InvariantCulture));
                }
                else
                {
                    sb.Append("0.0.0.0.0.0");
                }

                return sb.ToString();
            }

            set
            {
                // Nothing is written while the local MAC address is disabled, and the value is not
                // even inspected then. When the flag is enabled, a null value makes Split throw
                // NullReferenceException.
                if (EnableLocalMacAddress == true)
                {
                    var values = value.Split(new char[] { '.' });
                    // Input with other than six dot-separated parts is ignored without error. Each
                    // part is parsed as hex, so "1B" and "1b" both give 27. A non-hex part throws
                    // FormatException, and a part above FF throws OverflowException.
                    if (values.Length == 6)
                    {
                        // Bytes are written one at a time, so a failing later part leaves the
                        // earlier bytes already changed. For example, "1.2.3.ZZ.5.6" sets the
                        // first three bytes to 1, 2 and 3 before the exception.
                        setField((FieldIndicies)(AdjustLinkSize + 67), Convert.ToByte(values[0], 16));
                        setField((FieldIndicies)(AdjustLinkSize + 67 + 1), Convert.ToByte(values[1], 16));
                        setField((FieldIndicies)(AdjustLinkSize + 67 + 2), Convert.ToByte(values[2], 16));
                        setField((FieldIndicies)(AdjustLinkSize + 67 + 3), Convert.ToByte(values[3], 16));
                        setField((FieldIndicies)(AdjustLinkSize + 67 + 4), Convert.ToByte(values[4], 16));
                        setField((FieldIndicies)(AdjustLinkSize + 67 + 5), Convert.ToByte(values[5], 16));
                    }
                }
            }
        }
    }
}
