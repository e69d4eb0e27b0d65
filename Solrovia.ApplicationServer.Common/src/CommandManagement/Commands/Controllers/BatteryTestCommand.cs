/*
 * Defines a serializable controller command that carries one setting, the battery test type, which
 * defaults to LoadBattery and is edited in the property grid as a localized enum.
 */
using System;
using System.ComponentModel;

using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;
using Solrovia.Messaging.Enums;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Controllers
{
    /// <summary>
	/// Battery Test Command
	/// </summary>
	[Serializable]
    [Command(false)]
	public class BatteryTestCommand : ControllerCommand
	{
		
		Messaging.Enums.ControllerBatteryTestType	batteryTestType = Messaging.Enums.ControllerBatteryTestType.LoadBattery;

		/// <summary>
		/// Fixed identifier for this command; it carries a Controller prefix that the class name
		/// does not have.
		/// </summary>
		[Browsable(false)]
		public override string Code
		{
			get { return "ControllerBatteryTestCommand"; }

		}

        /// <summary>
        /// Display text for each choice is looked up by putting the enum member name into the
        /// ControllerBatteryTestType_Enum_{0} key pattern.
        /// </summary>
        [LocDisplayName("CommandManagement_BatteryTestCommand_ControllerBatteryTestType_DisplayName")]
		[LocDescription("CommandManagement_BatteryTestCommand_ControllerBatteryTestType_Description")]
		[LocCategory("CommandManagement_BatteryTestCommand_ControllerBatteryTestType_Category")]
		[System.CLSCompliant(false)]
		[SolroviaResourceEnum("ControllerBatteryTestType_Enum_{0}")]
		[System.ComponentModel.TypeConverter(typeof(SolroviaResourceEnumConverter))]
		public Solrovia.Messaging.Enums.ControllerBatteryTestType BatteryTestType
		{
			get
			{
				return batteryTestType;
			}
			set
			{
				batteryTestType = value;
			}
		}
	}
}
