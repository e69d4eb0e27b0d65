using System;
using System.Collections;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	/// <summary>
	/// Represents a Solrovia Programming Software - System - Action - 
	/// Unlock Floors configuration data source.
	/// </summary>
	public sealed class UnlockedFloorsConfiguration : ObjectBase
	{
		#region Construction
		/// <summary>
		///		Creates a new instance of a floor timezone configuration data source.
		/// </summary>
		/// <param name="logicalId">
		///		The logical ID for this configuration object.
		///	</param>
		public UnlockedFloorsConfiguration(int logicalId) : this(logicalId, new byte[25]) {}

		/// <summary>
		///		Creates a new instance of a floor timezonee configuration data source.
		/// </summary>
		/// <param name="logicalId">
		///		The logical ID for this configuration object.
		///	</param>
		/// <param name="configurationData">
		///		The binary data used to fill the block structure.
		/// </param>
		/// <exception cref="System.ArgumentNullException">
		///		<paramref name="configurationData"/> is <b>null</b>.
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		///		<paramref name="configurationData"/> does not contain 25 bytes.
		///</exception>
		public UnlockedFloorsConfiguration(int logicalId, byte[] configurationData):
			base (ConfigurationType.UnlockedFloors, logicalId, configurationData)
		{
			// The base constructor receives the array before these checks run.
			if (configurationData == null)
				throw new ArgumentNullException("configurationData");
			// 25 bytes is 8 bytes of elevator bits (64), 16 bytes of floor bits (128) and one time
			// zone byte at offset 24.
			if (configurationData.Length != 25) 
				throw new ArgumentOutOfRangeException("configurationData", 25.ToString() + " bytes are expected");
			// Logical IDs are limited to 1 to 32.
			if ((logicalId < 1) || (logicalId > 32))
				throw new ArgumentOutOfRangeException("configurationData", logicalId + " is not a valid value.");
		 }
		#endregion

		#region Definitions
		/// <summary>
		/// Defines the indicies for eacy field within the structure.
		/// </summary>
		enum FieldIndicies : int
		{
			/// <summary>
			/// Offset from the start to the first of 64 allowed elevators.
			/// </summary>
			ElevatorOffset = 0,

			/// <summary>
			/// Offset from the start to the first of 128 allowed floors.
			/// </summary>
			FloorOffset = ElevatorOffset + 8,

			/// <summary>
			/// The time zone configured for this configuration ID.
			/// </summary>
			TimeZone = FloorOffset + 16
		}
		#endregion

		#region Fields
		#region Direct access
		byte getField(FieldIndicies index) { return GetField((int)index); }
		void setField(FieldIndicies index, byte value) { SetField((int)index, value); }
		bool getBit(int index, int offset) { return GetBit(index, offset); }
		void setBit(int index, bool value, int offset) { SetBit(index, value, offset); }
		#endregion
		#endregion

		#region Methods
		/// <summary>
		///		Set which elevators are to be unlocked.
		/// </summary>
		/// <param name="elevators">
		///		A bit array containing the elevators which are to be unlocked.
		///		64 bits from the <see cref="Solrovia.Emcs.Translation.Zendenex.CardAccessData.Elevators"/>
		///		property are expected.
		/// </param>
		public void SetElevators(BitArray elevators)
		{
			if (elevators == null)
				throw new System.ArgumentNullException("elevators");

			// Exactly 64 bits are read, so a BitArray shorter than that makes Get throw an
			// ArgumentOutOfRangeException. Any bits beyond 64 are ignored.
			for (int i = 0; i < 64; ++i)
			{
				setBit(i, elevators.Get(i), (int)FieldIndicies.ElevatorOffset);
			}
		}

		/// <summary>
		///		Set which floors are to be unlocked.
		/// </summary>
		/// <param name="floors">
		///		A bit array containing the floors which are to be unlocked.
		///		128 bits from the <see cref="Solrovia.Emcs.Translation.Zendenex.CardAccessData.Floors"/>
		///		property are expected.
		/// </param>
		public void SetFloors(BitArray floors)
		{
			if (floors == null)
				throw new ArgumentNullException("floors");

			// Exactly 128 bits are read, so a shorter BitArray throws and any extra bits are
			// ignored.
			for (int i = 0; i < 128; ++i)
			{
				setBit(i, floors.Get(i), (int)FieldIndicies.FloorOffset);
			}
		}
		#endregion

		#region Properties
		/// <summary>
		///		Return which elevators are unlocked.
		/// </summary>
		/// <returns>
		///		A bit array containing 64 bits of which elevators unlock when this function activates.
		/// </returns>
		public BitArray Elevators
		{
			get
			{
				// A fresh array is built on each read, so changing the returned BitArray does not
				// change the block; use SetElevators to write.
				BitArray result = new BitArray(64);
				for (int i=0; i<64; i++)
					result.Set(i, this.getBit(i, (int)FieldIndicies.ElevatorOffset));
				return result;
			}
		}

		/// <summary>
		///		Return which floors are unlocked.
		/// </summary>
		/// <returns>
		///		A bit array containing 128 bits of which floors unlock when this function activates.
		/// </returns>
		public BitArray Floors
		{
			get
			{
				// A fresh array is built on each read; use SetFloors to write changes back.
				BitArray result = new BitArray(128);
				for (int i=0; i<128; i++)
					result.Set(i, this.getBit(i, (int)FieldIndicies.FloorOffset));
				return result;
			}
		}

		/// <summary>
		///		Gets or sets the timezone that is associated with this configuration.
		/// </summary>
		/// <value>
		///		The number of an existing timezone to be associated with.
		/// </value>
		public int TimeZone
		{
			get {return getField(FieldIndicies.TimeZone);}
			// Only the low byte is stored, so time zone numbers above 255 wrap.
			set {setField(FieldIndicies.TimeZone, (byte)value);}
		}
		#endregion
	}
}
