/*
 * Defines a serializable controller command with two editable settings, a function code and a
 * parameter string, both preset to defaults.
 */
using System;

using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;


namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Controllers
{
	/// <summary>
	/// Define User Command
	/// </summary>
	[Serializable]
    [Command(false)]
	public class DefineUserCommand : ControllerCommand
	{
		/// <summary>
		/// UInt16, so the code is limited to 0 through 65535; it starts at 21.
		/// </summary>
		UInt16 functionCode = 21;
		/// <summary>
		/// Default is five comma-separated zeros; the property passes the text through unchanged,
		/// with no parsing or format check.
		/// </summary>
		String parameters = "0,0,0,0,0";

		[System.ComponentModel.Browsable(false)]
		public override string Code
		{
			get { return "DefineUserCommand"; }
		}

        [LocDisplayName("CommandManagement_DefineUserCommand_FunctionCode_DisplayName")]
		[LocDescription("CommandManagement_DefineUserCommand_FunctionCode_Description")]
		[LocCategory("CommandManagement_DefineUserCommand_FunctionCode_Category")]
		[System.CLSCompliant(false)]
		public UInt16 FunctionCode
		{
			get { return functionCode; }
			set { functionCode = value; }
		}

        [LocDisplayName("CommandManagement_DefineUserCommand_Parameters_DisplayName")]
		[LocDescription("CommandManagement_DefineUserCommand_Parameters_Description")]
		[LocCategory("CommandManagement_DefineUserCommand_Parameters_Category")]
		[System.CLSCompliant(false)]
		public string Parameters
		{
			get { return parameters; }
			set { parameters = value; }
		}
	}
}
