/*
 * Holds a port's modem choice: which modem string slot to use, the modem type id, and a hidden
 * force-download flag. It also carries PortProtocol and Port, which are hidden from the property
 * grid and filled in by the block that owns it. GetPropertiesToSave writes the class name and the
 * three settings as rows under a property path. ValidateData runs only when a Controller is set
 * and the slot is One or Two. It loads every other communication port on the same site through the
 * controller. It fails on the first port that uses the same slot with a different modem type, and
 * builds an error naming that port and its modem.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using Solrovia.Serialization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks {
	/// <summary>
	/// Defines the modem
	/// </summary>
	[Serializable]
	public class Modem : ProtocolParameterBlock {
		#region Fields
		private ModemStringType modemStringToUse;
		/// <summary>
		/// Id of a modem string entry. ValidateData looks it up in the controller's modem string
		/// table through the filter "Id = &lt;value&gt;".
		/// </summary>
		private long modemType;
		private bool forceDownloadModemString;
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the modem string to use.
		/// </summary>
		/// <value>The modem string to use.</value>
		[LocDisplayName("Modem_Display_ModemStringToUse")]
		[MainProperty(true)]
		[PropertyOrder(1)]
		[TypeConverter(typeof(ModemStringTypeConverter))]
		[RefreshProperties(RefreshProperties.All)]
		[LocDescription("Modem_Description_ModemStringToUse")]
		[RtuConfigurationBlock("RN*", 45, 1, RangeOfValidEnums = "0,1,2")]
		[RtuConfigurationBlock("RN16")]
		public ModemStringType ModemStringToUse {
			get { return modemStringToUse; }
			set { modemStringToUse = value; }
		}

		/// <summary>
		/// Gets or sets the type of the modem.
		/// </summary>
		/// <value>The type of the modem.</value>
		[LocDisplayName("Modem_Display_ModemType")]
		[MainProperty(true)]
		[PropertyOrder(2)]
		[TypeConverter(typeof(ModemTypeConverter))]
		[LocDescription("Modem_Description_ModemType")]
		[RtuConfigurationBlock("RN*", 22, 1)]
		[RtuConfigurationBlock("RN16")]
		[ReferencingObject(ReferencingObjectType = OpenAlveVikType.ModemString, CurrentObjectType = OpenAlveVikType.CommunicationPort)]
		public long ModemType {
			get { return modemType; }
			set { modemType = value; }
		}

		/// <summary>
		/// Gets or sets the force download modem string.
		/// </summary>
		/// <value>The force download modem string.</value>
		[Browsable(false)]
		[LocDisplayName("Modem_Display_ForceDownloadModemString")]
		[MainProperty(true)]
		[PropertyOrder(3)]
		[LocDescription("Modem_Description_ForceDownloadModemString")]
		public bool ForceDownloadModemString {
			get { return forceDownloadModemString; }
			set { forceDownloadModemString = value; }
		}

		/// <summary>
		/// Gets or sets the port protocol.
		/// </summary>
		/// <value>The port protocol.</value>
		[Browsable(false)]
		public PortProtocol PortProtocol { get; set; }

		/// <summary>
		/// Gets or sets the port.
		/// </summary>
		/// <value>The port.</value>
		[Browsable(false)]
		public SolroviaPort Port { get; set; }

		#endregion

		/// <inheritdoc />
		public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill) {
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
			// The slot enum is saved by name. ModemType and the flag are saved as their raw
			// values.
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "ModemStringToUse", ModemStringToUse.ToString());
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "ModemType", ModemType);
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "ForceDownloadModemString", ForceDownloadModemString);
		}

		/// <summary>
		/// Validates the data.
		/// </summary>
		/// <returns>True or False</returns>
		public override bool ValidateData() {
			var retVal = true;
			// Slots other than One and Two skip the cross-port check entirely, as does a missing
			// Controller; the method then returns true. Port must be set, because its SiteId and
			// LogicalId are read.
			if (Controller != null && (ModemStringToUse == ModemStringType.One || ModemStringToUse == ModemStringType.Two)) {
				//Msg Args:= ObjType, ClusterNodeId
				var msgArgs = new object[] { OpenAlveVikType.CommunicationPort, Port.SiteId };
				// The arguments are packed with BinaryFormatter into a byte array. The controller
				// replies with a serialized DataTable of the port nodes for that site.
				var alveViksDetails = Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(msgArgs));
				var solroviaPortsDetails = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(alveViksDetails).Copy();
				foreach (DataRow row in solroviaPortsDetails.Rows) {
					// Each row's Id is used to load the full port object, so its protocol settings
					// can be compared.
					var port = (SolroviaPort) Controller.GetAlveVik((long) row["Id"]);
					// This local shadows the field and holds the other port's conflicting modem
					// type, which is used for the error text.
					long modemType = 0;
					// Skips the port being validated, matched by LogicalId, so it is not compared
					// with itself.
					if (Port.LogicalId == port.LogicalId) continue;
					// Only the PPP and RTU dial-up protocols are inspected for modem settings.
					// Ports with any other protocol never cause a conflict.
					switch (port.PortProtocolName) {
						case PortProtocol.UdpTcpOverPppProtocol:
							var udpTcpOverPppProtocol = port.PortProtocolSetting as UdpTcpOverPppProtocol;
							// A conflict is the same slot with a different type. For example, this
							// modem uses slot One with type 7 and the other port uses slot One
							// with type 9; modemType becomes 9 and the result false.
							if (udpTcpOverPppProtocol.LinkLevel.PppGeneralParameter.ModemSetting.ModemStringToUse == ModemStringToUse && udpTcpOverPppProtocol.LinkLevel.PppGeneralParameter.ModemSetting.ModemType != ModemType) {
								modemType = udpTcpOverPppProtocol.LinkLevel.PppGeneralParameter.ModemSetting.ModemType;
								retVal = false;
							}
							break;
						case PortProtocol.RtuDialupProtocol:
							var rtuDialupProtocol = port.PortProtocolSetting as RtuDialupProtocol;
							// The same rule is applied to the modem settings inside the dial-up
							// link level.
							if (rtuDialupProtocol.LinkLevel.ModemDriver.ModemSetting.ModemStringToUse == ModemStringToUse && rtuDialupProtocol.LinkLevel.ModemDriver.ModemSetting.ModemType != ModemType) {
								modemType = rtuDialupProtocol.LinkLevel.ModemDriver.ModemSetting.ModemType;
								retVal = false;
							}
							break;
					}

					// if the modem is differnet display error message
					if (!retVal) {
						var modemName = string.Empty;
						// Finds the conflicting modem's row. If no row matches, modemName stays
						// empty and the message still names the port.
						var modemDetails = Controller.GetModemString().Select("Id = " + modemType);
						if (modemDetails.Length > 0) {
							// TypeId is unboxed as long and then narrowed to int for the name
							// formatter.
							modemName = CommonUtilities.FormatObjectName((int) (long) modemDetails[0]["TypeId"], (string) modemDetails[0]["ModemType"]);
						}

						var portName = CommonUtilities.FormatObjectName(port.LogicalId, port.ObjectName);
						// Formats with the invariant culture, passing the port name and then the
						// modem name into the localized template.
						ErrorMessage = string.Format(System.Globalization.CultureInfo.InvariantCulture, ResourceManager.GetString("Modem_Error_ModemStringToUse"), portName, modemName);
						// Stops at the first conflicting port, so at most one conflict is
						// reported.
						break;
					}
				}
			}

			return retVal;
		}
	}
}
