using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// A PA-1000 pulse counter configuration.
    /// </summary>
    public sealed class PulseCounterParameter : ObjectBase
    {
        #region Field Indicies

        /// <summary>
        /// Byte 0 packs the active sample rate, the sample count and the pulse level. Byte 1 packs
        /// the inactive rate and count. Bytes 2 and 3 hold a big-endian 16-bit threshold.
        /// </summary>
        private enum FieldIndicies : int
        {
            ActiveSampleRate = 0,

            ActiveSamples = 0, // <<< Masked field

            PulseLevelHigh = 0, // <<< Masked field

            InactiveSampleRate = 1,

            InactiveSamples = 1, // <<< Masked field

            ThresholdHighByte = 2,

            ThresholdLowByte = 3
        }

        #endregion

        #region Field Masks

        private enum FieldMasks : int
        {
            /// <summary>
            /// The rate uses bits 0 and 1 and the count uses bits 2 to 5. The inactive masks have
            /// the same values, so both bytes share one bit layout.
            /// </summary>
            ActiveSampleRate = 0x03,
            ActiveSamples = 0x3C,
            PulseLevelHigh = 0x40,

            InactiveSampleRate = 0x03,
            InactiveSamples = 0x3c
        }

        #endregion

        /// <summary>
        /// Gets the size of the PA-1000 pulse counter configuration block in bytes.
        /// </summary>
        public const int BlockSize = 0x06;

        /// <summary>
        /// Pulse counter identifier.
        /// </summary>
        public const string Identifier = "RA18";

        /// <summary>
        /// Pulse counter identifier (for Enhanced Port mode).
        /// </summary>
        public const string IdentifierEnhancedMode = "RA118";

        /// <summary>
        /// Initializes a new instance of the <see cref="PulseCounterParameter"/> class.
        /// </summary>
        /// <param name="logicalId">The logical id.</param>
        public PulseCounterParameter(int logicalId)
            : this(logicalId, new byte[BlockSize])
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PulseCounterParameter"/> class.
        /// </summary>
        /// <param name="logicalId">The logical id.</param>
        /// <param name="configurationData">The configuration data.</param>
        public PulseCounterParameter(int logicalId, byte[] configurationData)
            : base(ConfigurationType.PulseCounterParameter, logicalId, configurationData)
        {
            if (configurationData == null)
                throw new ArgumentNullException("configurationData");

            // Only an over-long buffer is rejected. A shorter array passes this check.
            if (configurationData.Length > BlockSize)
                throw new ArgumentOutOfRangeException("configurationData", BlockSize + " bytes are expected");
        }

        #region Accessing configuration data methods

        private byte getField(FieldIndicies index)
        {
            return GetField((int)index);
        }

        private byte getField(FieldIndicies index, FieldMasks mask)
        {
            return GetField((int)index, (byte)mask);
        }

        private bool getBoolField(FieldIndicies index, FieldMasks mask)
        {
            return GetBooleanField((int)index, (byte)mask);
        }

        private void setField(FieldIndicies index, byte value)
        {
            SetField((int)index, value);
        }

        private void setField(FieldIndicies index, byte value, FieldMasks mask)
        {
            SetField((int)index, value, (byte)mask);
        }

        private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
        {
            SetBooleanField((int)index, value, (byte)mask);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Sets/Gets the sample rate when the pulse counter is in an active state.
        /// </summary>
        public PulseSampleRate ActiveSampleRate
        {
            get { return (PulseSampleRate)getField(FieldIndicies.ActiveSampleRate, FieldMasks.ActiveSampleRate); }
            set { setField(FieldIndicies.ActiveSampleRate, (byte)value, FieldMasks.ActiveSampleRate); }
        }

        /// <summary>
        /// Sets/Gets the number of sample intervals that must be in an active state before the pulse counter is considered active.
        /// </summary>
        public int ActiveSamples
        {
            // The stored value is the count minus one, so a stored 0 reads as 1 sample.
            get { return getField(FieldIndicies.ActiveSampleRate, FieldMasks.ActiveSamples) + 1; }
            set
            {
                // Zero passes this check and is stored as (byte)(-1) = 0xFF, which the mask then
                // limits.
                if (value < 0)
                    throw new ArgumentOutOfRangeException("value", value + " is not a valid value.");
                setField(FieldIndicies.ActiveSampleRate, (byte)(value - 1), FieldMasks.ActiveSamples);
            }
        }

        public bool PulseLevelHigh
        {
            get { return getBoolField(FieldIndicies.ActiveSampleRate, FieldMasks.PulseLevelHigh); }
            set { setBoolField(FieldIndicies.ActiveSampleRate, value, FieldMasks.PulseLevelHigh); }
        }

        /// <summary>
        /// Sets/Gets the sample rate when the pulse counter is in an inactive state.
        /// </summary>
        public PulseSampleRate InactiveSampleRate
        {
            // The active masks are used here; their values are the same as the inactive ones.
            get { return (PulseSampleRate)getField(FieldIndicies.InactiveSampleRate, FieldMasks.ActiveSampleRate); }
            set { setField(FieldIndicies.InactiveSampleRate, (byte)value, FieldMasks.ActiveSampleRate); }
        }

        /// <summary>
        /// Sets/Gets the number of sample intervals that must be in an inactive state before the pulse counter is considered inactive.
        /// </summary>
        public int InactiveSamples
        {
            get { return getField(FieldIndicies.InactiveSampleRate, FieldMasks.ActiveSamples) + 1; }
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("value", value + " is not a valid value.");
                setField(FieldIndicies.InactiveSampleRate, (byte)(value - 1), FieldMasks.ActiveSamples);
            }
        }

        /// <summary>
        /// Sets/Gets the threshold.
        /// </summary>
        public int Threshold
        {
            get
            {
                // The high byte comes first. For example, stored bytes 0x01 and 0x02 give (1 << 8)
                // + 2 = 258.
                int threshold = getField(FieldIndicies.ThresholdHighByte) << 8;
                threshold += getField(FieldIndicies.ThresholdLowByte);

                return threshold;
            }
            set
            {
                // Only the low 16 bits are kept. For example, 70000 (0x11170) is stored as 0x11
                // and 0x70 and reads back as 4464.
                setField(FieldIndicies.ThresholdHighByte, (byte)(value >> 8));
                setField(FieldIndicies.ThresholdLowByte, (byte)(value & 0x00FF));
            }
        }

        #endregion
    }
}
