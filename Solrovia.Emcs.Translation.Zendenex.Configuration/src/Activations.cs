using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	/// <summary>
	/// Packed table of up to 15 activation records laid end to end. Each record is a 4-byte header
	/// followed by two bytes per definition. Record positions are never stored; they are recomputed
	/// by walking the earlier records' definition counts.
	/// </summary>
	public sealed class Activations : ObjectBase
	{
		#region Enums
		/// <summary>
		/// Several names share one value because they are bit fields packed into the same byte of a
		/// record. Byte 0 holds night mode and link class, byte 3 holds the definition count and
		/// mode flags, and bytes 4 and 5 are the first definition.
		/// </summary>
		private enum FieldIndicies
		{
			NightMode			= 0,
			LinkClass			= 0,
			TotalDefinitions	= 3,
			Delay				= 3,
			DayMode				= 3,
			RestrictedMode		= 3,
			PointNumber			= 4,
			ActivationType		= 4,
			TimeInMinutes		= 4,
			Time				= 5,
			HoldoffDelay		= 5,
			HoldonDelay			= 5,
		}

		/// <summary>
		/// Masks are applied to the byte chosen by the matching index. Fields in the same byte must
		/// keep non-overlapping masks, or a write to one will change another.
		/// </summary>
		private enum FieldMasks
		{
			NightMode				= 0x01,
			TotalDefinitions		= 0x0F,
			Delay					= 0x30,
			DayMode					= 0x40,
			RestrictedMode			= 0x80,
			PointNumber				= 0x0F,
			ActivationType			= 0x70,
			OutputPointNumber		= 0x3F,
			OutputActivationType	= 0x40,
			TimeInMinutes			= 0x80,
			Time					= 0x3F,
			HoldoffDelay			= 0x40,
			HoldonDelay				= 0x80
		}
		#endregion

		#region Constants
        /// <summary>
		/// This constant denotes the maximum definitions allowed (16)
		/// </summary>
        public const int MaxDefinitions = 16;

        /// <summary>
        /// This constant denotes the maximum byte size of the configuration data (320 bytes)
        /// </summary>
		public const int BlockSize = 320;
		
        /// <summary>
		/// This constant denotes the identifier required for redirection to configuration (RA1)
		/// </summary>
		public const string Identifier = "RA1";

        /// <summary>
		/// This constant denotes the identifier required for redirection to configuration when in enhanced mode (RA101)
		/// </summary>
		public const string IdentifierEnhancedMode = "RA101";

		/// <summary>
		/// Canstructs a new Activations configuration.
		/// </summary>
		public Activations() : this(new byte[BlockSize])
		{
		}

		/// <summary>
		/// Canstructs a new Activations configuration with existing configuration data.
		/// </summary>
		/// <param name="configurationData">Existing configuration data</param>
		/// <exception cref="System.ArgumentNullException">configurationData</exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// configurationData;BlockSize.ToString() + " bytes exceeded"
		/// </exception>
		public Activations(byte[] configurationData) : base(ConfigurationType.Activations, 0, configurationData)
		{
			// Data shorter than BlockSize is accepted. Only oversized data is rejected, so a
			// partial table can be loaded.
			if (configurationData == null)
				throw new ArgumentNullException("configurationData");

			if (configurationData.Length > BlockSize)
				throw new ArgumentOutOfRangeException("configurationData", BlockSize.ToString() + " bytes exceeded");
		}
		#endregion
		#region Methods
		private byte getField(FieldIndicies index, FieldMasks mask)
		{
			return GetField((int)index, (byte)mask);
		}

		private bool getBoolField(FieldIndicies index, FieldMasks mask)
		{
			return GetBooleanField((int)index, (byte)mask);
		}

		private bool getBit(int index, int offset)
		{
			return GetBit(index, offset);
		}

		private void setField(FieldIndicies index, byte value, FieldMasks mask)
		{
			SetField((int)index, value, (byte)mask);
		}

		private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
		{
			SetBooleanField((int)index, value, (byte)mask);
		}

		private void setBit(int index, bool value, int offset)
		{
			SetBit(index, value, offset);
		}

		/// <summary>
		/// Returns the byte offset of an activation record by adding up the sizes of all records
		/// before it. Each size is 4 header bytes plus 2 bytes per definition, and the count is
		/// stored minus one. Example: if activation 1 stores 1 (2 definitions) and activation 2
		/// stores 0 (1 definition), activation 3 starts at (4+4) + (4+2) = 14.
		/// </summary>
		private int getOffset(int currentActivation)
		{
			if (currentActivation < 1 || currentActivation > 15)
				throw new ArgumentOutOfRangeException("currentActivation", currentActivation.ToString() + " is not a valid value.");

			int offset = 0;
			// Every earlier record's count is read, so changing one activation's total definitions
			// moves every later activation. Change counts before filling in the records that
			// follow.
			for (int index = 1; index < currentActivation; index++)
			{
				offset += 4 + (getField((FieldIndicies.TotalDefinitions + offset), FieldMasks.TotalDefinitions) + 1) * 2;
			}

			return offset;
		}

		/// <summary>
		/// Definition 1 sits at the record's own offset, and FieldIndicies adds the 4-byte header.
		/// Example: definition 3 of activation 1 lies at bytes 8 and 9.
		/// </summary>
		private int getDefinitionOffset(int activation, int definition)
		{
			if (definition < 1 || definition > MaxDefinitions)
				throw new ArgumentOutOfRangeException("definition", definition.ToString() + " is not a valid value.");

			return getOffset(activation) + ((definition - 1) * 2);
		}
		#endregion
		#region SetNightModeAllReaders

		/// <summary>
		/// Set night mode for the Activation.
		/// </summary>
		/// <param name="activation">Activation (1-15)</param>
		/// <param name="value">Value to set</param>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// activation;activation.ToString() + " is not a valid value.
		/// </exception>
		public void SetNightMode(int activation, bool value)
		{
			int offset = getOffset(activation);

			setBoolField(FieldIndicies.NightMode + offset, value, FieldMasks.NightMode);
		}

		/// <summary>
		/// Gets night mode for the Activation.
		/// </summary>
		/// <param name="activation">Activation (1-15)</param>
		/// <returns>Night mode</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// activation;activation.ToString() + " is not a valid value.
		/// </exception>
		public bool GetNightMode(int activation)
		{
			int offset = getOffset(activation);

			return getBoolField(FieldIndicies.NightMode + offset, FieldMasks.NightMode);
		}
		#endregion

		#region SetAlarmLinkClasses

		/// <summary>
		/// Sets the alarm link class.
		/// </summary>
		/// <param name="activation">Activation (1-15)</param>
		/// <param name="value">Alarm Link Class (1-15)</param>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// activation;activation.ToString() + " is not a valid value.
		/// </exception>
		public void SetLinkClass(int activation, int value)
		{
			int offset = getOffset(activation);

			// The link class value is used as a bit index within the record, and the bit is only
			// ever set here. Setting a second class leaves the first bit on.
			setBit(value, true, offset);
		}

        /// <summary>
        /// Gets the alarm link class.
        /// </summary>
        /// <param name="activation">Activation.</param>
        /// <returns>Alarm Link Class</returns>
		public int GetLinkClass(int activation)
		{
			int offset = getOffset(activation);
			int alarmLinkClass = 0;

			// Returns the lowest link class bit that is set, from 1 to 15, or 0 when none is set.
			for (int index = 1; index <= 15; index++)
			{
				if (getBit(index, offset))
				{
					alarmLinkClass = index;
					break;
				}
			}

			return alarmLinkClass;
		}
		#endregion

		#region GetTotalActivations

		/// <summary>
		/// Gets the total activations configured.
		/// </summary>
		public int TotalActivations
		{
			// Walks records from the start until the running offset reaches the data length. Empty
			// data gives 0, and the count never exceeds 15. The record whose end reaches the data
			// length is included in the count.
			get
			{
				int count = 0;
				int offset = 0;

				int length = GetBinaryData().Length;
				if (length > 0)
				{
					for (int index = 1; index <= 15; index++)
					{
						count++;

						offset += 4 + (getField((FieldIndicies.TotalDefinitions + offset), FieldMasks.TotalDefinitions) + 1) * 2;

						if (offset >= length)
							break;
					}
				}
				
				return count;
			}
		}
		#endregion

		#region SetTotalDefinitions

		/// <summary>
		/// Set total definitions for the Activation.
		/// </summary>
		/// <param name="activation">Activation (1-15)</param>
		/// <param name="value">Total definitions (1-15)</param>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// activation;activation.ToString() + " is not a valid value.
		/// or
		/// value;value.ToString() + " is not a valid value.
		/// </exception>
		public void SetTotalDefinitions(int activation, int value)
		{
			int offset = getOffset(activation);

			if (value < 1)
				throw new ArgumentOutOfRangeException("value", value.ToString() + " is not a valid value.");

			// The stored count is one less than the real count, so 1 is stored as 0. The 4-bit
			// field can hold 1 to 16.
			setField(FieldIndicies.TotalDefinitions + offset, (byte)(value - 1), FieldMasks.TotalDefinitions);
		}

		/// <summary>
		/// Gets total definitions for the Activation.
		/// </summary>
		/// <param name="activation">Activation (1-15)</param>
		/// <returns>Total definitions (1-15)</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// activation;activation.ToString() + " is not a valid value.
		/// </exception>
		public int GetTotalDefinitions(int activation)
		{
			int offset = getOffset(activation);

			return getField(FieldIndicies.TotalDefinitions + offset, FieldMasks.TotalDefinitions) + 1;
		}
		#endregion

		#region SetDelay

		/// <summary>
		/// Sets the delay of the specified activation.
		/// </summary>
		/// <param name="activation">The activation.</param>
		/// <param name="value">The value.</param>
		public void SetDelay(int activation, int value)
		{
			// The delay is written only while day mode is on, and the call is otherwise ignored
			// without error. Set day mode first.
			if (GetDayMode(activation))
			{
				int offset = getOffset(activation);

				setField(FieldIndicies.Delay + offset, (byte)value, FieldMasks.Delay);
			}
		}

		/// <summary>
		/// Gets the delay of the specified activation.
		/// </summary>
		/// <param name="activation">The activation.</param>
		/// <returns></returns>
		public int GetDelay(int activation)
		{
			// Gives 0 when day mode is off, whatever bits are stored.
			if (GetDayMode(activation))
			{
				int offset = getOffset(activation);

				return getField(FieldIndicies.Delay + offset, FieldMasks.Delay);
			}
			else
				return 0;
		}
		#endregion

		#region SetDayMode

		/// <summary>
		/// Set day mode for the Activation.
		/// </summary>
		/// <param name="activation">Activation (1-15)</param>
		/// <param name="value">Value to set</param>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// activation;activation.ToString() + " is not a valid value.
		/// </exception>
		public void SetDayMode(int activation, bool value)
		{
			int offset = getOffset(activation);

			setBoolField(FieldIndicies.DayMode + offset, value, FieldMasks.DayMode);
		}

		/// <summary>
		/// Gets day mode for the Activation.
		/// </summary>
		/// <param name="activation">Activation (1-15)</param>
		/// <returns>Day mode</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// activation;activation.ToString() + " is not a valid value.
		/// </exception>
		public bool GetDayMode(int activation)
		{
			int offset = getOffset(activation);

			return getBoolField(FieldIndicies.DayMode + offset, FieldMasks.DayMode);
		}
		#endregion

		#region SetRestrictedMode

		/// <summary>
		/// Set restricted mode for the Activation.
		/// </summary>
		/// <param name="activation">Activation (1-15)</param>
		/// <param name="value">Value to set</param>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// activation;activation.ToString() + " is not a valid value.
		/// </exception>
		public void SetRestrictedMode(int activation, bool value)
		{
			int offset = getOffset(activation);

			setBoolField(FieldIndicies.RestrictedMode + offset, value, FieldMasks.RestrictedMode);
		}

		/// <summary>
		/// Gets restricted mode for the Activation.
		/// </summary>
		/// <param name="activation">Activation (1-15)</param>
		/// <returns>Restricted mode</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// activation;activation.ToString() + " is not a valid value.
		/// </exception>
		public bool GetRestrictedMode(int activation)
		{
			int offset = getOffset(activation);

			return getBoolField(FieldIndicies.RestrictedMode + offset, FieldMasks.RestrictedMode);
		}
		#endregion

		#region SetPointNumber

		/// <summary>
		/// Set point number for the Activation.
		/// </summary>
		/// <param name="activation">Activation (1-15)</param>
		/// <param name="definition">Definition (1-16)</param>
		/// <param name="value">Point number</param>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// activation;activation.ToString() + " is not a valid value.
		/// or
		/// value;value.ToString() + " is not a valid value.
		/// </exception>
		public void SetPointNumber(int activation, int definition, int value)
		{
			// Point numbers are stored minus one. The field width depends on the definition's
			// current activation type, so set the activation type before the point number.
			if (value < 1)
				throw new ArgumentOutOfRangeException("value", value.ToString() + " is not a valid value.");

			int offset = getDefinitionOffset(activation, definition);
			// Output definitions use a 6-bit point field (1 to 64); every other type uses 4 bits
			// (1 to 16).
			var mask = (GetActivationType(activation, definition) == ActivationOutputType.Output) ? (byte)FieldMasks.OutputPointNumber : (byte)FieldMasks.PointNumber;

			setField(FieldIndicies.PointNumber + offset, (byte)(value - 1), (FieldMasks)mask);
		}

		/// <summary>
		/// Gets point number for the Activation.
		/// </summary>
		/// <param name="activation">Activation (1-15)</param>
		/// <param name="definition">Definition (1-16)</param>
		/// <returns>Input or output number</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// activation;activation.ToString() + " is not a valid value.
		/// or
		/// definition;definition.ToString() + " is not a valid value.
		/// </exception>
		public int GetPointNumber(int activation, int definition)
		{
			int offset = getDefinitionOffset(activation, definition);
			var mask = (GetActivationType(activation, definition) == ActivationOutputType.Output) ? (byte)FieldMasks.OutputPointNumber : (byte)FieldMasks.PointNumber;

			return getField(FieldIndicies.PointNumber + offset, (FieldMasks)mask) + 1;
		}
		#endregion

		#region SetActivationType

		/// <summary>
		/// Set activation type for the Activation.
		/// </summary>
		/// <param name="activation">Activation (1-15)</param>
		/// <param name="definition">Definition (1-16)</param>
		/// <param name="value">Activation type</param>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// activation;activation.ToString() + " is not a valid value.
		/// or
		/// definition;definition.ToString() + " is not a valid value.
		/// </exception>
		public void SetActivationType(int activation, int definition, ActivationOutputType value)
		{
			int offset = getDefinitionOffset(activation, definition);
			// Output and the other types are written through different masks, matching the layouts
			// that GetActivationType and the point-number methods read back.
			var mask = (value == ActivationOutputType.Output) ? (byte)FieldMasks.OutputActivationType : (byte)FieldMasks.ActivationType;

			setField(FieldIndicies.ActivationType + offset, (byte)value, (FieldMasks)mask);
		}

		/// <summary>
		/// Gets activation type for the Activation.
		/// </summary>
		/// <param name="activation">Activation (1-15)</param>
		/// <param name="definition">Definition (1-16)</param>
		/// <returns>Activation type</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// activation;activation.ToString() + " is not a valid value.
		/// or
		/// definition;definition.ToString() + " is not a valid value.
		/// </exception>
		public ActivationOutputType GetActivationType(int activation, int definition)
		{
			int offset = getDefinitionOffset(activation, definition);
			var value = ActivationOutputType.Output;

			// When bit 0x40 of the definition's first byte is clear, the definition reads as
			// Output. Only when it is set is the 0x70 type field consulted.
			if (getField(FieldIndicies.ActivationType + offset, FieldMasks.DayMode) != 0)
				value = (ActivationOutputType)getField(FieldIndicies.ActivationType + offset, FieldMasks.ActivationType);

			return value;
		}

		/// <summary>
		/// Gets time in minutes for the Activation.
		/// </summary>
		/// <param name="activation">Activation (1-15)</param>
		/// <param name="definition">Definition (1-16)</param>
		/// <returns>Time in minutes</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// activation;activation.ToString() + " is not a valid value.
		/// or
		/// definition;definition.ToString() + " is not a valid value.
		/// </exception>
		public bool GetTimeInMinutes(int activation, int definition)
		{
			int offset = getDefinitionOffset(activation, definition);

			return getBoolField(FieldIndicies.ActivationType + offset, FieldMasks.RestrictedMode);
		}
		#endregion

		#region SetTime
		/// <summary>
		/// Sets the time for the activation.
		/// Range is 0-63 seconds or 0-9:27 (9 minutes and 27 seconds) if reporting in minutes.
		/// </summary>
		/// <param name="activation">The activation (1-15).</param>
		/// <param name="definition">The definition.</param>
		/// <param name="time">The time.</param>
		/// <param name="inMinutes">If set to <c>true</c> report in minutes. Otherwise, report in seconds.</param>
		public void SetTime(int activation, int definition, int time, bool inMinutes)
		{
			int offset = getDefinitionOffset(activation, definition);

			// Time is a 6-bit field, 0 to 63, in the definition's second byte. Larger values are
			// cut down to 6 bits by the mask.
			setField(FieldIndicies.Time + offset, (byte)time, FieldMasks.OutputPointNumber);

			// The minutes flag is written on every call, so passing false reports in seconds.
			setBoolField(FieldIndicies.ActivationType + offset, inMinutes, FieldMasks.RestrictedMode);
		}
	
		/// <summary>
		/// Gets the time for the activation in seconds. Assumes seconds.
		/// </summary>
		/// <param name="activation">The activation.</param>
		/// <param name="definition">The definition.</param>
		/// <returns></returns>
		public int GetTime(int activation, int definition)
		{
			int offset = getDefinitionOffset(activation, definition);

			return getField(FieldIndicies.Time + offset, FieldMasks.OutputPointNumber);
		}
		#endregion

		#region SetActivationDuration
		/// <summary>
		/// Sets the activation out duration.
		/// </summary>
		/// <param name="activation">The activation.</param>
		/// <param name="definition">The activation definition.</param>
		/// <param name="value">The value.</param>
		public void SetActivationDuration(int activation, int definition, ActivationOutputDuration value)
		{
			// The type is read first because the value meaning "latched" differs by type. Types
			// other than Output, Sonalert and Cctv leave the time unchanged, as do durations other
			// than FollowInput and Latched.
			switch (GetActivationType(activation, definition))
			{
				case ActivationOutputType.Output:
				case ActivationOutputType.Sonalert:
					switch (value)
					{
						case ActivationOutputDuration.FollowInput:
							SetTime(activation, definition, 0x00, false);
							break;

						case ActivationOutputDuration.Latched:
							// For Output and Sonalert, 63 (the all-ones value of the time field)
							// means latched.
							SetTime(activation, definition, 0x3F, false);
							break;
					}
					break;

				case ActivationOutputType.Cctv:
					switch (value)
					{
						case ActivationOutputDuration.FollowInput:
							SetTime(activation, definition, 0x00, false);
							break;

						case ActivationOutputDuration.Latched:
							// For Cctv, 7 means latched.
							SetTime(activation, definition, 0x07, false);
							break;
					}
					break;
			}
		}
		#endregion

		#region GetActivationDuration
		/// <summary>
		/// Gets the activation out duration.
		/// </summary>
		/// <param name="activation">The activation.</param>
		/// <param name="definition">The activation definition.</param>
		/// <returns></returns>
		public ActivationOutputDuration GetActivationDuration(int activation, int definition)
		{
			// Any stored time that is not one of the two reserved values for the type reads as
			// Time.
			var duration = ActivationOutputDuration.Time;

			switch (GetActivationType(activation, definition))
			{
				case ActivationOutputType.Output:
				case ActivationOutputType.Sonalert:
					switch (GetTime(activation, definition))
					{
						case 0x00:
							duration = ActivationOutputDuration.FollowInput;
							break;

						case 0x3F:
							duration = ActivationOutputDuration.Latched;
							break;
					}
					break;

				case ActivationOutputType.Cctv:
					switch (GetTime(activation, definition))
					{
						case 0x00:
							duration = ActivationOutputDuration.FollowInput;
							break;

						case 0x07:
							duration = ActivationOutputDuration.Latched;
							break;
					}
					break;
			}

			return duration;
		}
		#endregion

		#region SetHoldOffDelay

		/// <summary>
		/// Set holdoff delay for the Activation.
		/// </summary>
		/// <param name="activation">Activation (1-15)</param>
		/// <param name="definition">Definition (1-16)</param>
		/// <param name="value">Value to set</param>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// activation;activation.ToString() + " is not a valid value.
		/// or
		/// definition;definition.ToString() + " is not a valid value.
		/// </exception>
		public void SetHoldOffDelay(int activation, int definition, bool value)
		{
			int offset = getDefinitionOffset(activation, definition);

			setBoolField(FieldIndicies.HoldoffDelay + offset, value, FieldMasks.DayMode);
		}

		/// <summary>
		/// Gets holdoff delay for the Activation.
		/// </summary>
		/// <param name="activation">Activation (1-15)</param>
		/// <param name="definition">Definition (1-16)</param>
		/// <returns>Holdoff delay</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// activation;activation.ToString() + " is not a valid value.
		/// or
		/// definition;definition.ToString() + " is not a valid value.
		/// </exception>
		public bool GetHoldOffDelay(int activation, int definition)
		{
			int offset = getDefinitionOffset(activation, definition);

			return getBoolField(FieldIndicies.HoldoffDelay + offset, FieldMasks.DayMode);
		}
		#endregion

		#region SetHoldOnDelay

		/// <summary>
		/// Set holdon delay for the Activation.
		/// </summary>
		/// <param name="activation">Activation (1-15)</param>
		/// <param name="definition">Definition (1-16)</param>
		/// <param name="value">Value to set</param>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// activation;activation.ToString() + " is not a valid value.
		/// or
		/// definition;definition.ToString() + " is not a valid value.
		/// </exception>
		public void SetHoldOnDelay(int activation, int definition, bool value)
		{
			// The hold-on flag is written only when the duration reads as FollowInput, that is, a
			// stored time of 0. Set the duration first.
			if (GetActivationDuration(activation, definition) == ActivationOutputDuration.FollowInput)
			{
				int offset = getDefinitionOffset(activation, definition);

				setBoolField(FieldIndicies.HoldonDelay + offset, value, FieldMasks.RestrictedMode);
			}
		}

		/// <summary>
		/// Gets holdon delay for the Activation.
		/// </summary>
		/// <param name="activation">Activation (1-15)</param>
		/// <param name="definition">Definition (1-16)</param>
		/// <returns>Holdon delay</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// activation;activation.ToString() + " is not a valid value.
		/// or
		/// definition;definition.ToString() + " is not a valid value.
		/// </exception>
		public bool GetHoldOnDelay(int activation, int definition)
		{
			// Gives false for any duration other than FollowInput, whatever the stored bit is.
			if (GetActivationDuration(activation, definition) == ActivationOutputDuration.FollowInput)
			{				
				int offset = getDefinitionOffset(activation, definition);

				return getBoolField(FieldIndicies.HoldonDelay + offset, FieldMasks.RestrictedMode);
			}

			return false;
		}
		#endregion

		#region ActivationLength
		/// <summary>
		/// Activations the length.
		/// </summary>
		/// <param name="definitions">The definitions.</param>
		/// <returns></returns>
		public static int ActivationLength(int definitions)
		{
			// Gives the byte size of one record: 4 header bytes plus 2 per definition. Example: 3
			// definitions take 10 bytes.
			if (definitions > MaxDefinitions)
				throw new ArgumentOutOfRangeException("definitions", definitions.ToString() + " is not a valid value.");

			return 4 + (definitions * 2);
		}
		#endregion
    }
}
