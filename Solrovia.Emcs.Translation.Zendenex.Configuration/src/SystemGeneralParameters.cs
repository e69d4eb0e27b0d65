using System;
using System.Text;
using Solrovia.Emcs.Translation.Encoding;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	/// <summary>
	/// The System General Parameters block.
	/// </summary>
    public sealed class SystemGeneralParameters : SystemGeneralParametersBase
	{
		#region Constants
		/// <summary>The number of bytes.</summary>
		public const int BlockSize = 76;

		/// <summary>The identifier of the configuration data.</summary>
		public const string Identifier = "RA4";
		#endregion

		#region Construction

        /// <summary>
		/// Initializes a new instance of the <see cref="SystemGeneralParameters"/> class.
		/// </summary>
        public SystemGeneralParameters() : this(new byte[BlockSize])
        { }

		/// <summary>
		/// Initializes a new instance of the <see cref="SystemGeneralParameters"/> class.
		/// </summary>
		/// <param name="configurationData">The configuration data.</param>
		/// <exception cref="ArgumentNullException">configurationData</exception>
		public SystemGeneralParameters(byte[] configurationData) : base(configurationData)
		{
			// The base constructor has already been given the array before these checks run, so a
			// null or wrong-length array reaches the base class first. Only a block of exactly 76
			// bytes gets past here.
			if (configurationData == null) throw new ArgumentNullException("configurationData");
			if (configurationData.Length != BlockSize) throw new ArgumentOutOfRangeException("configurationData", BlockSize + " bytes are expected");
		}
		#endregion

		#region Private Helper Classes
        /// <summary>
        /// The field indicies.
        /// </summary>
        private enum FieldIndicies
        {
            /// <summary>The Duration (Seconds) for Test Mode.</summary>
            DurationForTestMode = 0,
            /// <summary>Duration (Seconds) for Entry Outside Hours.</summary>
            DurationForEntryOutsideHours = 1,
            /// <summary>Duration (Seconds) for Remote ATM Mode.</summary>
            DurationForRemoteAtmMode = 2,
            /// <summary>Duration (Seconds) for Remote Restricted Access Mode.</summary>
            DurationForRemoteRestrictedAccessMode = 3,
            /// <summary>Keypad Normal Inactivity Time Out.</summary>
            KeypadNormalInactivityTimeout = 4,
            /// <summary>Keypad Walk Test Inactivity Time Out.</summary>
            KeypadWalkTestInactivityTimeout = 6,
            /// <summary>Keypad Multiple PIN Attempts Time Out.</summary>
            KeypadMultiplePinAttemptTimeout = 8,
            /// <summary>Keypad Extended Inactivity Time Out.</summary>
            KeypadExtendedInactivityTimeout = 9,
            /// <summary>Keypad Message Scroll Speed</summary>
            KeypadMessageScrollSpeed = 10,
            /// <summary>Keypad PIN Attempts</summary>
            KeypadPinAttempts = 10,
            /// <summary>The Device Test Cycle.</summary>
            DeviceTestCycle = 11,
            /// <summary>Area Briefcase Window.</summary>
            AreaBriefcaseWindow = 12,
            /// <summary>Time Display Exit Message.</summary>
            TimeDisplayExitMessage = 13,
            /// <summary>The Late Opening Warning Time.</summary>
            LateOpeningWarningTime = 14,

            /// <summary>Flag.</summary>
            EnableDeisolationFromKeypad = 15,
            /// <summary>Flag.</summary>
            EnablePinOnlyForAlarmUsers = 15,
            /// <summary>Flag.</summary>
            ShowNightAlarmsOnEntry = 15,
            /// <summary>Flag.</summary>
            EnableAutoLockoutAfterWarning = 15,
            /// <summary>Flag.</summary>
            EnableRandomRejectionOfPins = 15,
            /// <summary>Flag.</summary>
            ReportOpenShortCircuitAlarms = 15,
            /// <summary>Flag.</summary>
            ReportRaidAlarmsInEngineeringMode = 15,
            /// <summary>Flag.</summary>
            ConfirmDuressAlarms = 15,

            /// <summary>Flag.</summary>
            EnableIsolationFromKeypad = 16,
            /// <summary>Flag.</summary>
            EnableAutoForceExitForLinkedAreas = 16,
            /// <summary>Flag.</summary>
            EnableKeypadSonalertForTamperAlarms = 16,
            /// <summary>Flag.</summary>
            EnableBatteryLowDisplayOnEntry = 16,
            /// <summary>Flag.</summary>
            EnableCommunicationsStatusDisplayOnEntry = 16,
            /// <summary>Flag.</summary>
            RequireUserIdPintoEnterNightMode = 16,
            /// <summary>Flag.</summary>
            EnableCombinedUserIdAndPinEntry = 16,
            /// <summary>Flag.</summary>
            EnableExitDelayForSubModes = 16,

            /// <summary>Flag.</summary>
            SelfTestOnEntryToDayMode = 17,
            /// <summary>Flag.</summary>
            SelfTestOnEntryToNightMode = 17,
            /// <summary>Flag.</summary>
            SelfTestOnEntryToTestMode = 17,
            /// <summary>Flag.</summary>
            TestFilmCamerasOnEntry = 17,
            /// <summary>Flag.</summary>
            Outputs57To64FollowsControllerStatus = 17,
            /// <summary>Flag.</summary>
            Output56ActivatesOnBatteryOk = 17,
            /// <summary>Flag.</summary>
            ReportPendingAlarms = 17,
            /// <summary>Flag.</summary>
            DisableAreaSoftKeyOption = 17,

            /// <summary>Flag.</summary>
            DuressOn3AscendingPinDigits = 18,
            /// <summary>Flag.</summary>
            DuressOn3DescendingPinDigits = 18,
            /// <summary>Flag.</summary>
            DuressOn3SamePinDigits = 18,
            /// <summary>Flag.</summary>
            DuressOnPinIncrementedBy1 = 18,
            /// <summary>PIN completed by sending last pin digit.</summary>
            DuressOnLastPinDigit = 18,
            /// <summary>Flag.</summary>
            DuressOnPinIncrementedBy2 = 18,

            /// <summary>Keypad Idle Time.</summary>
            KeypadIdleTime = 19,
            /// <summary>The Entry Exit Delay to Beep Timer.</summary>
            EntryExitDelayToBeepTimer = 20,
            /// <summary>Self Test: Output on Time (100ms/unit).</summary>
            SelfTestOutputOnTime = 21,
            /// <summary>Self Test: Output off Time (100ms/unit).</summary>
            SelfTestOutputOffTime = 22,
            /// <summary>The Day Delay Alarm Count.</summary>
            DayDelayAlarmCount = 23,
            /// <summary>Flag.</summary>
            EnableSonalertImmediately = 23,

            /// <summary>Flag.</summary>
            EnableExtendedLateWork = 24,
            /// <summary>Flag.</summary>
            EnableP1065CctvOutputOperation = 24,
            /// <summary>Flag.</summary>
            EnableSonalertDuringMessageScroll = 24,
            /// <summary>Flag.</summary>
            EnableSubAreas = 24,
            /// <summary>Flag.</summary>
            SoftKeysFollowsDayNightKeys = 24,
            /// <summary>Flag.</summary>
            EnableMasterArea = 24,
            /// <summary>Flag.</summary>
            DisableTestOnLinkedAreas = 24,
            /// <summary>Flag.</summary>
            DisplayInputNumbers = 24,

            /// <summary>The Suspect Device Activation Counter.</summary>
            SuspectDeviceActivationCounter = 25,
            /// <summary>Flag.</summary>
            ResetLatchByUser = 25,

            /// <summary>Keypad Welcome Message.</summary>
            KeypadWelcomeMessage = 26,

            /// <summary>Staff Assistance Phone Number on Exit.</summary>
            StaffHelpPhoneNumberOnExit = 58,

            /// <summary>The Lock Set Debounce Time.</summary>
            LockSetDebounceTime = 69,
            /// <summary>The Final Set Debounce Time.</summary>
            FinalSetDebounceTime = 69,

            /// <summary>The time a trouble alarm is to be ignored after being reported.</summary>
            AntiFalseTimer = 70,

            /// <summary>The Number of Atm Accessed Areas.</summary>
            NumberOfAtmAccessed = 71,
            /// <summary>Flag.</summary>
            EnableNightDelay = 71,
            /// <summary>Flag.</summary>
            DisableOutputActivationsOnTroubleAlarms = 71,
            /// <summary>Flag.</summary>
            ShowWarningAreas = 71,
            /// <summary>Flag.</summary>
            DoNotReportOutputsWithNullVocabulary = 71,

            /// <summary>Ambush Time.</summary>
            AmbushTime = 72,
            /// <summary>The Days day delay Alarm Time.</summary>
            DayDelayAlarmTime = 73,
            /// <summary>Flag.</summary>
            DayDelayAlarmTimeInMinutes = 73,

            /// <summary>
            /// One bit per area, areas 1 to 8.
            /// </summary>
            BriefcaseArea = 74,
            /// <summary>Flag.</summary>
            EnableSonalertForEnvironmentInputs = 75,
            /// <summary>Flag.</summary>
            EnableIgnoreSoftKeyForUnsealedInputs = 75,
            /// <summary>Flag.</summary>
            EnableSonalertForDayDelayPoints = 75,
            /// <summary>Flag.</summary>
            EnableLateWorkForLinkedAreas = 75,
            /// <summary>Flag.</summary>
            DisableVoltageSwitchingForInputs = 75,
            /// <summary>Flag.</summary>
            EnableSevenVoltageReference = 75,
            /// <summary>Flag.</summary>
            EnableSonalertDuringTestMode = 75,
            /// <summary>Flag.</summary>
            EnablePendingAlarmsDuringModeExit = 75
        }

        /// <summary>
        /// Relevant bit masks.
        /// </summary>
        private enum FieldMasks : int
        {
            /// <summary>Keypad Message Scroll Speed</summary>
            KeypadMessageScrollSpeed = 15,
            /// <summary>Keypad PIN Attempts</summary>
            KeypadPinAttempts = 240,

            /// <summary>Flag.</summary>
            EnableDeisolationFromKeypad = 1,
            /// <summary>Flag.</summary>
            EnablePinOnlyForAlarmUsers = 2,
            /// <summary>Flag.</summary>
            ShowNightAlarmsOnEntry = 4,
            /// <summary>Flag.</summary>
            EnableAutoLockoutAfterWarning = 8,
            /// <summary>Flag.</summary>
            EnableRandomRejectionOfPins = 16,
            /// <summary>Flag.</summary>
            ReportOpenShortCircuitAlarms = 32,
            /// <summary>Flag.</summary>
            ReportRaidAlarmsInEngineeringMode = 64,
            /// <summary>Flag.</summary>
            ConfirmDuressAlarms = 128,

            /// <summary>Flag.</summary>
            EnableIsolationFromKeypad = 1,
            /// <summary>Flag.</summary>
            EnableAutoForceExitForLinkedAreas = 2,
            /// <summary>Flag.</summary>
            EnableKeypadSonalertForTamperAlarms = 4,
            /// <summary>Flag.</summary>
            EnableBatteryLowDisplayOnEntry = 8,
            /// <summary>Flag.</summary>
            EnableCommunicationsStatusDisplayOnEntry = 16,
            /// <summary>Flag.</summary>
            RequireUserIdPintoEnterNightMode = 32,
            /// <summary>Flag.</summary>
            EnableCombinedUserIdAndPinEntry = 64,
            /// <summary>Flag.</summary>
            EnableExitDelayForSubModes = 128,

            /// <summary>Flag.</summary>
            SelfTestOnEntryToNightMode = 1,
            /// <summary>Flag.</summary>
            SelfTestOnEntryToDayMode = 2,
            /// <summary>Flag.</summary>
            SelfTestOnEntryToTestMode = 4,
            /// <summary>Flag.</summary>
            TestFilmCamerasOnEntry = 8,
            /// <summary>Flag.</summary>
            Outputs57To64FollowsControllerStatus = 16,
            /// <summary>Flag.</summary>
            Output56ActivatesOnBatteryOk = 32,
            /// <summary>Flag.</summary>
            ReportPendingAlarms = 64,
            /// <summary>Flag.</summary>
            DisableAreaSoftKeyOption = 128,

            /// <summary>Flag.</summary>
            DuressOn3AscendingPinDigits = 1,
            /// <summary>Flag.</summary>
            DuressOn3DescendingPinDigits = 2,
            /// <summary>Flag.</summary>
            DuressOn3SamePinDigits = 4,
            /// <summary>Flag.</summary>
            DuressOnPinIncrementedBy1 = 8,
            /// <summary>PIN completed by sending last pin digit.</summary>
            DuressOnLastPinDigit = 240,
            /// <summary>Flag.</summary>
            DuressOnPinIncrementedBy2 = DuressOnLastPinDigit,

            /// <summary>The Day Delay Alarm Count.</summary>
            DayDelayAlarmCount = 112,
            /// <summary>Flag.</summary>
            EnableSonalertImmediately = 128,

            /// <summary>Flag.</summary>
            EnableExtendedLateWork = 1,
            /// <summary>Flag.</summary>
            EnableP1065CctvOutputOperation = 2,
            /// <summary>Flag.</summary>
            EnableSonalertDuringMessageScroll = 4,
            /// <summary>Flag.</summary>
            EnableSubAreas = 8,
            /// <summary>Flag.</summary>
            SoftKeysFollowsDayNightKeys = 16,
            /// <summary>Flag.</summary>
            EnableMasterArea = 32,
            /// <summary>Flag.</summary>
            DisableTestOnLinkedAreas = 64,
            /// <summary>Flag.</summary>
            DisplayInputNumbers = 128,

            /// <summary>The Suspect Device Activation Counter.</summary>
            SuspectDeviceActivationCounter = 127,
            /// <summary>Flag.</summary>
            ResetLatchByUser = 128,

            /// <summary>The Lock Set Debounce Time.</summary>
            LockSetDebounceTime = 15,
            /// <summary>The Final Set Debounce Time.</summary>
            FinalSetDebounceTime = 240,

            /// <summary>The Number of Atm Accessed Areas.</summary>
            NumberOfAtmAccessed = 15,
            /// <summary>Flag.</summary>
            EnableNightDelay = 16,
            /// <summary>Flag.</summary>
            DisableOutputActivationsOnTroubleAlarms = 32,
            /// <summary>Flag.</summary>
            ShowWarningAreas = 64,
            /// <summary>Flag.</summary>
            DoNotReportOutputsWithNullVocabulary = 128,

            /// <summary>The Days day delay Alarm Time.</summary>
            DayDelayAlarmTime = 63,
            /// <summary>
            /// These are the top two bits of byte 73. Value 3 means minutes, and value 2 carries
            /// bit 7 of a seconds value.
            /// </summary>
            DayDelayAlarmTimeInMinutes = 192,
            /// <summary>Flag.</summary>
            EnableSonalertForEnvironmentInputs = 1,
            /// <summary>Flag.</summary>
            EnableIgnoreSoftKeyForUnsealedInputs = 2,
            /// <summary>Flag.</summary>
            EnableSonalertForDayDelayPoints = 4,
            /// <summary>Flag.</summary>
            EnableLateWorkForLinkedAreas = 8,
            /// <summary>Flag.</summary>
            DisableVoltageSwitchingForInputs = 16,
            /// <summary>Flag.</summary>
            EnableSevenVoltageReference = 32,
            /// <summary>Flag.</summary>
            EnableSonalertDuringTestMode = 64,
            /// <summary>Flag.</summary>
            EnablePendingAlarmsDuringModeExit = 128
        }
		#endregion

		#region Private Helper Methods
		/// <summary>
		/// Get the value of the field.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns>The field value</returns>
		private byte getField(FieldIndicies index)
		{
			// The enum value is the byte offset within the 76-byte block.
			return GetField((int)index);
		}

		/// <summary>
		/// Get the value of the masked field.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="mask">The mask of the field value to get.</param>
		/// <returns>The field value</returns>
		private byte getField(FieldIndicies index, FieldMasks mask)
		{
			return GetField((int)index, (byte)mask);
		}

		/// <summary>
		/// Get the field value.
		/// </summary>
		/// <param name="offset">The  offset.</param>
		/// <param name="descriptionSize">Size of the description.</param>
		/// <returns>A string</returns>
		private string getField(int offset, int descriptionSize)
		{
			return GetString(offset, descriptionSize);
		}

		/// <summary>
		/// Gets the bool field.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="mask">The mask.</param>
		/// <returns>True if the field is set</returns>
		private bool getBoolField(FieldIndicies index, FieldMasks mask)
		{
			return GetBooleanField((int)index, (byte)mask);
		}

		/// <summary>
		/// Get the value of the area binary field.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="area">The bit area to get.</param>
		/// <returns>The flag value</returns>
		private bool getBoolField(FieldIndicies index, int area)
		{
			byte field = getField(index);
			// Area numbers start at 1, so area 1 is bit 0.
			return BytePacker.IsBitSet(field, area - 1);
		}

		/// <summary>
		/// Set the value of the field.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="value">The value to store.</param>
		private void setField(FieldIndicies index, byte value)
		{
			SetField((int)index, value);
		}

		/// <summary>
		/// Set the value of the masked field bits.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="value">The value.</param>
		/// <param name="mask">The mask of the corresponding bits to set.</param>
		private void setField(FieldIndicies index, byte value, FieldMasks mask)
		{
			SetField((int)index, value, (byte)mask);
		}

		/// <summary>
		/// Set the value.
		/// </summary>
		/// <param name="offset">The  offset.</param>
		/// <param name="value">The value.</param>
		/// <param name="descriptionSize">Size of the description.</param>
		private void setField(int offset, string value, int descriptionSize)
		{
			SetString(offset, value, descriptionSize);
		}

		/// <summary>
		/// Sets the bool field.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="value">if set to <c>true</c> [value].</param>
		/// <param name="mask">The mask.</param>
		private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
		{
			SetBooleanField((int)index, value, (byte)mask);
		}

		/// <summary>
		/// Set the value of the area binary field.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="value">The value.</param>
		/// <param name="area">The bit area to set if true.</param>
		private void setBoolField(FieldIndicies index, bool value, int area)
		{
			// The whole byte is read first so the other seven area bits are kept when one is
			// changed.
			byte field = getField(index);
			if (value)
			{
				// The cast back to byte is needed before the value is stored with setField.
				field = (byte)BytePacker.SetBit(field, area - 1);
			}
			else
			{
				field = (byte)BytePacker.ResetBit(field, area - 1);
			}

			setField(index, field);
		}

		/// <summary>
		/// Gets the bcd field.
		/// </summary>
		/// <param name="offset">The offset.</param>
		/// <param name="textSize">Size of the phone number.</param>
		/// <returns>A string</returns>
		private string getBcdField(FieldIndicies offset, int textSize)
		{
			StringBuilder result = new StringBuilder();
			// The loop starts at 1 because the byte at offset 58 is the 0xff marker, not a digit.
			// It reads at most 10 bytes, offsets 59 to 68, stopping before byte 69. Each byte
			// holds two characters, upper nibble first.
			for (int i = 1; i < textSize; i++)
			{
				byte helpNumberByte = GetMessageByte((int)offset + i);
				byte helpNumberUpperNibble = BytePacker.GetUpperNibble(helpNumberByte);
				byte helpNumberLowerNibble = BytePacker.GetLowerNibble(helpNumberByte);

				// 0xA is shown as a space, 0xB as a dash and 0xF ends the number. For example,
				// bytes 0x12 0x3B 0x4F decode to "123-4".
				if (helpNumberUpperNibble != 0xf)
				{
					if (helpNumberUpperNibble == 0xa)
					{
						result.Append(' ');
					}
					else if (helpNumberUpperNibble == 0xb)
					{
						result.Append('-');
					}
					else
					{
						result.Append(helpNumberUpperNibble.ToString(System.Globalization.CultureInfo.InvariantCulture));
					}

					// The lower nibble is only looked at when the upper one is not the terminator.
					if (helpNumberLowerNibble != 0xf)
					{
						if (helpNumberLowerNibble == 0xa)
						{
							result.Append(' ');
						}
						else if (helpNumberLowerNibble == 0xb)
						{
							result.Append('-');
						}
						else
						{
							result.Append(helpNumberLowerNibble.ToString(System.Globalization.CultureInfo.InvariantCulture));
						}
					}
				}

				// Decoding stops at the first 0xF in either half of a byte, so a number with an
				// odd digit count ends with 0xF in the lower nibble.
				if ((helpNumberUpperNibble == 0xf) || (helpNumberLowerNibble == 0xf))
				{
					break;
				}
			}

			return result.ToString();
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Gets or sets the duration for test mode in seconds.
		/// </summary>
		/// <value>The duration for test mode.</value>
		public override int DurationForTestMode
		{
			get { return getField(FieldIndicies.DurationForTestMode); }
            // The cast keeps only the low 8 bits, so values 0 to 255 store as given and, for
            // example, 300 is stored as 44. The same holds for every single-byte setter here.
            set { setField(FieldIndicies.DurationForTestMode, (byte)value); }
		}

		/// <summary>
		/// Gets or sets the duration for entry outside hours in seconds.
		/// </summary>
		/// <value>The duration in seconds.</value>
		public override int DurationForEntryOutsideHours
		{
			get { return getField(FieldIndicies.DurationForEntryOutsideHours); }
			set { setField(FieldIndicies.DurationForEntryOutsideHours, (byte)value); }
		}

		/// <summary>
		/// Gets or sets the duration for remote verification (ATM) mode  in seconds.
		/// </summary>
		/// <value>The duration in seconds.</value>
		public override int DurationForRemoteAtmMode
		{
			get { return getField(FieldIndicies.DurationForRemoteAtmMode); }
			set { setField(FieldIndicies.DurationForRemoteAtmMode, (byte)value); }
		}

		/// <summary>
		/// Gets or sets the duration for remote restricted access mode in seconds.
		/// </summary>
		/// <value>The duration in seconds.</value>
		public override int DurationForRemoteRestrictedAccessMode
		{
			get { return getField(FieldIndicies.DurationForRemoteRestrictedAccessMode); }
			set { setField(FieldIndicies.DurationForRemoteRestrictedAccessMode, (byte)value); }
		}

		/// <summary>
		/// Gets or sets the keypad normal inactivity timeout.
		/// </summary>
		/// <remarks>
		/// This 'keypad idle' timer defines how long a keypad will wait without task activity before returning to ‘keypad
		/// idle’ mode. This timer is combined with the extended inactivity timer to create the actual timing. This timer is used for all normal
		/// keypad timeouts (except for Walk Test and Message Scroll).
		/// </remarks>
		/// <value>The duration in seconds.</value>
		public override TimeSpan KeypadNormalInactivityTimeout
		{
			get
			{
				int dt = 0;
				dt = getField(FieldIndicies.KeypadNormalInactivityTimeout);
				// This is a two-byte little-endian count of seconds, with the low byte at offset 4
				// and the high byte at 5. For example, bytes 0x2C, 0x01 give 300 s.
				dt += getField(FieldIndicies.KeypadNormalInactivityTimeout + 1) << 8;
				// Seconds are split into minutes and seconds. For example, 300 becomes 0:05:00 and
				// 75 becomes 0:01:15.
				return new TimeSpan(0, (dt / 60), (dt % 60));
			}

			set
			{
				// Fractional seconds are truncated, and only the low 16 bits are stored, so the
				// range is 0 to 65535 s.
				int dt = (int)value.TotalSeconds;
				setField(FieldIndicies.KeypadNormalInactivityTimeout, (byte)(dt & 0xff));
				// The high byte goes at index + 1, which is why the next field in FieldIndicies
				// starts two further on.
				setField(FieldIndicies.KeypadNormalInactivityTimeout + 1, (byte)(dt >> 8));
			}
		}

		/// <summary>
		/// Gets or sets the keypad walk test inactivity time out.
		/// </summary>
		/// <remarks>
		/// This 'keypad idle' timer defines how long a keypad will wait without task activity before returning to ‘keypad
		/// idle’ mode. This timer is combined with the extended inactivity timer to create the actual timing. This timer is used for
		/// walk test mode.
		/// </remarks>
		/// <value>The duration in seconds.</value>
		public override TimeSpan KeypadWalkTestInactivityTimeout
		{
			get
			{
				int dt = 0;
				dt = getField(FieldIndicies.KeypadWalkTestInactivityTimeout);
				// This is the same little-endian layout as the normal timeout, at offsets 6 and 7.
				dt += getField(FieldIndicies.KeypadWalkTestInactivityTimeout + 1) << 8;
				return new TimeSpan(0, (dt / 60), (dt % 60));
			}

			set
			{
				int dt = (int)value.TotalSeconds;
				// This is the same 16-bit split as the normal timeout: low byte at 6, high byte at
				// 7.
				setField(FieldIndicies.KeypadWalkTestInactivityTimeout, (byte)(dt & 0xff));
				setField(FieldIndicies.KeypadWalkTestInactivityTimeout + 1, (byte)(dt >> 8));
			}
		}

		/// <summary>
		/// Gets or sets the keypad multiple pin attempt timeout in seconds.
		/// </summary>
		/// <value>The duration in seconds.</value>
		public override int KeypadMultiplePinAttemptTimeout
		{
			get { return getField(FieldIndicies.KeypadMultiplePinAttemptTimeout); }
			set { setField(FieldIndicies.KeypadMultiplePinAttemptTimeout, (byte)value); }
		}

		/// <summary>
		/// Gets or sets the keypad extended inactivity timeout in seconds.
		/// </summary>
		/// <remarks>
		/// The 'keypad extended inactivity' timer is added to the ‘keypad
		/// idle’ timer to create the actual timing that will be shown to the user as the timeout.
		/// </remarks>
		/// <value>The duration in seconds.</value>
		public override int KeypadExtendedInactivityTimeout
		{
			get { return getField(FieldIndicies.KeypadExtendedInactivityTimeout); }
			set { setField(FieldIndicies.KeypadExtendedInactivityTimeout, (byte)value); }
		}

		/// <summary>
		/// Gets or sets the speed the characters that are shown on the keypads' LCD screens one and one.
		/// </summary>
		/// <value>The scroll speed.</value>
		public override int KeypadMessageScrollSpeed
		{
			// The scroll speed uses the low nibble (mask 15) of byte 10, which it shares with
			// KeypadPinAttempts.
			get { return (int)getField(FieldIndicies.KeypadMessageScrollSpeed, FieldMasks.KeypadMessageScrollSpeed); }
			set { setField(FieldIndicies.KeypadMessageScrollSpeed, (byte)value, FieldMasks.KeypadMessageScrollSpeed); }
		}

		/// <summary>
		/// Gets or sets the keypad number of pin attempts.
		/// </summary>
		/// <remarks>
		/// Defines how many PIN entry attempts may be made before a user lockout alarm is generated. 
		/// Together with the Keypad Normal Inactivity Timeout (4) this defines how quickly a user may attempt
		/// to guess at a PIN.</remarks>
		/// <value>The pin attempts.</value>
		public override int KeypadPinAttempts
		{
			// PIN attempts use the high nibble (mask 240) of byte 10. The scroll speed index is
			// used because both enum names have the value 10.
			get { return (int)getField(FieldIndicies.KeypadMessageScrollSpeed, FieldMasks.KeypadPinAttempts); }
			set { setField(FieldIndicies.KeypadMessageScrollSpeed, (byte)value, FieldMasks.KeypadPinAttempts); }
		}

		/// <summary>
		/// Gets or sets the device test cycle in 100ms (0.1 seconds)
		/// </summary>
		/// <value>The time in 100 milliseconds.</value>
		public override int DeviceTestCycle
		{
			get { return getField(FieldIndicies.DeviceTestCycle); }
			set { setField(FieldIndicies.DeviceTestCycle, (byte)value); }
		}

		/// <summary>
		/// Gets or sets the area briefcase window in seconds.
		/// </summary>
		/// <value>The area briefcase window.</value>
		public override int AreaBriefcaseWindow
		{
			get { return getField(FieldIndicies.AreaBriefcaseWindow); }
			set { setField(FieldIndicies.AreaBriefcaseWindow, (byte)value); }
		}

		/// <summary>
		/// Gets or sets the time display exit message in seconds.
		/// </summary>
		/// <value>The time display exit message.</value>
		public override int TimeDisplayExitMessage
		{
			get { return getField(FieldIndicies.TimeDisplayExitMessage); }
			set { setField(FieldIndicies.TimeDisplayExitMessage, (byte)value); }
		}

		/// <summary>
		/// Gets or sets the late opening alarm warning timer in seconds.
		/// </summary>
		/// <value>The time in seconds.</value>
		public override int LateOpeningWarningTime
		{
			get { return getField(FieldIndicies.LateOpeningWarningTime); }
			set { setField(FieldIndicies.LateOpeningWarningTime, (byte)value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether enable de-isolation from a keypad.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool EnableDeisolationFromKeypad
		{
			get { return getBoolField(FieldIndicies.EnableDeisolationFromKeypad, FieldMasks.EnableDeisolationFromKeypad); }
			set { setBoolField(FieldIndicies.EnableDeisolationFromKeypad, value, FieldMasks.EnableDeisolationFromKeypad); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the user alarm PIN must be used instead of a User Id and PIN.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool EnablePinOnlyForAlarmUsers
		{
			get { return getBoolField(FieldIndicies.EnableDeisolationFromKeypad, FieldMasks.EnablePinOnlyForAlarmUsers); }
			set { setBoolField(FieldIndicies.EnableDeisolationFromKeypad, value, FieldMasks.EnablePinOnlyForAlarmUsers); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether display alarm or programming warning menu on entry.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool ShowNightAlarmsOnEntry
		{
			get { return getBoolField(FieldIndicies.EnableDeisolationFromKeypad, FieldMasks.ShowNightAlarmsOnEntry); }
			set { setBoolField(FieldIndicies.EnableDeisolationFromKeypad, value, FieldMasks.ShowNightAlarmsOnEntry); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether lockout if PIN warning option is enabled.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool EnableAutoLockoutAfterWarning
		{
			get { return getBoolField(FieldIndicies.EnableDeisolationFromKeypad, FieldMasks.EnableAutoLockoutAfterWarning); }
			set { setBoolField(FieldIndicies.EnableDeisolationFromKeypad, value, FieldMasks.EnableAutoLockoutAfterWarning); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether enable random rejection of pins.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool EnableRandomRejectionOfPins
		{
			get { return getBoolField(FieldIndicies.EnableDeisolationFromKeypad, FieldMasks.EnableRandomRejectionOfPins); }
			set { setBoolField(FieldIndicies.EnableDeisolationFromKeypad, value, FieldMasks.EnableRandomRejectionOfPins); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether report open circuit alarms.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool ReportOpenShortCircuitAlarms
		{
			get { return getBoolField(FieldIndicies.EnableDeisolationFromKeypad, FieldMasks.ReportOpenShortCircuitAlarms); }
			set { setBoolField(FieldIndicies.EnableDeisolationFromKeypad, value, FieldMasks.ReportOpenShortCircuitAlarms); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether report raid alarms in engineering mode.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool ReportRaidAlarmsInEngineeringMode
		{
			get { return getBoolField(FieldIndicies.EnableDeisolationFromKeypad, FieldMasks.ReportRaidAlarmsInEngineeringMode); }
			set { setBoolField(FieldIndicies.EnableDeisolationFromKeypad, value, FieldMasks.ReportRaidAlarmsInEngineeringMode); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether confirm duress alarms.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool ConfirmDuressAlarms
		{
			get { return getBoolField(FieldIndicies.EnableDeisolationFromKeypad, FieldMasks.ConfirmDuressAlarms); }
			set { setBoolField(FieldIndicies.EnableDeisolationFromKeypad, value, FieldMasks.ConfirmDuressAlarms); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether enable isolation from a keypad.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool EnableIsolationFromKeypad
		{
			// The FieldMasks names from byte 15 are reused here only for their bit values: 1 is
			// bit 0 and 128 is bit 7. The name of a mask says nothing about which byte it is
			// applied to.
			get { return getBoolField(FieldIndicies.EnableIsolationFromKeypad, FieldMasks.EnableDeisolationFromKeypad); }
			set { setBoolField(FieldIndicies.EnableIsolationFromKeypad, value, FieldMasks.EnableDeisolationFromKeypad); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether automatic force exit for linked areas.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool EnableAutoForceExitForLinkedAreas
		{
			get { return getBoolField(FieldIndicies.EnableIsolationFromKeypad, FieldMasks.EnablePinOnlyForAlarmUsers); }
			set { setBoolField(FieldIndicies.EnableIsolationFromKeypad, value, FieldMasks.EnablePinOnlyForAlarmUsers); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether enable keypad sonalert for tamper alarms.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool EnableKeypadSonalertForTamperAlarms
		{
			get { return getBoolField(FieldIndicies.EnableIsolationFromKeypad, FieldMasks.ShowNightAlarmsOnEntry); }
			set { setBoolField(FieldIndicies.EnableIsolationFromKeypad, value, FieldMasks.ShowNightAlarmsOnEntry); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether enable battery low display on entry.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool EnableBatteryLowDisplayOnEntry
		{
			get { return getBoolField(FieldIndicies.EnableIsolationFromKeypad, FieldMasks.EnableAutoLockoutAfterWarning); }
			set { setBoolField(FieldIndicies.EnableIsolationFromKeypad, value, FieldMasks.EnableAutoLockoutAfterWarning); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether enable communications status display on entry.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool EnableCommunicationsStatusDisplayOnEntry
		{
			get { return getBoolField(FieldIndicies.EnableIsolationFromKeypad, FieldMasks.EnableRandomRejectionOfPins); }
			set { setBoolField(FieldIndicies.EnableIsolationFromKeypad, value, FieldMasks.EnableRandomRejectionOfPins); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether it requires user ID and PIN to enter night mode.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool RequireUserIdPintoEnterNightMode
		{
			get { return getBoolField(FieldIndicies.EnableIsolationFromKeypad, FieldMasks.ReportOpenShortCircuitAlarms); }
			set { setBoolField(FieldIndicies.EnableIsolationFromKeypad, value, FieldMasks.ReportOpenShortCircuitAlarms); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether enable combined user ID and PIN entry (same as R4).
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool EnableCombinedUserIdAndPinEntry
		{
			get { return getBoolField(FieldIndicies.EnableIsolationFromKeypad, FieldMasks.ReportRaidAlarmsInEngineeringMode); }
			set { setBoolField(FieldIndicies.EnableIsolationFromKeypad, value, FieldMasks.ReportRaidAlarmsInEngineeringMode); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether enable exit delay for sub modes.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool EnableExitDelayForSubModes
		{
			get { return getBoolField(FieldIndicies.EnableIsolationFromKeypad, FieldMasks.ConfirmDuressAlarms); }
			set { setBoolField(FieldIndicies.EnableIsolationFromKeypad, value, FieldMasks.ConfirmDuressAlarms); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether do a self test on entry to day mode.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool SelfTestOnEntryToDayMode
		{
			// Day mode is bit 1 (value 2) and night mode is bit 0, matching the SelfTestOnEntryTo
			// entries in FieldMasks rather than their order in FieldIndicies.
			get { return getBoolField(FieldIndicies.SelfTestOnEntryToDayMode, FieldMasks.EnablePinOnlyForAlarmUsers); }
			set { setBoolField(FieldIndicies.SelfTestOnEntryToDayMode, value, FieldMasks.EnablePinOnlyForAlarmUsers); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether do a self test on entry to night mode.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool SelfTestOnEntryToNightMode
		{
			get { return getBoolField(FieldIndicies.SelfTestOnEntryToDayMode, FieldMasks.EnableDeisolationFromKeypad); }
			set { setBoolField(FieldIndicies.SelfTestOnEntryToDayMode, value, FieldMasks.EnableDeisolationFromKeypad); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether do a self test on entry to test mode.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool SelfTestOnEntryToTestMode
		{
			get { return getBoolField(FieldIndicies.SelfTestOnEntryToDayMode, FieldMasks.ShowNightAlarmsOnEntry); }
			set { setBoolField(FieldIndicies.SelfTestOnEntryToDayMode, value, FieldMasks.ShowNightAlarmsOnEntry); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether test CCTV (Film Camera) device on entry to day mode.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool TestFilmCamerasOnEntry
		{
			get { return getBoolField(FieldIndicies.SelfTestOnEntryToDayMode, FieldMasks.EnableAutoLockoutAfterWarning); }
			set { setBoolField(FieldIndicies.SelfTestOnEntryToDayMode, value, FieldMasks.EnableAutoLockoutAfterWarning); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether outputs 57 to 64 follow the output controllers' status.
		/// </summary>
		/// <value><c>true</c> if output 57 to 64 follows the output controller's status.</value>
		public override bool Outputs57To64FollowsControllerStatus
		{
			get { return getBoolField(FieldIndicies.SelfTestOnEntryToDayMode, FieldMasks.EnableRandomRejectionOfPins); }
			set { setBoolField(FieldIndicies.SelfTestOnEntryToDayMode, value, FieldMasks.EnableRandomRejectionOfPins); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether activate output 56 on battery ok.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool Output56ActivatesOnBatteryOk
		{
			get { return getBoolField(FieldIndicies.SelfTestOnEntryToDayMode, FieldMasks.ReportOpenShortCircuitAlarms); }
			set { setBoolField(FieldIndicies.SelfTestOnEntryToDayMode, value, FieldMasks.ReportOpenShortCircuitAlarms); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether report pending alarms.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool ReportPendingAlarms
		{
			get { return getBoolField(FieldIndicies.SelfTestOnEntryToDayMode, FieldMasks.ReportRaidAlarmsInEngineeringMode); }
			set { setBoolField(FieldIndicies.SelfTestOnEntryToDayMode, value, FieldMasks.ReportRaidAlarmsInEngineeringMode); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether disable area soft key option.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool DisableAreaSoftKeyOption
		{
			get { return getBoolField(FieldIndicies.SelfTestOnEntryToDayMode, FieldMasks.ConfirmDuressAlarms); }
			set { setBoolField(FieldIndicies.SelfTestOnEntryToDayMode, value, FieldMasks.ConfirmDuressAlarms); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether duress is signaled on three ascending PIN digits.
		/// </summary>
		/// <value><c>true</c> if the flag is set.</value>
		public override bool DuressOn3AscendingPinDigits
		{
			// The duress flags use bits 0 to 3 of byte 18, and the last-digit value uses bits 4 to
			// 7.
			get { return getBoolField(FieldIndicies.DuressOn3AscendingPinDigits, FieldMasks.EnableDeisolationFromKeypad); }
			set { setBoolField(FieldIndicies.DuressOn3AscendingPinDigits, value, FieldMasks.EnableDeisolationFromKeypad); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether duress is signaled on three descending PIN digits.
		/// </summary>
		/// <value><c>true</c> if the flag is set.</value>
		public override bool DuressOn3DescendingPinDigits
		{
			get { return getBoolField(FieldIndicies.DuressOn3AscendingPinDigits, FieldMasks.EnablePinOnlyForAlarmUsers); }
			set { setBoolField(FieldIndicies.DuressOn3AscendingPinDigits, value, FieldMasks.EnablePinOnlyForAlarmUsers); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether duress is signaled on three identical PIN digits.
		/// </summary>
		/// <value><c>true</c> if the flag is set.</value>
		public override bool DuressOn3SamePinDigits
		{
			get { return getBoolField(FieldIndicies.DuressOn3AscendingPinDigits, FieldMasks.ShowNightAlarmsOnEntry); }
			set { setBoolField(FieldIndicies.DuressOn3AscendingPinDigits, value, FieldMasks.ShowNightAlarmsOnEntry); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether duress is signaled if last the PIN digit is incremented by one.
		/// </summary>
		/// <value><c>true</c> if the flag is set.</value>
		public override bool DuressOnPinIncrementedBy1
		{
			get { return getBoolField(FieldIndicies.DuressOn3AscendingPinDigits, FieldMasks.EnableAutoLockoutAfterWarning); }
			set { setBoolField(FieldIndicies.DuressOn3AscendingPinDigits, value, FieldMasks.EnableAutoLockoutAfterWarning); }
		}

		/// <summary>
		/// Gets or sets the value of the last PIN digit required to signal a duress alarm.
		/// </summary>
		/// <value>The last pin digit expected.</value>
		public override int DuressOnLastPinDigit
		{
			get
			{
				// this starts at 1
				return getField(FieldIndicies.DuressOn3AscendingPinDigits, FieldMasks.DuressOnPinIncrementedBy2) - 1;
			}
			set
			{
				if (value <= 256)
				{
					// this starts at 1, so add 1 before we save it
					setField(FieldIndicies.DuressOn3AscendingPinDigits, (byte)(value + 1), FieldMasks.DuressOnPinIncrementedBy2);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether duress is signaled if the second last PIN digit is increment by two.
		/// </summary>
		/// <value><c>true</c> if the flag is set.</value>
		public override bool DuressOnPinIncrementedBy2
		{
			get
			{
				int value = getField(FieldIndicies.DuressOn3AscendingPinDigits, FieldMasks.DuressOnPinIncrementedBy2);
				// This reads the same bits as DuressOnLastPinDigit. The flag is true only when
				// those bits read back as 0xf, so a stored last digit and this flag cannot both be
				// held at once.
				return value == 0xf ? true : false;
			}
			set
			{
				// Setting true overwrites any stored last PIN digit. Setting false writes nothing,
				// so the bits keep whatever value they had.
				if (value) setField(FieldIndicies.DuressOn3AscendingPinDigits, 0xf, FieldMasks.DuressOnPinIncrementedBy2);
			}
		}

		/// <summary>
		/// Gets or sets the keypad idle time. 
		/// </summary>
		/// <remarks>
		/// Once this time has passed without a key being pressed, the keypad will turn off the backlight of the LCD.
		/// The value is calculated in 0.5 second units.
		/// </remarks>
		/// <value>The duration in seconds.</value>
		public override int KeypadIdleTime
		{
			get
			{
				// The raw count is returned in half-second units, so 10 means 5 seconds.
				return getField(FieldIndicies.KeypadIdleTime);
			}
			set
			{
				setField(FieldIndicies.KeypadIdleTime, (byte)value);
			}
		}

		/// <summary>
		/// Gets or sets the entry exit delay to beep timer in milliseconds.
		/// </summary>
		/// <value>The time in milliseconds.</value>
		public override int EntryExitDelayToBeepTimer
		{
			// The value is kept in 100 ms units and truncated when written. For example, 1250 ms
			// is stored as 12 and reads back as 1200.
			get { return getField(FieldIndicies.EntryExitDelayToBeepTimer) * 100; }
			set { setField(FieldIndicies.EntryExitDelayToBeepTimer, (byte)(value / 100)); }
		}

		/// <summary>
		/// Gets or sets the self test output on time in 100 milliseconds.
		/// </summary>
		/// <value>The duration for the output on time in 100 milliseconds.</value>
		public override int SelfTestOutputOnTime
		{
			get { return getField(FieldIndicies.SelfTestOutputOnTime); }
			set { setField(FieldIndicies.SelfTestOutputOnTime, (byte)value); }
		}

		/// <summary>
		/// Gets or sets the self test output off time in 100 milliseconds.
		/// </summary>
		/// <value>The duration for the output off time in 100 milliseconds.</value>
		public override int SelfTestOutputOffTime
		{
			get { return getField(FieldIndicies.SelfTestOutputOffTime); }
			set { setField(FieldIndicies.SelfTestOutputOffTime, (byte)value); }
		}

		/// <summary>
		/// Gets or sets the day delay alarm count.
		/// </summary>
		/// <value>The day delay alarm count.</value>
		public override int DayDelayAlarmCount
		{
			// The count uses bits 4 to 6 (mask 112) of byte 23. Bit 7 holds
			// EnableSonalertImmediately.
			get { return getField(FieldIndicies.DayDelayAlarmCount, FieldMasks.DayDelayAlarmCount); }
			set { setField(FieldIndicies.DayDelayAlarmCount, (byte)value, FieldMasks.DayDelayAlarmCount); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether enable sonalert for day delay activation immediately or when day delay expires.
		/// </summary>
		/// <remarks>
		/// If this flag is set, the sonalert will sound immediately upon Day Delay point activation, if it is not set then the sonalert will sound only when the Day Delay Expires.
		/// </remarks>
		/// <value><c>true</c> if options is enabled.</value>
        public override bool EnableSonalertImmediately
		{
            get { return getBoolField(FieldIndicies.DayDelayAlarmCount, FieldMasks.EnableSonalertImmediately); }
            // The write is silently dropped unless EnableSonalertForDayDelayPoints is already set.
            // When loading a whole configuration, set that flag before this one, or this value is
            // lost.
            set { if (EnableSonalertForDayDelayPoints) setBoolField(FieldIndicies.DayDelayAlarmCount, value, FieldMasks.EnableSonalertImmediately); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether enable extended late work.
		/// </summary>
		/// <remarks>
		/// If this flag is set, the late work time will be the company standard hours and special hours
		/// added together, if it is not set then special hours override the company standard hours. 
		/// For example if 
		/// Company standard operating hours are from 8am to 5pm and special hours are 7am to 6pm then late
		/// working time will be from 7am if this flag is set and from 8am if it is not.
		/// </remarks>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool EnableExtendedLateWork
		{
			// The eight flags of byte 24 use masks 1 to 128, borrowed by value from the byte 15
			// names.
			get { return getBoolField(FieldIndicies.EnableExtendedLateWork, FieldMasks.EnableDeisolationFromKeypad); }
			set { setBoolField(FieldIndicies.EnableExtendedLateWork, value, FieldMasks.EnableDeisolationFromKeypad); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether enable P1065 CCTV output operation.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool EnableP1065CctvOutputOperation
		{
			get { return getBoolField(FieldIndicies.EnableExtendedLateWork, FieldMasks.EnablePinOnlyForAlarmUsers); }
			set { setBoolField(FieldIndicies.EnableExtendedLateWork, value, FieldMasks.EnablePinOnlyForAlarmUsers); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether enable sonalert during message scroll.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool EnableSonalertDuringMessageScroll
		{
			get { return getBoolField(FieldIndicies.EnableExtendedLateWork, FieldMasks.ShowNightAlarmsOnEntry); }
			set { setBoolField(FieldIndicies.EnableExtendedLateWork, value, FieldMasks.ShowNightAlarmsOnEntry); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether enable sub areas.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool EnableSubAreas
		{
			get { return getBoolField(FieldIndicies.EnableExtendedLateWork, FieldMasks.EnableAutoLockoutAfterWarning); }
			set { setBoolField(FieldIndicies.EnableExtendedLateWork, value, FieldMasks.EnableAutoLockoutAfterWarning); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether soft keys follows day night keys.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool SoftKeysFollowsDayNightKeys
		{
			get { return getBoolField(FieldIndicies.EnableExtendedLateWork, FieldMasks.EnableRandomRejectionOfPins); }
			set { setBoolField(FieldIndicies.EnableExtendedLateWork, value, FieldMasks.EnableRandomRejectionOfPins); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether enable master area.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool EnableMasterArea
		{
			get { return getBoolField(FieldIndicies.EnableExtendedLateWork, FieldMasks.ReportOpenShortCircuitAlarms); }
			set { setBoolField(FieldIndicies.EnableExtendedLateWork, value, FieldMasks.ReportOpenShortCircuitAlarms); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether disable test on linked areas.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool DisableTestOnLinkedAreas
		{
			get { return getBoolField(FieldIndicies.EnableExtendedLateWork, FieldMasks.ReportRaidAlarmsInEngineeringMode); }
			set { setBoolField(FieldIndicies.EnableExtendedLateWork, value, FieldMasks.ReportRaidAlarmsInEngineeringMode); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether display input numbers.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool DisplayInputNumbers
		{
			get { return getBoolField(FieldIndicies.EnableExtendedLateWork, FieldMasks.ConfirmDuressAlarms); }
			set { setBoolField(FieldIndicies.EnableExtendedLateWork, value, FieldMasks.ConfirmDuressAlarms); }
		}

		/// <summary>
		/// Gets or sets the suspect device activation counter.
		/// </summary>
		/// <value>The number of activations counted.</value>
		public override int SuspectDeviceActivationCounter
		{
			// The counter uses the low seven bits of byte 25, so 0 to 127. Bit 7 holds
			// ResetLatchByUser.
			get { return getField(FieldIndicies.SuspectDeviceActivationCounter, FieldMasks.SuspectDeviceActivationCounter); }
			set { setField(FieldIndicies.SuspectDeviceActivationCounter, (byte)value, FieldMasks.SuspectDeviceActivationCounter); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether reset latch on push of day and night keys by user.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool ResetLatchByUser
		{
			get { return getBoolField(FieldIndicies.SuspectDeviceActivationCounter, FieldMasks.ConfirmDuressAlarms); }
			set { setBoolField(FieldIndicies.SuspectDeviceActivationCounter, value, FieldMasks.ConfirmDuressAlarms); }
		}

		/// <summary>
		/// Gets or sets the keypad welcome message.
		/// </summary>
		/// <value>The message.</value>
		public override string KeypadWelcomeMessage
		{
			// The message takes 32 bytes, offsets 26 to 57, ending just before the phone number at
			// 58.
			get { return getField(26, 32); }
			set { setField(26, value, 32); }
		}

		/// <summary>
		/// Gets or sets the staff help phone number on exit.
		/// </summary>
		/// <value>The phone number.</value>
		public override string StaffHelpPhoneNumberOnExit
		{
			get
			{
				byte encodingMethod = getField(FieldIndicies.StaffHelpPhoneNumberOnExit);
				// A first byte of 0xff marks the number as packed two digits per byte. Any other
				// value means the 11 bytes from offset 58 are read as text.
				if (encodingMethod == 0xff)
				{
					return getBcdField(FieldIndicies.StaffHelpPhoneNumberOnExit, 11);
				}
				else
				{
					// In text form the number occupies offsets 58 to 68, including the first byte.
					return getField(58, 11);
				}
			}

			set
			{
				// set to ascii
				setField(58, value, 11);
			}
		}

		/// <summary>
		/// Gets or sets the lock set debounce time in milliseconds.
		/// </summary>
		/// <value>The time in milliseconds.</value>
		public override int LockSetDebounceTime
		{
			// Lock set uses the low nibble of byte 69, and final set uses the high nibble (mask
			// 240) of the same byte.
			get { return getField(FieldIndicies.LockSetDebounceTime, FieldMasks.LockSetDebounceTime); }
			set { setField(FieldIndicies.LockSetDebounceTime, (byte)value, FieldMasks.LockSetDebounceTime); }
		}

		/// <summary>
		/// Gets or sets the final set debounce time.
		/// </summary>
		/// <value>The time in milliseconds.</value>
		public override int FinalSetDebounceTime
		{
			get { return getField(FieldIndicies.LockSetDebounceTime, FieldMasks.FinalSetDebounceTime); }
			set { setField(FieldIndicies.LockSetDebounceTime, (byte)value, FieldMasks.FinalSetDebounceTime); }
		}

		/// <summary>
		/// Gets or sets the anti false timer in seconds.
		/// </summary>
		/// <remarks>
		/// This is the time a trouble alarms will be ignored after being reported.
		/// </remarks>
		/// <value>The time in seconds.</value>
		public override int AntiFalseTimer
		{
			get { return getField(FieldIndicies.AntiFalseTimer); }
			set { setField(FieldIndicies.AntiFalseTimer, (byte)value); }
		}

		/// <summary>
		/// Gets or sets the number of ATM accessed.
		/// </summary>
		/// <value>The number of semi-public areas.</value>
		public override int NumberOfAtmAccessed
		{
			// The low nibble of byte 71 holds 0 to 15 areas, and bits 4 to 7 hold the four flags
			// that follow.
			get { return getField(FieldIndicies.NumberOfAtmAccessed, FieldMasks.NumberOfAtmAccessed); }
			set { setField(FieldIndicies.NumberOfAtmAccessed, (byte)value, FieldMasks.NumberOfAtmAccessed); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether enable night delay.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool EnableNightDelay
		{
			get { return getBoolField(FieldIndicies.NumberOfAtmAccessed, FieldMasks.EnableRandomRejectionOfPins); }
			set { setBoolField(FieldIndicies.NumberOfAtmAccessed, value, FieldMasks.EnableRandomRejectionOfPins); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether disable output activations on trouble alarms.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool DisableOutputActivationsOnTroubleAlarms
		{
			get { return getBoolField(FieldIndicies.NumberOfAtmAccessed, FieldMasks.ReportOpenShortCircuitAlarms); }
			set { setBoolField(FieldIndicies.NumberOfAtmAccessed, value, FieldMasks.ReportOpenShortCircuitAlarms); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether show warning areas.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool ShowWarningAreas
		{
			get { return getBoolField(FieldIndicies.NumberOfAtmAccessed, FieldMasks.ReportRaidAlarmsInEngineeringMode); }
			set { setBoolField(FieldIndicies.NumberOfAtmAccessed, value, FieldMasks.ReportRaidAlarmsInEngineeringMode); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether do not report outputs with a null vocabulary.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool DoNotReportOutputsWithNullVocabulary
		{
			get { return getBoolField(FieldIndicies.NumberOfAtmAccessed, FieldMasks.ConfirmDuressAlarms); }
			set { setBoolField(FieldIndicies.NumberOfAtmAccessed, value, FieldMasks.ConfirmDuressAlarms); }
		}

		/// <summary>
		/// Gets or sets the ambush time.
		/// </summary>
		/// <value>The duration in seconds.</value>
		public override int AmbushTime
		{
			get { return getField(FieldIndicies.AmbushTime); }
			set { setField(FieldIndicies.AmbushTime, (byte)value); }
		}

		/// <summary>
		/// Gets the day delay alarm time.
		/// </summary>
		/// <value>The time in seconds.</value>
		public override int DayDelayAlarmTime
		{
			get
			{
				int value = getField(FieldIndicies.DayDelayAlarmTime, FieldMasks.DayDelayAlarmTime);
				// The two top bits of byte 73 reading as 2 stand for bit 7 of a time given in
				// seconds. For example, SetDayDelayAlarmTime(130, false) stores 2 in the low six
				// bits and 2 in the top bits, and this getter returns 2 | 0x80 = 130.
				if (getField(FieldIndicies.DayDelayAlarmTime, FieldMasks.DayDelayAlarmTimeInMinutes) == 0x02) value |= 0x80;
				return value;
			}
		}

		/// <summary>
		/// Gets the flag indicating whether the day delay alarm time is set in minutes.
		/// </summary>
        /// <value>
        /// True if the duration is expressed in minutes; false if it is expressed in seconds.
        /// </value>
		public override bool DayDelayAlarmTimeInMinutes
		{
			get
			{
				bool result = false;
				// Only the value 3 in the top two bits means minutes. The value 2 means seconds
				// with bit 7 set, so it reads false here.
				if (getField(FieldIndicies.DayDelayAlarmTime, FieldMasks.DayDelayAlarmTimeInMinutes) == 0x03) result = true;
				return result;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether enable sonalert for environment input activation.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool EnableSonalertForEnvironmentInputs
		{
			// The eight flags of byte 75 use masks 1 to 128, borrowed by value from the byte 15
			// names.
			get { return getBoolField(FieldIndicies.EnableSonalertForEnvironmentInputs, FieldMasks.EnableDeisolationFromKeypad); }
			set { setBoolField(FieldIndicies.EnableSonalertForEnvironmentInputs, value, FieldMasks.EnableDeisolationFromKeypad); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether ignore software key for unsealed inputs.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool EnableIgnoreSoftKeyForUnsealedInputs
		{
			get { return getBoolField(FieldIndicies.EnableSonalertForEnvironmentInputs, FieldMasks.EnablePinOnlyForAlarmUsers); }
			set { setBoolField(FieldIndicies.EnableSonalertForEnvironmentInputs, value, FieldMasks.EnablePinOnlyForAlarmUsers); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether enable sonalert for day delay points.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool EnableSonalertForDayDelayPoints
		{
			get { return getBoolField(FieldIndicies.EnableSonalertForEnvironmentInputs, FieldMasks.ShowNightAlarmsOnEntry); }
			set { setBoolField(FieldIndicies.EnableSonalertForEnvironmentInputs, value, FieldMasks.ShowNightAlarmsOnEntry); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether enable late for linked areas.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool EnableLateWorkForLinkedAreas
		{
			get { return getBoolField(FieldIndicies.EnableSonalertForEnvironmentInputs, FieldMasks.EnableAutoLockoutAfterWarning); }
			set { setBoolField(FieldIndicies.EnableSonalertForEnvironmentInputs, value, FieldMasks.EnableAutoLockoutAfterWarning); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether disable voltage switching for inputs.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool DisableVoltageSwitchingForInputs
		{
			get { return getBoolField(FieldIndicies.EnableSonalertForEnvironmentInputs, FieldMasks.EnableRandomRejectionOfPins); }
			set { setBoolField(FieldIndicies.EnableSonalertForEnvironmentInputs, value, FieldMasks.EnableRandomRejectionOfPins); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether enable seven voltage reference.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool EnableSevenVoltageReference
		{
			get { return getBoolField(FieldIndicies.EnableSonalertForEnvironmentInputs, FieldMasks.ReportOpenShortCircuitAlarms); }
			set { setBoolField(FieldIndicies.EnableSonalertForEnvironmentInputs, value, FieldMasks.ReportOpenShortCircuitAlarms); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether enable sonalert during test mode.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool EnableSonalertDuringTestMode
		{
			get { return getBoolField(FieldIndicies.EnableSonalertForEnvironmentInputs, FieldMasks.ReportRaidAlarmsInEngineeringMode); }
			set { setBoolField(FieldIndicies.EnableSonalertForEnvironmentInputs, value, FieldMasks.ReportRaidAlarmsInEngineeringMode); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether enable pending alarms during mode exit.
		/// </summary>
		/// <value><c>true</c> if options is enabled.</value>
		public override bool EnablePendingAlarmsDuringModeExit
		{
			get { return getBoolField(FieldIndicies.EnableSonalertForEnvironmentInputs, FieldMasks.ConfirmDuressAlarms); }
			set { setBoolField(FieldIndicies.EnableSonalertForEnvironmentInputs, value, FieldMasks.ConfirmDuressAlarms); }
		}

		/// <summary>
		/// Sets the bit value for the briefcase area configuration field.
		/// </summary>
		/// <param name="area">The area number.</param>
		/// <param name="value">The value of the field (1 or 0).</param>
		/// <exception ref="System.ArgumentOutOfRangeException">if <paramref name="area"/> is not 1-8.</exception>
		public override void SetBriefcaseArea(int area, bool value)
		{
			// Areas 1 to 8 map to bits 0 to 7 of byte 74. Any other number throws before the byte
			// is touched.
			if (area < 1 || area > 8) throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
			setBoolField(FieldIndicies.BriefcaseArea, value, area);
		}

		/// <summary>
		/// Gets the value of the briefcase area configuration field.
		/// </summary>
		/// <param name="area">The area number.</param>
		/// <returns>True if the flag bit is set</returns>
		/// <exception ref="System.ArgumentOutOfRangeException">if <paramref name="area"/> is not 1-8.</exception>
		public override bool GetBriefcaseArea(int area)
		{
			// The same 1 to 8 range check applies as in SetBriefcaseArea.
			if (area < 1 || area > 8) throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
			return getBoolField(FieldIndicies.BriefcaseArea, area);
		}

		/// <summary>
		/// Sets the day delay alarm time.
		/// </summary>
		/// <param name="time">The time.</param>
		/// <param name="inMinutes">if set to <c>true</c> [in minutes].</param>
		public override void SetDayDelayAlarmTime(int time, bool inMinutes)
		{
			if (inMinutes)
			{
				// In minutes the value must fit the six bits of mask 63, that is 0 to 63.
				setField(FieldIndicies.DayDelayAlarmTime, (byte)time, FieldMasks.DayDelayAlarmTime);
				// The value 3 in the top bits is what DayDelayAlarmTimeInMinutes tests for.
				setField(FieldIndicies.DayDelayAlarmTime, (byte)3, FieldMasks.DayDelayAlarmTimeInMinutes);
			}
			else
			{
				// Only bits 0 to 5 and bit 7 of a seconds value are kept; bit 6 is dropped. For
				// example, 70 (0x46) is stored as 6 and reads back as 6, while 0 to 63 and 128 to
				// 191 round-trip.
				setField(FieldIndicies.DayDelayAlarmTime, (byte)(time & 0x3f), FieldMasks.DayDelayAlarmTime);
				// Bit 7 of the time is carried in the top two bits as the value 2, which
				// DayDelayAlarmTime and DayDelayAlarmTimeInMinutes both rely on.
				setField(FieldIndicies.DayDelayAlarmTime, (byte)((time & 0x80) != 0 ? 0x02 : 0x00), FieldMasks.DayDelayAlarmTimeInMinutes);
			}
		}
		#endregion
	}
}
