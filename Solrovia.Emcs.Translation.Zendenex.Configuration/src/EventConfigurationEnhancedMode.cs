using System;


namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	/// <summary>
	/// Zendenex Enhanced Mode Configuration record.
	/// </summary>
	public sealed class EventConfigurationEnhancedMode : EventConfigurationBase
	{
		#region	==========  Constants  ==========
		/// <summary>
		/// Event size in bytes per event, including the area. (7 bytes).
		/// </summary>
		public const int EventSize = 7;

		/// <summary>
		/// Block size in bytes. (7 * 16 = 112 bytes).
		/// </summary>
		public const int BlockSize = EventSize * NumberOfEventDefinitions;

		/// <summary>
		/// Identifier String
		/// </summary>
		public const string Identifier = "RA123";
		#endregion

		#region	==========  Private Enums  ==========
		/// <summary>
		/// Internal index values for the data.
		/// </summary>
		private enum FieldIndicies : int
		{
			/// <summary>
			/// Several fields share a byte, so indices repeat. The matching FieldMasks entry picks
			/// out each field's bits. Offsets are relative to the start of a 7-byte event record.
			/// </summary>
			Days						= 0x00,
			/// <summary>
			/// Byte 0 holds the days in bits 0-6 and the activate-output flag in bit 7.
			/// </summary>
			ActivateOutput			= 0x00,
			/// <summary>
			/// For time-driven events, bytes 1 and 2 hold the time in minutes. Byte 1 is also the
			/// Area byte, so the time and the first eight area bits use the same storage.
			/// </summary>
			TimeLowByte				= 0x01,
			TimeHighByte				= 0x02,
			/// <summary>
			/// Areas 1-8 are bits of byte 1. The event type decides whether that byte means time or
			/// area.
			/// </summary>
			Area						= 0x01,
			/// <summary>
			/// Byte 2 is shared by the time high bits, the mode, condition or event trigger (low 6
			/// bits) and the activation type (top 2 bits).
			/// </summary>
			ModeActivation			= 0x02,
			ConditionActivation		= 0x02,
			EventActivation			= 0x02,
			EventActivationType		= 0x02,
			/// <summary>
			/// Areas 9-32 are kept from byte 3 onward, which takes bytes 3-5 for 24 areas.
			/// </summary>
			ExtendedArea				= 0x03,
			/// <summary>
			/// Byte 6 holds the Id in bits 0-5, Latched in bit 6 and On in bit 7.
			/// </summary>
			Id							= 0x06,
			Latched					= 0x06,
			On							= 0x06,
		}

		/// <summary>
		/// Bit masks for the data.
		/// </summary>
		private enum FieldMasks : int
		{
			/// <summary>
			/// Each mask must match its index entry. A write through a mask keeps the bits of the
			/// fields that share the byte.
			/// </summary>
			Days						= 0x7F,
			ActivateOutput			= 0x80,
			/// <summary>
			/// With 6 high bits and 8 low bits the stored time is 14 bits, so at most 16383
			/// minutes.
			/// </summary>
			TimeHighByte				= 0x3F,
			ModeActivation			= 0x3F,
			ConditionActivation		= 0x3F,
			EventActivation			= 0x3F,
			/// <summary>
			/// The activation type is stored as a raw byte under the mask 0xC0. Its enum values
			/// therefore have to be bit patterns in the top two bits, not small ordinals.
			/// </summary>
			EventActivationType		= 0xC0,
			Id							= 0x3F,
			Latched					= 0x40,
			On							= 0x80,
		}
		#endregion

		#region	==========  Constructors  ==========
		/// <summary>
		/// Class constructor.
		/// </summary>
		public EventConfigurationEnhancedMode() : this(new byte[BlockSize])
		{ }

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="configurationData">Configuration Y block data... Length must = 112.</param>
		/// <exception cref="ArgumentNullException">Thrown when configurationData is null.</exception>
		/// <exception cref="ArgumentOutOfRangeException">Thrown when configurationData.Length != 112.</exception>
		public EventConfigurationEnhancedMode(byte[] configurationData) : base(configurationData)
		{
			// Check the configuration data...
			if (configurationData == null) throw new ArgumentNullException("configurationData");
			// The block holds exactly 16 records of 7 bytes, so every id from 1 to 16 maps to a
			// full record. A block of any other length is rejected.
			if (configurationData.Length != BlockSize) throw new ArgumentOutOfRangeException("configurationData", BlockSize.ToString() + " bytes are expected");
		}
		#endregion

		#region	==========  Internal Helper Methods  ==========
		/// <summary>
		/// Wrapper around the Read Configuration method of the base to hide implementation.
		/// </summary>
		private byte getField(FieldIndicies index)
		{
			// The index passed down is an absolute byte offset in the block. Callers add the
			// record offset, (id - 1) * 7, to the field index.
			return this.GetField((int)index);
		}

		/// <summary>
		/// Wrapper around the Read Configuration method of the base to hide implementation.
		/// </summary>
		private byte getField(FieldIndicies index, FieldMasks mask)
		{
			// Returns the byte ANDed with the mask without shifting, so multi-bit fields come back
			// in their stored bit position.
			return this.GetField((int)index, (byte)mask);
		}

		/// <summary>
		/// Wrapper around the Read Configuration method of the base to hide implementation.
		/// </summary>
		private bool getBoolField(FieldIndicies index, FieldMasks mask)
		{
			return this.GetBooleanField((int)index, (byte)mask);
		}

		/// <summary>
		/// Wrapper around the Write Configuration method of the base to hide implementation.
		/// </summary>
		private void setField(FieldIndicies index, byte value)
		{
			this.SetField((int)index, value);
		}

		/// <summary>
		/// Wrapper around the Write Configuration method of the base to hide implementation.
		/// </summary>
		private void setField(FieldIndicies index, byte value, FieldMasks mask)
		{
			// Only the masked bits of value are written. The other bits of the byte stay as they
			// are.
			this.SetField((int)index, value, (byte)mask);
		}

		/// <summary>
		/// Wrapper around the Write Configuration method of the base to hide implementation.
		/// </summary>
		private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
		{
			// Sets or clears the masked bit(s) only, leaving the rest of the byte intact.
			this.SetBooleanField((int)index, value, (byte)mask);
		}

		/// <summary>
		/// Wrapper around the Read Configuration method of the base to hide implementation.
		/// </summary>
		private Boolean getBit(int index, int offset)
		{
			// index is a bit number counted from the byte at offset. Area access passes area - 1
			// as index.
			return this.GetBit(index, offset);
		}

		/// <summary>
		/// Wrapper around the Write Configuration method of the base to hide implementation.
		/// </summary>
		private void setBit(int index, bool value, int offset)
		{
			this.SetBit(index, value, offset);
		}
		#endregion

		#region	==========  Public Properties  ==========
		/// <summary>
		/// Size of a record.
		/// </summary>
		public override int RecordSize
		{
			// Matches EventSize, so the base class and this class use the same stride through the
			// block.
			get
			{
				return EventConfigurationEnhancedMode.EventSize;
			}
		}

		/// <summary>
		/// The total number of areas supported by the device's event record.
		/// </summary>
		public override int NumberOfAreas
		{
			get
			{
				// 8 areas in byte 1 plus 24 in bytes 3-5 gives 32 bits.
				return 32;
			}
		}
		#endregion

		#region	==========  Public Methods (Emulation of Activate Event Methods)  ==========
		/// <summary>
		/// Set the days of operation for an event ID.
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">Thrown when an parameter is out of range.</exception>
		public override void SetDays(int id, OperationDays days)
		{
			// Check the ID value as per documentation...
			if ((id < 1) || (id > NumberOfEventDefinitions)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

			// Calculate the correct offset to write to...
			int offset = ((id - 1) * EventSize);

			// Write the days value...
			setField((FieldIndicies)(offset + (int)FieldIndicies.Days), (byte)days, FieldMasks.Days);
		}

		/// <summary>
		/// Get the days of operation for an event ID.
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">Thrown when an parameter is out of range.</exception>
		public override OperationDays GetDays(int id)
		{
			// Check the ID value as per documentation...
			if ((id < 1) || (id > NumberOfEventDefinitions)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

			// Calculate the correct offset to read from...
			int offset = ((id - 1) * EventSize);

			// Get the days value...
			return (OperationDays)getField((FieldIndicies)(offset + (int)FieldIndicies.Days), FieldMasks.Days);
		}

		/// <summary>
		/// Set the activate output value for an event ID.
		/// </summary>
		/// <param name="id">Event ID.</param>
		/// <param name="value">New value.</param>
		/// <exception cref="ArgumentOutOfRangeException">Thrown when an parameter is out of range.</exception>
		public override void SetActivateOutput(int id, bool value)
		{
			// Check the ID value as per documentation...
			if ((id < 1) || (id > NumberOfEventDefinitions)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

			// Calculate the correct offset to write to...
			int offset = ((id - 1) * EventSize);

			// Write the data...
			setBoolField((FieldIndicies)(offset + (int)FieldIndicies.ActivateOutput), value, FieldMasks.ActivateOutput);
		}

		/// <summary>
		/// Get the activate output value for an event ID.
		/// </summary>
		/// <param name="id">Event ID.</param>
		/// <returns>True if activate output selected.</returns>
		/// <exception cref="ArgumentOutOfRangeException">Thrown when an parameter is out of range.</exception>
		public override bool GetActivateOutput(int id)
		{
			// Check the ID value as per documentation...
			if ((id < 1) || (id > NumberOfEventDefinitions)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

			// Calculate the correct offset to read from...
			int offset = ((id - 1) * EventSize);

			// Read the data...
			return getBoolField((FieldIndicies)(offset + (int)FieldIndicies.ActivateOutput), FieldMasks.ActivateOutput);
		}

		/// <summary>
		/// Set the activation type for an event ID.
		/// </summary>
		/// <param name="id">Event ID.</param>
		/// <param name="type">New activation type.</param>
		/// <exception cref="ArgumentOutOfRangeException">Thrown when an parameter is out of range.</exception>
		public override void SetEventActivationType(int id, EventActivationType type)
		{
			// Check the ID value as per documentation...
			if ((id < 1) || (id > NumberOfEventDefinitions)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

			// Calculate the correct offset to write to...
			int offset = ((id - 1) * EventSize);

			// Write the data...
			setField((FieldIndicies)(offset + (int)FieldIndicies.EventActivationType), (byte)type, FieldMasks.EventActivationType);
		}

		/// <summary>
		/// Get the activation type for an event ID.
		/// </summary>
		/// <param name="id">Event ID.</param>
		/// <returns>Event activation type.</returns>
		/// <exception cref="ArgumentOutOfRangeException">Thrown when an parameter is out of range.</exception>
		public override EventActivationType GetEventActivationType(int id)
		{
			// Check the ID value as per documentation...
			if ((id < 1) || (id > NumberOfEventDefinitions)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

			// Calculate the correct offset to read from...
			int offset = ((id - 1) * EventSize);

			// Read the data...
			return (EventActivationType)getField((FieldIndicies)(offset + (int)FieldIndicies.EventActivationType), FieldMasks.EventActivationType);
		}

		/// <summary>
		/// Set the time for the event ID.
		/// </summary>
		/// <param name="id">Event ID.</param>
		/// <param name="time">New time.</param>
		/// <exception cref="ArgumentOutOfRangeException">Thrown when an parameter is out of range.</exception>
		public override void SetTime(int id, TimeSpan time)
		{
			// Check the ID value as per documentation...
			if ((id < 1) || (id > NumberOfEventDefinitions)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

			// Get minutes...
			int nMinutes = (int)time.TotalMinutes;

			// Calculate the correct offset to write to...
			int offset = ((id - 1) * EventSize);

			// Write the data...
			if (GetEventActivationType(id) == EventActivationType.TimeDriven)
			{
				// The type is checked first because bytes 1 and 2 have other meanings for the
				// other types. For any other type the call changes nothing. For example, 13:30 is
				// 810 minutes (0x32A), stored as low byte 0x2A and high byte 0x03.
				setField((FieldIndicies)(offset + (int)FieldIndicies.TimeLowByte), (byte)(nMinutes & 0xFF));
				// Only the low 6 bits of the high part are written, so times of 16384 minutes or
				// more wrap. The activation type bits in byte 2 are kept.
				setField((FieldIndicies)(offset + (int)FieldIndicies.TimeHighByte), (byte)(nMinutes >> 8), FieldMasks.TimeHighByte);
			}
		}

		/// <summary>
		/// Get the time from the event ID.
		/// </summary>
		/// <param name="id">Event ID.</param>
		/// <returns>Time of the event.</returns>
		/// <exception cref="ArgumentOutOfRangeException">Thrown when an parameter is out of range.</exception>
		public override TimeSpan GetTime(int id)
		{
			// Check the ID value as per documentation...
			if ((id < 1) || (id > NumberOfEventDefinitions)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

			// Get minutes...
			int nMinutes = 0;

			// Calculate the correct offset to read from...
			int offset = ((id - 1) * EventSize);

			// Read the data...
			if (GetEventActivationType(id) == EventActivationType.TimeDriven)
			{
				// A time is read only for time-driven events. Any other type returns a TimeSpan of
				// zero.
				nMinutes = getField((FieldIndicies)(offset + (int)FieldIndicies.TimeLowByte));
				// The high byte is masked to 0x3F, so the activation type bits do not get into the
				// minute count.
				nMinutes += (getField((FieldIndicies)(offset + (int)FieldIndicies.TimeHighByte), FieldMasks.TimeHighByte) << 8);
			}

			// Return the time...
			return new TimeSpan((int)(nMinutes / 60), (int)(nMinutes % 60), 0);
		}
		#endregion

		#region	==========  Public Methods (Emulation of Area Methods)  ==========
		/// <summary>
		/// Set the value of a member of the area enable selection.
		/// </summary>
		/// <param name="id">Event ID.</param>
		/// <param name="area">Area number.</param>
		/// <param name="value">Boolean Value.</param>
		/// <exception cref="ArgumentOutOfRangeException">Thrown when an parameter is out of range.</exception>
		public override void SetArea(int id, int area, bool value)
		{
			// Check the ID value as per documentation...
			if ((id < 1) || (id > NumberOfEventDefinitions)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

			// Check the Area value as per documentation...
			if ((area < 1) || (area > NumberOfAreas)) throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");

			// Calculate the correct offset to write to...
			int offset = ((id - 1) * EventSize);

			// Write the data...
			if ((int)GetEventActivationType(id) != 0)
			{
				// Area writes are skipped when the activation type is 0, which keeps byte 1 free
				// for the time. Areas 9-32 use byte 2 as the base, so bit area - 1 (8 to 31) lands
				// in bytes 3-5. Area 9 is bit 8 counted from byte 2, which is bit 0 of byte 3.
				if ((area >= 1) && (area <= 8)) this.setBit(area - 1, value, offset + (int)FieldIndicies.Area);
				else this.setBit(area - 1, value, offset + (int)FieldIndicies.ExtendedArea - 1);
			}
		}

		/// <summary>
		/// Get the value of a member of the area enable selection.
		/// </summary>
		/// <param name="id">Event ID.</param>
		/// <param name="area">Area number.</param>
		/// <returns>Boolean Value.</returns>
		/// <exception cref="ArgumentOutOfRangeException">Thrown when an parameter is out of range.</exception>
		public override bool GetArea(int id, int area)
		{
			// Check the ID value as per documentation...
			if ((id < 1) || (id > NumberOfEventDefinitions)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

			// Check the Area value as per documentation...
			if ((area < 1) || (area > NumberOfAreas)) throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");

			// Assume...
			bool bResult = false;

			// Calculate the correct offset to read from...
			int offset = ((id - 1) * EventSize);

			// Read the data...
			if ((int)GetEventActivationType(id) != 0)
			{
				// Uses the same bit mapping as SetArea. When the activation type is 0 the result
				// is false, whatever byte 1 holds.
				if ((area >= 1) && (area <= 8)) return this.getBit(area - 1, offset + (int)FieldIndicies.Area);
				else return this.getBit(area - 1, offset + (int)FieldIndicies.ExtendedArea - 1);
			}

			// Return the result...
			return bResult;
		}
		#endregion

		#region	==========  Public Methods (Mode Activated Events)  ==========
		/// <summary>
		/// Set the mode associated with the given activation event.
		/// </summary>
		/// <param name="id">Event ID.</param>
		/// <param name="mode">Mode Activation Value</param>
		public override void SetModeActivation(int id, ModeActivations mode)
		{
			// Check the ID value as per documentation...
			if ((id < 1) || (id > NumberOfEventDefinitions)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

			// Calculate the correct offset to write to...
			int offset = ((id - 1) * EventSize);

			// Write the data...
			if (GetEventActivationType(id) == EventActivationType.ModeDriven)
			{
				// The mode is written only for mode-driven events, because the low 6 bits of byte
				// 2 have another meaning for other types. It is masked to 6 bits, so the type bits
				// are kept.
				this.setField((FieldIndicies)(offset + (int)FieldIndicies.ModeActivation), (byte)mode, FieldMasks.ModeActivation);
			}
		}

		/// <summary>
		/// Get the mode associated with the given activation event.
		/// </summary>
		/// <param name="id">Event ID.</param>
		/// <returns>Mode Activation Value</returns>
		public override ModeActivations GetModeActivation(int id)
		{
			// Check the ID value as per documentation...
			if ((id < 1) || (id > NumberOfEventDefinitions)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

			// Assume...
			ModeActivations result = ModeActivations.None;

			// Calculate the correct offset to read from...
			int offset = ((id - 1) * EventSize);

			// Read the data...
			if (GetEventActivationType(id) == EventActivationType.ModeDriven)
			{
				// For any other type the result is None and the byte is not read.
				result = (ModeActivations)this.getField((FieldIndicies)(offset + (int)FieldIndicies.ModeActivation), FieldMasks.ModeActivation);
			}

			// Return the result...
			return result;
		}
		#endregion

		#region	==========  Public Methods (Condition Activated Events)  ==========
		/// <summary>
		/// Set the condition event associated with the activation event.
		/// </summary>
		/// <param name="id">Event ID.</param>
		/// <param name="mode">Condition Activation Value</param>
		public override void SetConditionActivation(int id, ConditionActivations mode)
		{
			// Check the ID value as per documentation...
			if ((id < 1) || (id > NumberOfEventDefinitions)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

			// Calculate the correct offset to write to...
			int offset = ((id - 1) * EventSize);

			// Write the data...
			if (GetEventActivationType(id) == EventActivationType.ConditionDriven)
			{
				// The condition is written only for condition-driven events, for the same reason
				// as the mode. It is masked to 6 bits.
				this.setField((FieldIndicies)(offset + (int)FieldIndicies.ConditionActivation), (byte)mode, FieldMasks.ConditionActivation);
			}
		}

		/// <summary>
		/// Get the condition event associated with the activation event.
		/// </summary>
		/// <param name="id">Event ID.</param>
		/// <returns>Condition Activation Value</returns>
		public override ConditionActivations GetConditionActivation(int id)
		{
			// Check the ID value as per documentation...
			if ((id < 1) || (id > NumberOfEventDefinitions)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

			// Assume...
			ConditionActivations result = ConditionActivations.None;

			// Calculate the correct offset to read from...
			int offset = ((id - 1) * EventSize);

			// Read the data...
			if (GetEventActivationType(id) == EventActivationType.ConditionDriven)
			{
				// For any other type the result is None.
				result = (ConditionActivations)this.getField((FieldIndicies)(offset + (int)FieldIndicies.ConditionActivation), FieldMasks.ConditionActivation);
			}

			// Return the result...
			return result;
		}
		#endregion

		#region	==========  Public Methods (Event Activated Events)  ==========
		/// <summary>
		/// Set the nominated event to activate this event.
		/// </summary>
		/// <param name="id">Event ID.</param>
		/// <param name="mode">Event Activation Value</param>
		public override void SetEventActivation(int id, EventActivations mode)
		{
			// Check the ID value as per documentation...
			if ((id < 1) || (id > NumberOfEventDefinitions)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

			// Calculate the correct offset to write to...
			int offset = ((id - 1) * EventSize);

			// Write the data...
			if (GetEventActivationType(id) == EventActivationType.EventDriven)
			{
				// The event trigger is written only for event-driven events. It is masked to the
				// low 6 bits of byte 2.
				this.setField((FieldIndicies)(offset + (int)FieldIndicies.EventActivation), (byte)mode, FieldMasks.EventActivation);
			}
		}

		/// <summary>
		/// Get the event associated with the activation event.
		/// </summary>
		/// <param name="id">Event ID.</param>
		/// <returns>Event Activation Value</returns>
		public override EventActivations GetEventActivation(int id)
		{
			// Check the ID value as per documentation...
			if ((id < 1) || (id > NumberOfEventDefinitions)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

			// Assume...
			EventActivations result = EventActivations.None;

			// Calculate the correct offset to read from...
			int offset = ((id - 1) * EventSize);

			// Read the data...
			if (GetEventActivationType(id) == EventActivationType.EventDriven)
			{
				// For any other type the result is None.
				result = (EventActivations)this.getField((FieldIndicies)(offset + (int)FieldIndicies.EventActivation), FieldMasks.EventActivation);
			}

			// Return the result...
			return result;
		}
		#endregion

		#region	==========  Public Methods (Event Special Fields)  ==========
		/// <summary>
		/// Set a special note.
		/// </summary>
		/// <param name="id">Event ID.</param>
		/// <param name="value">Special Note Number</param>
		public override void SetId(int id, int value)
		{
			// Check the ID value as per documentation...
			if ((id < 1) || (id > NumberOfEventDefinitions)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

			// Calculate the correct offset to write to...
			int offset = ((id - 1) * EventSize);

			// Write the data...
			if (value > 0)
			{
				// The Id is stored as value - 1, so 1 to 64 fit the 6 bits and a value of 0 or
				// less leaves the byte unchanged. The TimeHighByte mask has the same value as the
				// Id mask, 0x3F, so Latched and On are kept.
				this.setField((FieldIndicies)(offset + (int)FieldIndicies.Id), (byte)(value - 1), FieldMasks.TimeHighByte);
			}
		}

		/// <summary>
		/// Get a special note.
		/// </summary>
		/// <param name="id">Event ID.</param>
		/// <returns>Special Note Number</returns>
		public override int GetId(int id)
		{
			// Check the ID value as per documentation...
			if ((id < 1) || (id > NumberOfEventDefinitions)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

			// Calculate the correct offset to read from...
			int offset = ((id - 1) * EventSize);

			// Read the data...
			return this.getField((FieldIndicies)(offset + (int)FieldIndicies.Id), FieldMasks.TimeHighByte) + 1;
		}

		/// <summary>
		/// Set condition to latched.
		/// </summary>
		/// <param name="id">Event ID.</param>
		/// <param name="value">New value</param>
		public override void SetLatched(int id, bool value)
		{
			// Check the ID value as per documentation...
			if ((id < 1) || (id > NumberOfEventDefinitions)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

			// Calculate the correct offset to write to...
			int offset = ((id - 1) * EventSize);

			// Write the data...
			setBoolField((FieldIndicies)(offset + (int)FieldIndicies.Latched), value, FieldMasks.Latched);
		}

		/// <summary>
		/// Get condition to latched.
		/// </summary>
		/// <param name="id">Event ID.</param>
		/// <returns>Current value</returns>
		public override bool GetLatched(int id)
		{
			// Check the ID value as per documentation...
			if ((id < 1) || (id > NumberOfEventDefinitions)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

			// Calculate the correct offset to read from...
			int offset = ((id - 1) * EventSize);

			// Read the data...
			return getBoolField((FieldIndicies)(offset + (int)FieldIndicies.Latched), FieldMasks.Latched);
		}

		/// <summary>
		/// Set condition to on.
		/// </summary>
		/// <param name="id">Event ID.</param>
		/// <param name="value">New value</param>
		public override void SetOn(int id, bool value)
		{
			// Check the ID value as per documentation...
			if ((id < 1) || (id > NumberOfEventDefinitions)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

			// Calculate the correct offset to write to...
			int offset = ((id - 1) * EventSize);

			// Write the data...
			setBoolField((FieldIndicies)(offset + (int)FieldIndicies.On), value, FieldMasks.ActivateOutput);
		}

		/// <summary>
		/// Get condition to on.
		/// </summary>
		/// <param name="id">Event ID.</param>
		/// <returns>Current value</returns>
		public override bool GetOn(int id)
		{
			// Check the ID value as per documentation...
			if ((id < 1) || (id > NumberOfEventDefinitions)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

			// Calculate the correct offset to read from...
			int offset = ((id - 1) * EventSize);

			// Read the data...
			return getBoolField((FieldIndicies)(offset + (int)FieldIndicies.On), FieldMasks.ActivateOutput);
		}
		#endregion
	}
}
