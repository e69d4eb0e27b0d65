/*
 * Defines a serializable controller command carrying a new controller id, an int that starts at 0
 * and is edited in the property grid.
 */
using System;
using System.ComponentModel;

using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;
using SolroviaAttributes = Solrovia.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Controllers
{
	/// <summary>
	/// Controller Set Id Mode Command
	/// </summary>
    [Serializable]
	[Command(false)]
	public class ControllerSetIdModeCommand : ControllerCommand
	{
		/// <summary>
		/// Zero is the initial value; the property stores whatever int it is given, with no range
		/// check.
		/// </summary>
		int newControllerId = 0;

		[Browsable(false)]
		public override string Code
		{
			get { return "ControllerSetIdModeCommand"; }
		}


        [LocDisplayName("CommandManagement_ControllerSetIdMode_NewControllerId_DisplayName")]
		[LocDescription("CommandManagement_ControllerSetIdMode_NewControllerId_Description")]
		[LocCategory("CommandManagement_ControllerSetIdMode_NewControllerId_Category")]
		public int NewControllerId
		{
			get
			{
				return newControllerId;
			}
			set
			{
				newControllerId = value;
			}
		}

	}
}
