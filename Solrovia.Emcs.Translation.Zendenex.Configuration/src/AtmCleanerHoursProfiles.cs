/*
 * Holds 32 profiles of three times each in one 192-byte buffer kept by the base class, and
 * converts between TimeSpan values and the stored bytes. Each profile takes ProfileSize
 * consecutive bytes. The accessors turn a 1-based profile number into a byte offset, then write or
 * read a start, end or duration as a 16-bit minute count, low byte first. A setter and its getter
 * use the same encoding, so a stored value reads back in whole minutes.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration {
	using System;
	using Solrovia.Emcs.Translation.Encoding;

	///
	/// <summary>
	/// Configuration object containing Starting and Ending Times and Duration for each
	/// ATM/Cleaner Off-Hours operation.
	/// </summary>
	public sealed class AtmCleanerHoursProfiles : ObjectBase {
		/// <summary>
		/// Starts from all-zero data, so every profile reads back as zero start, end and duration
		/// until it is set.
		/// </summary>
		public AtmCleanerHoursProfiles() : this( new byte[192] ) {}

		public AtmCleanerHoursProfiles( byte[] configurationData ) : base( ConfigurationType.AtmCleanerHoursProfiles, 0, configurationData ) {
			if (configurationData == null) throw new ArgumentNullException( "configurationData" );
			// The buffer must hold exactly 32 profiles of ProfileSize bytes, 192 in all, which is
			// what the 1 to 32 profile checks in the accessors rely on.
			if (configurationData.Length != ProfileSize * 32) throw new ArgumentOutOfRangeException( "configurationData", (ProfileSize * 32).ToString() + " bytes are expected" );
		}

		/// <summary>
		/// Byte offsets within one profile, not within the buffer; the accessors add the profile's
		/// base index and cast the sum back to this type.
		/// </summary>
		private enum FieldIndicies {
			StartTimeLowByte = 0,
			StartTimeHighByte = 1,
			EndTimeLowByte = 2,
			EndTimeHighByte = 3,
			DurationLowByte = 4,
			DurationHighByte = 5,
#pragma warning disable 1591
		}
#pragma warning restore 1591
		
		/// <summary>
		/// size of a single configuration block
		/// </summary>
		public const int ProfileSize = 6;


		private byte getField( FieldIndicies index ) {
			return this.GetField( (int)index );
		}

		private void setField( FieldIndicies index, byte value ) {
			this.SetField( (int)index, value );
		}

		public void SetStartTime( int profile, TimeSpan time ) {
			int number;
			int baseIndex;


			if (profile < 1 || profile > 32) throw new ArgumentOutOfRangeException( "profile", profile + " is not a valid value." );

			// The cast drops seconds and smaller units, so 17:30:45 is stored as 1050 minutes. For
			// example, 1050 is 0x041A: low byte 0x1A goes to baseIndex and high byte 0x04 to
			// baseIndex + 1, and profile 3 has baseIndex 12.
			number = (int)time.TotalMinutes;
			baseIndex = (profile - 1) * ProfileSize;
			setField( (AtmCleanerHoursProfiles.FieldIndicies)baseIndex + 0, (byte)(number & 0xff) );
			setField( (AtmCleanerHoursProfiles.FieldIndicies)baseIndex + 1, (byte)(number >> 8) );

		}

		public TimeSpan GetStartTime( int profile ) {
			int number = 0;
			int baseIndex;

			if (profile < 1 || profile > 32) throw new ArgumentOutOfRangeException( "profile", profile + " is not a valid value." );

			baseIndex = (profile - 1) * ProfileSize;
			number = getField( (AtmCleanerHoursProfiles.FieldIndicies)baseIndex + 1 ) << 8;
			number += getField( (AtmCleanerHoursProfiles.FieldIndicies)baseIndex + 0 );
			// Rebuilds hours and minutes from the minute count, so 1050 gives 17 hours 30 minutes;
			// counts of 1440 or more give a TimeSpan longer than one day rather than wrapping.
			return new TimeSpan( number / 60, number % 60, 0 );
		}


		public void SetEndTime( int profile, TimeSpan time ) {
			int number;
			int baseIndex;


			if (profile < 1 || profile > 32) throw new ArgumentOutOfRangeException( "profile", profile + " is not a valid value." );

			number = (int)time.TotalMinutes;
			baseIndex = (profile - 1) * ProfileSize;
			setField( (AtmCleanerHoursProfiles.FieldIndicies)baseIndex + 2, (byte)(number & 0xff) );
			setField( (AtmCleanerHoursProfiles.FieldIndicies)baseIndex + 3, (byte)(number >> 8) );
		}

		public TimeSpan GetEndTime( int profile ) {
			int number = 0;
			int baseIndex;

			if (profile < 1 || profile > 32) throw new ArgumentOutOfRangeException( "profile", profile + " is not a valid value." );

			baseIndex = (profile - 1) * ProfileSize;
			number = getField( (AtmCleanerHoursProfiles.FieldIndicies)baseIndex + 3 ) << 8;
			number += getField( (AtmCleanerHoursProfiles.FieldIndicies)baseIndex + 2 );
			return new TimeSpan( number / 60, number % 60, 0 );
		}


		public void SetDuration( int profile, TimeSpan time ) {
			int number;
			int baseIndex;


			if (profile < 1 || profile > 32) throw new ArgumentOutOfRangeException( "profile", profile + " is not a valid value." );

			number = (int)time.TotalMinutes;
			baseIndex = (profile - 1) * ProfileSize;
			// Uses the same low-byte-first minute encoding as the start time, in the profile's
			// last two bytes.
			setField( (AtmCleanerHoursProfiles.FieldIndicies)baseIndex + 4, (byte)(number & 0xff) );
			setField( (AtmCleanerHoursProfiles.FieldIndicies)baseIndex + 5, (byte)(number >> 8) );

		}

		public TimeSpan GetDuration( int profile ) {
			int number = 0;
			int baseIndex;

			if (profile < 1 || profile > 32) throw new ArgumentOutOfRangeException( "profile", profile + " is not a valid value." );

			baseIndex = (profile - 1) * ProfileSize;
			number = getField( (AtmCleanerHoursProfiles.FieldIndicies)baseIndex + 5 ) << 8;
			number += getField( (AtmCleanerHoursProfiles.FieldIndicies)baseIndex + 4 );
			return new TimeSpan( number / 60, number % 60, 0 );
		}
	}
}
