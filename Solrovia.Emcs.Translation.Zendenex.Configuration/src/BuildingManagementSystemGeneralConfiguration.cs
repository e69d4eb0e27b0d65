using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	/// <summary>
	/// Provides functionality for managing of the building management system configuration.
	/// </summary>
	public sealed class BuildingManagementSystemGeneralConfiguration : ObjectBase
	{
		/// <summary>
		/// Only bytes 0 and 1 of the 8-byte block are mapped here.
		/// </summary>
		private enum FieldIndicies
		{
			TftpTime		= 0,	// RW	
			Protocol		= 1,	// RW	
		}

		private enum FieldMasks
		{
			/// <summary>
			/// The protocol uses the low two bits of byte 1, so at most four values fit.
			/// </summary>
			Protocol		= 0x03,	// RW	
		}

		/// <summary>
		/// The size of data in bytes that this object contains.
		/// </summary>
		public const int BlockSize = 8;

		/// <summary>
		/// The identifier for the building management system configuration.
		/// </summary>
		public const string Identifier = "BM0";

		/// <summary>
		/// Creates a new instance of <see cref="BuildingManagementSystemGeneralConfiguration"/> class.
		/// </summary>
		public BuildingManagementSystemGeneralConfiguration()
			: this( new byte[BlockSize] )
		{
		}

		/// <summary>
		/// Creates a new instance of <see cref="BuildingManagementSystemGeneralConfiguration"/> class with the specified configuration data.
		/// </summary>
		/// <param name="configurationData">The configuration data.</param>
		public BuildingManagementSystemGeneralConfiguration( byte[] configurationData )
			: base( ConfigurationType.BacNetParameters, 0, configurationData )
		{
			// These checks run after the base constructor has already received the array.
			if ( configurationData == null ) throw new ArgumentNullException( "configurationData" );
			if ( configurationData.Length != BlockSize ) throw new ArgumentOutOfRangeException( "configurationData", BlockSize.ToString() + " bytes are expected" );
		}

		/// <summary>
		/// Helper method to retrieve a byte field at the specified index.
		/// </summary>
		/// <param name="index">
		/// The field index to retrieve the data from.
		/// </param>
		/// <returns>
		/// The byte field at the specified index.
		/// </returns>
		private byte getField( FieldIndicies index )
		{
			return GetMessageByte( (int)index );
		}

		/// <summary>
		/// Helper method to retrieve a masked byte field at the specified index.
		/// </summary>
		/// <param name="index">
		/// The field index to retrieve the data from.
		/// </param>
		/// <param name="mask">
		/// The mask to apply to the data.
		/// </param>
		/// <returns>
		/// The byte field at the specified index.
		/// </returns>
		private byte getField( FieldIndicies index, FieldMasks mask )
		{
			return GetField( (int)index, (byte)mask );
		}

		/// <summary>
		/// Helper method to set a byte field at the specified index.
		/// </summary>
		/// <param name="index">
		/// The field index to set the data at.
		/// </param>
		/// <param name="value">
		/// The value of the field.
		/// </param>
		private void setField( FieldIndicies index, byte value )
		{
			SetMessageByte( (int)index,  value );
		}

		/// <summary>
		/// Helper method to set a masked byte field at the specified index.
		/// </summary>
		/// <param name="index">
		/// The field index to set the data at.
		/// </param>
		/// <param name="value">
		/// The new value of the field.
		/// </param>
		/// <param name="mask">
		/// The mask to apply to the data.
		/// </param>
		private void setField( FieldIndicies index, byte value, FieldMasks mask )
		{
			SetField( (int)index, (byte)value, (byte)mask );
		}

        /// <summary>
        /// Gets and sets the BACnet TFTP request value.
        /// </summary>
		/// <value>The TFTP request time.</value>
		public int TftpTime
		{
			get { return getField( FieldIndicies.TftpTime ); }
			// The cast keeps only the low 8 bits, so values above 255 wrap.
			set { setField( FieldIndicies.TftpTime, (byte)value ); }
		}

		/// <summary>
		/// Gets and sets the BACnet protocol.
		/// </summary>
		/// <value>The BACnet Protocol: Default, Alternative or No protocol.</value>
		public BmsProtocol Protocol
		{
			get { return (BmsProtocol)getField( FieldIndicies.Protocol, FieldMasks.Protocol ); }
			// Only the two bits of mask 0x03 are written, so the other bits of byte 1 are kept.
			set { setField( FieldIndicies.Protocol, (byte)value, FieldMasks.Protocol  ); }
		}
	}
}
