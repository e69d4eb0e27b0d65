/*
 * Defines a serializable controller command with one integer setting, the offline time, exposed in
 * the property grid with localized labels.
 */
using System;
using System.ComponentModel;

using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Controllers
{
	/// <summary>
	/// Controller Force Primary Port Offline Command
	/// </summary>
	[Serializable]
    [Command(false)]
	public class ControllerForcePrimaryPortOfflineCommand : ControllerCommand
	{
		/// <summary>
		/// Starts at 1 rather than 0; the setter accepts any int, including zero or negative
		/// values, without checking.
		/// </summary>
		private int offlineTime = 1;


        [LocDisplayName("CommandManagement_ControllerForcePrimaryPortOfflineCommand_OfflineTime_DisplayName")]
		[LocDescription("CommandManagement_ControllerForcePrimaryPortOfflineCommand_OfflineTime_Description")]
		[LocCategory("CommandManagement_ControllerForcePrimaryPortOfflineCommand_OfflineTime_Category")]
		[System.CLSCompliant(false)]
		public int OfflineTime
		{
			get
			{
				return offlineTime;
			}
			set
			{
				offlineTime = value;
			}
		}

		/// <summary>
		/// Fixed identifier returned for this command type.
		/// </summary>
		[Browsable(false)]
		public override string Code
		{
			get { return "ControllerForcePrimaryPortOfflineCommand"; }
		}
	}
}
