using System;
using System.ComponentModel;
using Solrovia.Emcs.Translation.Encoding;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    #region AdvancedInputConfiguration
	/// <summary>
	/// Seven packed bytes of advanced settings for one input. Byte 3 holds area multiplier,
	/// debounce and abort window; byte 4 holds the reporting flags; byte 5 holds the group and
	/// subgroup or the code low byte; byte 6 holds the code high bits and extra flags.
	/// </summary>
	[DefaultProperty("Id")]
	public sealed class AdvancedInputConfiguration : ObjectBase
	{
        #region Enums
        /// <summary>
        /// Names that share a value refer to bit fields packed into the same byte.
        /// </summary>
        private enum FieldIndicies
        {
			AreaMultiplier                  = 3,
			DebounceTime                    = 3,
			EnableAbortWindow               = 3,
			ReportDayLocal                  = 4,
			ReportNightLocal                = 4,
			DelayBackupReporting            = 4,
			EnableGroups                    = 4,
			ReportChangeWhileInactive       = 4,
			ReportAsSupervisory             = 4,
			ReportDuringTestMode            = 4,
			InversePolarity                 = 4,
			GroupNumber                     = 5,
			SubGroupNumber                  = 5,
			ContactIdSiaCode                = 5,
			UserDefinedCidCodeLow           = 5,
			UserDefinedCidCodeHigh          = 6,
			EnableUserDefinedCidCode        = 6,
			AntiMaskingAndRangeReduction    = 6
        }

        /// <summary>
        /// Masks are applied within the byte chosen by the matching index. Names with equal masks
        /// in different bytes do not interfere with each other.
        /// </summary>
        private enum FieldMasks
        {
            AreaMultiplier                  = 0x03,
            DebounceTime                    = 0x0C,
            EnableAbortWindow               = 0x80,
            ReportDayLocal                  = 0x01,
            ReportNightLocal                = 0x02,
            DelayBackupReporting            = 0x04,
			EnableGroups                    = 0x08,
			ReportChangeWhileInactive       = 0x10,
			ReportAsSupervisory             = 0x20,
			ReportDuringTestMode            = 0x40,
			InversePolarity                 = 0x80,
			GroupNumber                     = 0x1F,
			SubGroupNumber                  = 0xE0,
			UserDefinedCidCodeHigh          = 0x03,
			EnableUserDefinedCidCode        = 0x04,
			AntiMaskingAndRangeReduction    = 0x08,
		}
        #endregion

        #region Constants
        /// <summary>
        /// This constant denotes the maximum inputs that can be configured to a reader (256)
        /// </summary>
        public const int MaxInputs = 256;

		/// <summary>
		/// This constant denotes the maximum inputs that can be configured to a user define CID/SIA code (256)
		/// </summary>
		public const int MaxContactIdSiaCode = 256;

        /// <summary>
        /// This constant denotes the byte size of the configuration data (7 bytes)
        /// </summary>
		public const int BlockSize = 7;

		/// <summary>
		/// This constant denotes the maximum input groups allowed to be configures to an input (32)
		/// </summary>
		public const int MaxInputGroups = 32;

		/// <summary>
		/// This constant denotes the maximum input sub groups allowed to be configures to an input (8)
		/// </summary>
		public const int MaxInputSubgroups = 8;

		/// <summary>
		/// This constant denotes the identifier required for redirection to configuration (RA19)
		/// </summary>
		public const string Identifier = "RA19";

		/// <summary>
		/// This constant denotes the identifier required for redirection to configuration when in enhanced mode (RA119)
		/// </summary>
		public const string IdentifierEnhancedMode = "RA119";
        #endregion

		/// <summary>
		/// Canstructs a new Input configuration.
		/// </summary>
		/// <param name="logicalId">The logical ID.</param>
		/// <exception cref="System.ArgumentOutOfRangeException">lid</exception>
        public AdvancedInputConfiguration(int logicalId) : this(logicalId, new byte[BlockSize])
        {
		}

		/// <summary>
		/// Canstructs a new Input configuration with existing configuration data.
		/// </summary>
		/// <param name="logicalId">ID/Number (1-256)</param>
		/// <param name="configurationData">Existing configuration data</param>
		/// <exception cref="System.ArgumentNullException">configurationData</exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// configurationData;BlockSize.ToString() + " bytes are expected
		/// or
		/// configurationData;logicalId.ToString() + " is not a valid value.
		/// </exception>
		public AdvancedInputConfiguration(int logicalId, byte[] configurationData) : base(ConfigurationType.Input, logicalId, configurationData)
        {
            if (configurationData == null)
                throw new ArgumentNullException("configurationData");

            // Exactly BlockSize bytes are required here, unlike the constructor that joins two
            // blocks, which checks no lengths.
            if (configurationData.Length != BlockSize)
                throw new ArgumentOutOfRangeException("configurationData", BlockSize.ToString() + " bytes are expected");

			// The logical ID is accepted only in the range 1 to MaxInputs.
			if (logicalId < 1 || logicalId > MaxInputs)
                throw new ArgumentOutOfRangeException("configurationData", logicalId.ToString() + " is not a valid value.");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AdvancedInputConfiguration"/> class.
        /// </summary>
        /// <param name="logicalId">The logical ID.</param>
        /// <param name="inputBlock">The input block.</param>
        /// <param name="advancedInputBlock">The advanced input block.</param>
        public AdvancedInputConfiguration(int logicalId, byte[] inputBlock, byte[] advancedInputBlock) : base(ConfigurationType.Input, logicalId, BytePacker.ByteConcatenate(
            new byte[][] { inputBlock, advancedInputBlock }))
        {
        }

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

		/// <summary>
		/// The debounce time in milliseconds for an input. Value is rounded down to a multiple of 1000.
		/// </summary>
		/// <value>
		/// The debounce time.
		/// </value>
		[Category("General"), Description("The debounce time in milliseconds for an input. Value is rounded down to a multiple of 1000."), DisplayName("Debounce Time")]
		public int DebounceTime
        {
            get {
                // Stored as whole seconds in a 2-bit field, so only 0 to 3000 in steps of 1000
                // round-trip.
                return getField(FieldIndicies.AreaMultiplier, FieldMasks.DebounceTime) * 1000;
            }
            set
            {
                if (value > 3000)
                    throw new ArgumentOutOfRangeException("value", value.ToString() + " is not a valid value.");

                // Integer division rounds down, so 2500 is stored as 2 and reads back as 2000.
                setField(FieldIndicies.AreaMultiplier, (byte)(value / 1000), FieldMasks.DebounceTime);
            }
        }

		/// <summary>
		/// Gets or sets a value indicating whether [enable abort window].
		/// </summary>
		/// <value>
		///   <c>true</c> if [enable abort window]; otherwise, <c>false</c>.
		/// </value>
		[Category("Advanced"), Description("Enable Abort Window"), DisplayName("Enable Abort Window")]
		public bool EnableAbortWindow
        {
            get {
                return getBoolField(FieldIndicies.AreaMultiplier, FieldMasks.EnableAbortWindow);
            }
            set
            {
                setBoolField(FieldIndicies.AreaMultiplier, value,  FieldMasks.EnableAbortWindow);
            }
        }

		/// <summary>
		/// Gets or sets a value indicating whether [report day local].
		/// </summary>
		/// <value>
		///   <c>true</c> if [report day local]; otherwise, <c>false</c>.
		/// </value>
		[Category("Advanced"), Description("Report Day Local"), DisplayName("Report Day Local")]
		public bool ReportDayLocal
        {
            get
            {
                return getBoolField(FieldIndicies.ReportDayLocal, FieldMasks.ReportDayLocal);
            }
            set
            {
                setBoolField(FieldIndicies.ReportDayLocal, value, FieldMasks.ReportDayLocal);
            }
        }

		/// <summary>
		/// Gets or sets a value indicating whether [report night local].
		/// </summary>
		/// <value>
		///   <c>true</c> if [report night local]; otherwise, <c>false</c>.
		/// </value>
		[Category("Advanced"), Description("Report Night Local"), DisplayName("Report Night Local")]
		public bool ReportNightLocal
        {
            get
            {
                return getBoolField(FieldIndicies.ReportDayLocal, FieldMasks.ReportNightLocal);
            }
            set
            {
                setBoolField(FieldIndicies.ReportDayLocal, value, FieldMasks.ReportNightLocal);
            }
        }

		/// <summary>
		/// Gets or sets a value indicating whether [delay backup reporting].
		/// </summary>
		/// <value>
		///   <c>true</c> if [delay backup reporting]; otherwise, <c>false</c>.
		/// </value>
		[Category("Advanced"), Description("Delay Backup Reporting"), DisplayName("Delay Backup Reporting")]
		public bool DelayBackupReporting
        {
            get
            {
                return getBoolField(FieldIndicies.ReportDayLocal, FieldMasks.DelayBackupReporting);
            }
            set
            {
                setBoolField(FieldIndicies.ReportDayLocal, value, FieldMasks.DelayBackupReporting);
            }
        }

		/// <summary>
		/// Gets or sets a value indicating whether [enable groups].
		/// </summary>
		/// <value>
		///   <c>true</c> if [enable groups]; otherwise, <c>false</c>.
		/// </value>
		[Category("Input Groups"), Description("Input Groups are used for certain alarm conditions. See http://www.vendor.example for more info."), DisplayName("Enable Input Groups")]
		public bool EnableGroups
        {
            get
            {
                return getBoolField(FieldIndicies.ReportDayLocal, FieldMasks.EnableGroups);
            }
            set
            {
                setBoolField(FieldIndicies.ReportDayLocal, value, FieldMasks.EnableGroups);
            }
        }

		/// <summary>
		/// Gets or sets a value indicating whether [report change while inactive].
		/// </summary>
		/// <value>
		///   <c>true</c> if [report change while inactive]; otherwise, <c>false</c>.
		/// </value>
		[Category("Advanced"), Description("Report Change While Inactive"), DisplayName("Report Change While Inactive")]
		public bool ReportChangeWhileInactive
        {
            get
            {
                return getBoolField(FieldIndicies.ReportDayLocal, FieldMasks.ReportChangeWhileInactive);
            }
            set
            {
                setBoolField(FieldIndicies.ReportDayLocal, value, FieldMasks.ReportChangeWhileInactive);
            }
        }

		/// <summary>
		/// Gets or sets a value indicating whether [report as supervisory].
		/// </summary>
		/// <value>
		///   <c>true</c> if [report as supervisory]; otherwise, <c>false</c>.
		/// </value>
		[Category("Advanced"), Description("Report as Supervisory"), DisplayName("Report As Supervisory")]
		public bool ReportAsSupervisory
        {
            get
            {
                return getBoolField(FieldIndicies.ReportDayLocal, FieldMasks.ReportAsSupervisory);
            }
            set
            {
                setBoolField(FieldIndicies.ReportDayLocal, value, FieldMasks.ReportAsSupervisory);
            }
        }

		/// <summary>
		/// Gets or sets a value indicating whether [report during test mode].
		/// </summary>
		/// <value>
		///   <c>true</c> if [report during test mode]; otherwise, <c>false</c>.
		/// </value>
		[Category("Advanced"), Description("Report During Test Mode"), DisplayName("Report During Test Mode")]
		public bool ReportDuringTestMode
        {
            get
            {
                return getBoolField(FieldIndicies.ReportDayLocal, FieldMasks.ReportDuringTestMode);
            }
            set
            {
                setBoolField(FieldIndicies.ReportDayLocal, value, FieldMasks.ReportDuringTestMode);
            }
        }

		/// <summary>
		/// Gets or sets a value indicating whether [inverse polarity].
		/// </summary>
		/// <value>
		///   <c>true</c> if [inverse polarity]; otherwise, <c>false</c>.
		/// </value>
		[Category("Advanced"), Description("Inverse Input Polarity"), DisplayName("Inverse Input Polarity")]
		public bool InversePolarity
        {
            get
            {
                return getBoolField(FieldIndicies.ReportDayLocal, FieldMasks.EnableAbortWindow);
            }
            set
            {
                setBoolField(FieldIndicies.ReportDayLocal, value, FieldMasks.EnableAbortWindow);
            }
        }

		/// <summary>
		/// Gets or sets the input group number (1-32) of an input. 2 or more inputs in the same Input Group will generate a Ambush.
		/// </summary>
		/// <value>
		/// The group number.
		/// </value>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// value;value.ToString() + " is not a valid value.
		/// </exception>
		[Category("Input Groups"), Description("Group number (1-32) for the Input. 2 or more Inputs in the same Group needs to activate transmit a full alarm."), DisplayName("Group Number")]
		public int GroupNumber
        {
            get
            {
                // Group and subgroup exist only while groups are enabled; the getter gives 0
                // otherwise.
                if (EnableGroups)
                    return getField(FieldIndicies.GroupNumber, FieldMasks.GroupNumber) + 1;
                else
                    return 0;
            }
            set
            {
                // Writes are ignored without error while groups are disabled, so enable groups
                // before setting this.
                if (EnableGroups)
                {
                    if (value < 1 || value > MaxInputGroups)
                        throw new ArgumentOutOfRangeException("value", value.ToString() + " is not a valid value.");

                    // Stored minus one in the low 5 bits of byte 5. This byte also carries the
                    // subgroup and, when groups are off, the code.
                    setField(FieldIndicies.GroupNumber, (byte)(value - 1), FieldMasks.GroupNumber);
                }
            }
        }

		/// <summary>
		/// Gets or sets the input sub group number (1-8) of an input. Only one input in a Input Sub Group can be isolated.
		/// </summary>
		/// <value>
		/// The sub group number.
		/// </value>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// value;value.ToString() + " is not a valid value.
		/// </exception>
		[Category("Input Groups"), Description("Subgroup Number (1-8) for the Input. Only one Input within a Subgroup can be Isolated."), DisplayName("Subgroup Number")]
		public int SubgroupNumber
        {
            get
            {
                if (EnableGroups)
                    return getField(FieldIndicies.GroupNumber, FieldMasks.SubGroupNumber) + 1;
                else
                    return 0;
            }
            set
            {
                if (EnableGroups)
                {
                    if (value < 1 || value > MaxInputSubgroups)
                        throw new ArgumentOutOfRangeException("value", value.ToString() + " is not a valid value.");

                    setField(FieldIndicies.GroupNumber, (byte)(value - 1), FieldMasks.SubGroupNumber);
                }
            }
        }

		/// <summary>
		/// Gets or sets the CID or SIA code. This setting is only available if Input Groups are disabled.
		/// </summary>
		/// <value>
		/// The CID or SIA code.
		/// </value>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// value;value.ToString() + " is not a valid value.
		/// </exception>
		[Category("Advanced"), Description("Contact ID or SIA Code"), DisplayName("Contact ID or SIA Code")]
		public int ContactIdSiaCode
        {
            get
            {
                // Byte 5 holds the code only when groups are disabled; the getter gives 0
                // otherwise.
                if (EnableGroups)
                    return 0;
                else
                    return getField(FieldIndicies.GroupNumber);
            }
            set
            {
                if (value < 0 || value > MaxContactIdSiaCode)
                    throw new ArgumentOutOfRangeException("value", value.ToString() + " is not a valid value.");

                // The range is checked even when the write is then skipped because groups are
                // enabled.
                if (!EnableGroups)
                    setField(FieldIndicies.GroupNumber, (byte)value);
            }
        }

		/// <summary>
		/// Gets or sets the area multiplier value.
		/// </summary>
		/// <value>
		/// The area multiplier.
		/// </value>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// value;value.ToString() + " is not a valid value.
		/// </exception>
		[Category("General"), Description("Area multiplier setting for the Input."), DisplayName("Area Multiplier")]
		public int AreaMultiplier
        {
            get
            {
                return getField(FieldIndicies.AreaMultiplier, FieldMasks.AreaMultiplier);
            }
            set
            {
                // Only values 0 to 3 are accepted.
                if (value < 0 || value > 3)
                    throw new ArgumentOutOfRangeException("value", value.ToString() + " is not a valid value.");

                setField(FieldIndicies.AreaMultiplier, (byte)value, FieldMasks.AreaMultiplier);
            }
        }

		public bool EnableUserDefinedCidCode
		{
			get
			{
				return getBoolField(FieldIndicies.UserDefinedCidCodeHigh, FieldMasks.DelayBackupReporting);
			}
			set
			{
				setBoolField(FieldIndicies.UserDefinedCidCodeHigh, value, FieldMasks.DelayBackupReporting);
			}
		}

        /// <summary>
        /// A code split over two bytes: the low 8 bits are in byte 5 and the next 2 bits in the low
        /// bits of byte 6. Example: 677 (0x2A5) stores 0xA5 in byte 5 and 2 in byte 6.
        /// </summary>
        public int UserDefinedCidCode
        {
            get
            {
				int value = getField(FieldIndicies.GroupNumber);
                value += getField(FieldIndicies.UserDefinedCidCodeHigh, FieldMasks.AreaMultiplier) << 8;

                return value;
            }
            set
            {
                // Byte 5 is shared with the group, subgroup and CID/SIA fields, so writing the
                // code replaces them.
                setField(FieldIndicies.GroupNumber, (byte)(value & 0xFF));
                // Bits above the tenth are dropped by the 2-bit mask, so the code round-trips only
                // from 0 to 1023.
                setField(FieldIndicies.UserDefinedCidCodeHigh, (byte)(value >> 8), FieldMasks.AreaMultiplier);
            }
        }

        public bool AntiMaskingAndRangeReduction
        {
            get
            {
                return getBoolField(FieldIndicies.UserDefinedCidCodeHigh, FieldMasks.EnableGroups);
            }
            set
            {
                setBoolField(FieldIndicies.UserDefinedCidCodeHigh, value, FieldMasks.EnableGroups);
            }
        }
	}
    #endregion
}
