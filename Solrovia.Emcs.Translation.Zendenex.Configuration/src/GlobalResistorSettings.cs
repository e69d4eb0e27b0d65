using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Global resistor settings class
    /// </summary>
    public sealed class GlobalResistorSettings : ObjectBase
    {
        /// <summary>
        /// Field indicies enumeration
        /// </summary>
        private enum FieldIndicies
        {
            /// <summary>
            /// Alarm resistor value
            /// </summary>
            AlarmResistorValue = 0x00,
            /// <summary>
            /// Secure resistor value
            /// </summary>
            SecureResistorValue,
            /// <summary>
            /// Hit count global
            /// </summary>
            HitCountGlobal,
            /// <summary>
            /// Resistor tolerance global
            /// </summary>
            ResistorToleranceGlobal,
        }

        /// <summary>
        /// Field masks enumeration
        /// </summary>
        private enum FieldMasks
        {
            /// <summary>
            /// Resistor tolerance globalmask
            /// </summary>
            ResistorToleranceGlobal = 0x01,
        }

        /// <summary>
        /// Block size
        /// </summary>
        public const int BlockSize = 0x04;

        /// <summary>
        /// Identifier
        /// </summary>
        public const string Identifier = "RA24";

        /// <summary>
        /// Identifier enhanced mode
        /// </summary>
        public const string IdentifierEnhancedMode = "RA124";

        /// <summary>
        ///  Initializes a new instance of the Zendenex.Configuration.GlobalResistorSettings class
        /// </summary>
        public GlobalResistorSettings()
            : this(new byte[GlobalResistorSettings.BlockSize])
        {
        }

        /// <summary>
        /// Initializes a new instance of the Zendenex.Configuration.GlobalResistorSettings class
        /// </summary>
        /// <param name="configurationData">Configuration data</param>
        /// <exception cref="System.ArgumentNullException">configurationData is null</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">configurationData is the wrong size</exception>
        public GlobalResistorSettings(byte[] configurationData)
            : base(ConfigurationType.GlobalResistorSettings, 0, configurationData)
        {
            // The base constructor has already received the array before these checks run.
            if (configurationData == null)
            {
                throw new ArgumentNullException("configurationData");
            }
            // The block is exactly four bytes: alarm resistor, secure resistor, hit count and the
            // tolerance-mode byte.
            if (configurationData.Length != GlobalResistorSettings.BlockSize)
            {
                throw new ArgumentOutOfRangeException("configurationData", GlobalResistorSettings.BlockSize.ToString() + " bytes are expected");
            }
        }

        /// <summary>
        /// Gets field
        /// </summary>
        /// <param name="index">Index</param>
        /// <returns>Field</returns>
        private byte getField(FieldIndicies index)
        {
            return base.GetField((int)index);
        }

        /// <summary>
        /// Gets bool field
        /// </summary>
        /// <param name="index">Index</param>
        /// <param name="mask">Mask</param>
        /// <returns>Bool field</returns>
        private bool getBoolField(FieldIndicies index, FieldMasks mask)
        {
            return base.GetBooleanField((int)index, (byte)mask);
        }        

        /// <summary>
        /// Sets field
        /// </summary>
        /// <param name="index">Index</param>
        /// <param name="value">Value</param>
        private void setField(FieldIndicies index, byte value)
        {
            base.SetField((int)index, value);
        }

        /// <summary>
        /// Sets bool field
        /// </summary>
        /// <param name="index">Index</param>
        /// <param name="value">Value</param>
        /// <param name="mask">Mask</param>
        private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
        {
            base.SetBooleanField((int)index, value, (byte)mask);
        }

        /// <summary>
        /// Gets or sets global alarm resistor
        /// </summary>
        public int AlarmResistorValue
        {
            get
            {
                // Widened from one byte, so the value is always between 0 and 255.
                return this.getField(FieldIndicies.AlarmResistorValue);
            }
            set
            {
                // Narrowed to one byte; values outside 0 to 255 wrap without an error.
                this.setField(FieldIndicies.AlarmResistorValue, (byte)value);
            }
        }

        /// <summary>
        /// Gets or sets secure resistor value
        /// </summary>
        public int SecureResistorValue
        {
            get
            {
                return this.getField(FieldIndicies.SecureResistorValue);
            }
            set
            {
                // Narrowed to one byte like the alarm value, so out-of-range values wrap silently.
                this.setField(FieldIndicies.SecureResistorValue, (byte)value);
            }
        }

        /// <summary>
        /// Gets or sets global alarm resistor number of hits required
        /// </summary>
        public int HitCountGlobal
        {
            get
            {
                return this.getField(FieldIndicies.HitCountGlobal);
            }
            set
            {
                // Narrowed to one byte; a count of 256 is stored as 0.
                this.setField(FieldIndicies.HitCountGlobal, (byte)value);
            }
        }

        /// <summary>
        /// Gets or sets whether global resistor tolerance is specified as a percentage or an absolute:
        /// 0: percentage
        /// 1: absolute
        /// </summary>
        public bool ResistorToleranceGlobal
        {
            get
            {
                // Only bit 0 of the fourth byte is read; true means absolute and false means
                // percentage.
                return this.getBoolField(FieldIndicies.ResistorToleranceGlobal, FieldMasks.ResistorToleranceGlobal);
            }
            set
            {
                // Only bit 0 is written; the other bits of the byte are left as they were.
                this.setBoolField(FieldIndicies.ResistorToleranceGlobal, value, FieldMasks.ResistorToleranceGlobal);
            }
        }
    }
}
