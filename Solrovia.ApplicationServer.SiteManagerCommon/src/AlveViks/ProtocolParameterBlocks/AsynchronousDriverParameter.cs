/*
 * Holds the serial-line settings of an asynchronous driver as a parameter block: baud rate, data
 * and stop bits, parity, receive buffer size, idle time, physical layer and encoding mode. Each
 * property is a plain field-backed accessor. Its attributes give display text, order, converters
 * and RTU configuration block positions. GetPropertiesToSave flattens the values into rows of a
 * DataTable under a property path. ValidateData checks only the receive buffer size and the idle
 * time, and reports the first of the two that is out of range.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks {
	/// <summary>
	/// Define the AsynchronousDriverParameter
	/// </summary>
	[Serializable]
	public class AsynchronousDriverParameter : ProtocolParameterBlock {
		#region fields
		private int baudRateSetting;
		private int numberOfDataBitSetting;
		private int numberOfStopBitSetting;
		private ParityOption paritySetting;
		private int receiveBufferSize;
		private int maximumIdleTime;
		private PhysicalLayerInterfaceType physicalLayerProtocol;
		private int encodingMode;
		/// <summary>
		/// Inclusive upper bound used by ValidateData: 255 passes and 256 fails, as does any
		/// negative value.
		/// </summary>
		private const int MaxReceiveBufferSize = 255;
		/// <summary>
		/// Inclusive upper bound for MaximumIdleTime in ValidateData, with the same 0..255 rule as
		/// the buffer size.
		/// </summary>
		private const int MaxMaximumIdleTime = 255;

		/// <summary>
		/// Baud Rate Setting
		/// </summary>
		public static int[] BaudRates = new[] { 25, 300, 600, 1200, 2400, 4800, 7200, 9600, 14400, 19200, 28800, 38400, 56000, 57600, 64000, 115200, 128000, 256000 };

		/// <summary>
		/// Data Bit
		/// </summary>
		public static int[] DataBit = new[] { 5, 6, 7, 8 };

		/// <summary>
		/// Stop Bit
		/// </summary>
		public static int[] StopBit = new[] { 1, 2 };
		#endregion

		/// <summary>
		/// Gets or sets the BaudRateSetting value.
		/// </summary>
		/// <value>The BaudRateSetting value.</value>
		[LocDisplayName("AsynchronousDriverParameter_Display_BaudRateSetting")]
		[PropertyOrder(1)]
		[TypeConverter(typeof(SupportedBaudRateConverter))]
		[MainProperty(true)]
		[LocDescription("AsynchronousDriverParameter_Description_BaudRateSetting")]
		[RtuConfigurationBlock("RN*", 9, 42)]
		public int BaudRateSetting {
			get { return baudRateSetting; }
			set { baudRateSetting = value; }
		}

		/// <summary>
		/// Gets or sets the NumberOfDataBitSetting value
		/// </summary>
		/// <value>The NumberOfDataBitSetting value.</value>
		[LocDisplayName("AsynchronousDriverParameter_Display_NumberOfDataBitSetting")]
		[PropertyOrder(2)]
		[TypeConverter(typeof(DataBitConverter))]
		[MainProperty(true)]
		[LocDescription("AsynchronousDriverParameter_Description_NumberOfDataBitSetting")]
		[RtuConfigurationBlock("RN*", 10, 42, MaximumValue = 8, MinimumValue = 5)]
		public int NumberOfDataBitSetting {
			// Returns whatever was stored. The 5..8 range in the attribute is not enforced by this
			// accessor or by ValidateData.
			get { return numberOfDataBitSetting; }
			// Stores the value unchecked, so a value such as 9 is kept as is.
			set { numberOfDataBitSetting = value; }
		}

		/// <summary>
		/// Gets or sets the NumberOfStopBitSetting value.
		/// </summary>
		/// <value>The NumberOfStopBitSetting value.</value>
		[LocDisplayName("AsynchronousDriverParameter_Display_NumberOfStopBitSetting")]
		[PropertyOrder(3)]
		[TypeConverter(typeof(StopBitConverter))]
		[MainProperty(true)]
		[LocDescription("AsynchronousDriverParameter_Description_NumberOfStopBitSetting")]
		[RtuConfigurationBlock("RN*", 11, 42)]
		public int NumberOfStopBitSetting {
			get { return numberOfStopBitSetting; }
			set { numberOfStopBitSetting = value; }
		}

		/// <summary>
		/// Gets or sets the ParitySetting value.
		/// </summary>
		/// <value>The ParitySetting value.</value>
		[LocDisplayName("AsynchronousDriverParameter_Display_ParitySetting")]
		[PropertyOrder(4)]
		[MainProperty(true)]
		[LocDescription("AsynchronousDriverParameter_Description_ParitySetting")]
		[RtuConfigurationBlock("RN*", 12, 42)]
		public ParityOption ParitySetting {
			get { return paritySetting; }
			set { paritySetting = value; }
		}

		/// <summary>
		/// Gets or sets the ReceiveBufferSize value.
		/// </summary>
		/// <value>The ReceiveBufferSize value.</value>
		[LocDisplayName("AsynchronousDriverParameter_Display_ReceiveBufferSize")]
		[PropertyOrder(5)]
		[LocDescription("AsynchronousDriverParameter_Description_ReceiveBufferSize")]
		[RtuConfigurationBlock("RN*", 13, 42)]
		public int ReceiveBufferSize {
			get { return receiveBufferSize; }
			set { receiveBufferSize = value; }
		}

		/// <summary>
		/// Gets or sets the MaximumIdleTime value.
		/// </summary>
		/// <value>The MaximumIdleTime value.</value>
		[LocDisplayName("AsynchronousDriverParameter_Display_MaximumIdleTime")]
		[PropertyOrder(6)]
		[LocDescription("AsynchronousDriverParameter_Description_MaximumIdleTime")]
		[RtuConfigurationBlock("RN*", 14, 42)]
		public int MaximumIdleTime {
			get { return maximumIdleTime; }
			set { maximumIdleTime = value; }
		}

		/// <summary>
		/// Gets or sets the PhysicalLayerProtocol value.
		/// </summary>
		/// <value>The PhysicalLayerProtocol value.</value>
		[LocDisplayName("AsynchronousDriverParameter_Display_PhysicalLayerProtocol")]
		[PropertyOrder(7)]
		[TypeConverter(typeof(PhysicalLayerInterfaceTypeConverter))]
		[LocDescription("AsynchronousDriverParameter_Description_PhysicalLayerProtocol")]
		[RtuConfigurationBlock("RN*", 15, 42)]
		public PhysicalLayerInterfaceType PhysicalLayerProtocol {
			get { return physicalLayerProtocol; }
			set { physicalLayerProtocol = value; }
		}

		/// <summary>
		/// Gets or sets the EncodingMode value.
		/// </summary>
		/// <value>The EncodingMode value.</value>
		[LocDisplayName("AsynchronousDriverParameter_Display_EncodingMode")]
		[PropertyOrder(8)]
		[Editor(typeof(EncodingModeEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(EncodingModeConverter))]
		[LocDescription("AsynchronousDriverParameter_Description_EncodingMode")]
		[RtuConfigurationBlock("RN*", 12, 42)]
		public int EncodingMode {
			get { return encodingMode; }
			set { encodingMode = value; }
		}

		/// <summary>
		/// Gets or sets the Protocol value.
		/// </summary>
		/// <value>The Protocol value.</value>
		[Browsable(false)]
		public SolroviaDefinedProtocol Protocol { get; set; }

		/// <inheritdoc />
		public override void GetPropertiesToSave(string propertyPath, System.Data.DataTable propertiesToFill) {
			// Writes the runtime type's full name under the key __ClassName before the values, so
			// a derived instance records its own type name.
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
			// Numeric settings are written as their int values. The enum settings below are
			// written as their names through ToString.
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "BaudRateSetting", BaudRateSetting);
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "NumberOfDataBitSetting", NumberOfDataBitSetting);
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "NumberOfStopBitSetting", NumberOfStopBitSetting);
			// ParitySetting is stored as the enum member's name, not its number.
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "ParitySetting", ParitySetting.ToString());
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "ReceiveBufferSize", ReceiveBufferSize);
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "MaximumIdleTime", MaximumIdleTime);
			// PhysicalLayerProtocol is stored by name, like ParitySetting.
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "PhysicalLayerProtocol", PhysicalLayerProtocol.ToString());
			// EncodingMode is an int and is written as a number, unlike the two enum properties.
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "EncodingMode", EncodingMode);
		}

		/// <summary>
		/// Validates the data.
		/// </summary>
		/// <returns>True if it's valid, otherwise false</returns>
		public override bool ValidateData() {
			// Stays true unless one of the two range checks below fails. The other settings are
			// not checked here.
			var retVal = true;
			// Checked first. Because of the else-if, MaximumIdleTime is only checked when the
			// buffer size is valid. For example, a buffer size of 300 with an idle time of -1
			// reports only the buffer error.
			if (ReceiveBufferSize < 0 || ReceiveBufferSize > MaxReceiveBufferSize)
			{
				// The message is looked up by its resource key and stored in the inherited
				// ErrorMessage for the caller to show.
				ErrorMessage = ResourceManager.GetString("AsynchronousDriverParameter_Error_ReceiveBufferSize");
				retVal = false;
			}
			else if (MaximumIdleTime < 0 || MaximumIdleTime > MaxMaximumIdleTime)
			{
				ErrorMessage = ResourceManager.GetString("AsynchronousDriverParameter_Error_MaximumIdleTime");
				retVal = false;
			}

			// When both values are valid, ErrorMessage is not set by this method.
			return retVal;
		}
	}
}
