using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	#region BuildingManagementSystemParameters

	/// <summary>
	/// Definition of parameters used when reporting alarms to a Building Management System.
	/// </summary>
	public sealed class BuildingManagementSystemParameters : ObjectBase
	{
		#region Private Definitions

		/// <summary>
		/// The field indicies.
		/// </summary>
		private enum FieldIndicies
		{
			/// <summary>
			/// True to add a linefeed character after the carriage return character.
			/// </summary>
			AddLinefeed		= 0,

			/// <summary>
			/// True to enable 'local' acknowledgements of alarms presented and potential
			/// management for alarms.
			/// </summary>
			EnableLocalAck		= 0,

			/// <summary>
			/// The low byte of the busy timeout.
			/// </summary>
			ChannelBusyTimeout	= 1,
		}

		/// <summary>
		/// Masks used to obtain configuration values.
		/// </summary>
		private enum FieldMasks
		{
			/// <summary>
			/// True to add a linefeed character after the carriage return character.
			/// </summary>
			AddLinefeed		= 0x01,

			/// <summary>
			/// True to enable 'local' acknowledgements of alarms presented and potential
			/// management for alarms.
			/// </summary>
			EnableLocalAck		= 0x02,
		}
		#endregion

		#region Constructors

		/// <summary>Initializes a new instance of the BuildingManagementSystemParameters class.</summary>
		public BuildingManagementSystemParameters() : this(new byte[3])
		{
		}

		/// <summary>
		/// Initializes a new instance of the BuildingManagementSystemParameters class.
		/// </summary>
		/// <param name="configurationData">The configuration data.</param>
		/// <exception cref="ArgumentNullException">in the event that <see
		/// cref="ArgumentNullException"/> is thrown.</exception>
		public BuildingManagementSystemParameters(byte[] configurationData)
			: base(ConfigurationType.BuildingManagementSystemParameters, 0, configurationData)
		{
			// Check for null first so a missing array raises ArgumentNullException rather than a
			// NullReferenceException from reading Length.
			if (configurationData == null)
				throw new ArgumentNullException("configurationData");

			// Byte 0 holds the flag bits, and bytes 1 and 2 hold the busy timeout, so exactly 3
			// bytes are needed.
			if (configurationData.Length != 3)
				throw new ArgumentOutOfRangeException("configurationData", "3 bytes are expected");
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Gets a configuration value.
		/// </summary>
		/// <param name="index">The field index.</param>
		/// <returns>The required value.</returns>
		private byte getField(FieldIndicies index)
		{
			return GetField((int)index);
		}

		/// <summary>
		/// Returns a boolean value from the requested configuration field.
		/// </summary>
		/// <param name="index">The required field.</param>
		/// <param name="mask">A mask to extract the required value.</param>
		/// <returns>The required value.</returns>
		private bool getBoolField(FieldIndicies index, FieldMasks mask)
		{
			return GetBooleanField((int)index, (byte)mask);
		}

		/// <summary>
		/// Sets a configuration value.
		/// </summary>
		/// <param name="index">The index of the value.</param>
		/// <param name="value">The value.</param>
		private void setField(FieldIndicies index, byte value)
		{
			SetField((int)index, value);
		}

		/// <summary>
		/// Sets a boolean value within a field.
		/// </summary>
		/// <param name="index">The field index.</param>
		/// <param name="value">The value.</param>
		/// <param name="mask">The field mask.</param>
		private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
		{
			SetBooleanField((int)index, value, (byte)mask);
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets a value indicating whether a linefeed should be added or not.
		/// </summary>
		/// <value><c>true</c> to enable adding the linefeed; <c>false</c> to not add.</value>
		public bool AddLinefeed
		{
			get { return getBoolField(FieldIndicies.AddLinefeed, FieldMasks.AddLinefeed); }
			set { setBoolField(FieldIndicies.AddLinefeed, value, FieldMasks.AddLinefeed); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether to enable 'local' acknowledgements
		/// of alarms presented and potential management for alarms.
		/// </summary>
		/// <value><c>true</c> to enable local acknowledgements; <c>false</c> to not.</value>
		public bool EnableLocalAck
		{
			// EnableLocalAck shares byte 0 with AddLinefeed (index 0 for both), so only bit 0x02
			// is read or changed.
			get { return getBoolField(FieldIndicies.AddLinefeed, FieldMasks.EnableLocalAck); }
			set { setBoolField(FieldIndicies.AddLinefeed, value, FieldMasks.EnableLocalAck); }
		}

		/// <summary>
		/// Gets or sets the timeout to wait for the channel to not be busy.
		/// </summary>
		/// <value>This value should be set when <see
		/// cref="BuildingManagementSystemParameters.EnableLocalAck"/> is <c>false</c>.</value>
		public int ChannelBusyTimeout
		{
			get
			{
				// The timeout is 16-bit little-endian in bytes 1 and 2. For example, bytes 0x10
				// 0x27 give 10000.
				int result = 0;
				result = getField(FieldIndicies.ChannelBusyTimeout);
				result += getField(FieldIndicies.ChannelBusyTimeout + 1) << 8;
				return result;
			}
			// Only the low 16 bits are stored. Larger values wrap, e.g. 70000 is read back as
			// 4464.
			set { setField(FieldIndicies.ChannelBusyTimeout, (byte)(value & 0xFF));
				setField(FieldIndicies.ChannelBusyTimeout + 1, (byte)(value >> 8)); }
		}
		#endregion
	}
	#endregion
}
