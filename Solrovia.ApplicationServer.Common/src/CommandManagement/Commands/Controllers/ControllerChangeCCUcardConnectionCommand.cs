/*
 * Defines a serializable controller command whose single setting is a legacy line connection type,
 * starting at ControllerPort and shown in the property grid as a localized enum.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;
using Solrovia.Messaging.Enums;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Controllers
{
	/// <summary>
	/// Controller Change CCU Card Connection Command
	/// </summary>
	[Serializable]
    [Command(false)]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ucard")]
    public class ControllerChangeCCUcardConnectionCommand : ControllerCommand
	{
		/// <summary>
		/// Default used until a caller or the grid assigns another value; the setter below stores
		/// any member without checks.
		/// </summary>
		private ControllerLegacyLineConnectionType connectionType = ControllerLegacyLineConnectionType.ControllerPort;


		[System.ComponentModel.Browsable(false)]
		public override string Code
		{
			get { return "ControllerChangeCCUcardConnectionCommand"; }
		}

        /// <summary>
        /// Choice labels come from resource keys built by putting the member name into
        /// ControllerLegacyLineConnectionType_Enum_{0}, converted by SolroviaResourceEnumConverter.
        /// </summary>
        [LocDisplayName("CommandManagement_ControllerChangeCCUcardConnectionCommand_ConnectionType_DisplayName")]
		[LocDescription("CommandManagement_ControllerChangeCCUcardConnectionCommand_ConnectionType_Description")]
		[LocCategory("CommandManagement_ControllerChangeCCUcardConnectionCommand_ConnectionType_Category")]
		[System.CLSCompliant(false)]
		[SolroviaResourceEnum("ControllerLegacyLineConnectionType_Enum_{0}")]
		[System.ComponentModel.TypeConverter(typeof(SolroviaResourceEnumConverter))]
		public ControllerLegacyLineConnectionType ConnectionType
		{
			get
			{
				return connectionType;
			}
			set
			{
				connectionType = value;
			}
		}
	}
}
