/*
 * Defines a serializable controller command, marked Command(true), with one integer setting, the
 * isolate time, shown in the property grid with localized labels.
 */
using System;
using System.ComponentModel;

using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;
using SolroviaAttributes = Solrovia.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Controllers
{
	/// <summary>
	/// Isolate Tamper Controller Command
	/// </summary>
	[Serializable]
    [Command(true)]
	public class IsolateTamperControllerCommand : ControllerCommand
	{
		/// <summary>
		/// Starts at 0; any int is stored as given, with no range check.
		/// </summary>
		int isolateTime = 0;

		[Browsable(false)]
		public override string Code
		{
			get { return "IsolateTamperControllerCommand"; }
		}

        [LocDisplayName("CommandManagement_IsolateTamperController_IsolateTime_DisplayName")]
		[LocDescription("CommandManagement_IsolateTamperController_IsolateTime_Description")]
		[LocCategory("CommandManagement_IsolateTamperController_IsolateTime_Category")]
		public int IsolateTime
		{
			get
			{
				return isolateTime;
			}
			set
			{
				isolateTime = value;
			}
		}
	}

}
