using System;

using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Controllers
{
	/// <summary>
	/// Configuration change notification
	///		This command is used to find out if the configuration in the
	///		database has changed since the last time the configuration was
	///		uploaded.
	/// </summary>
	[Serializable]
	public class ConfigurationChangeNotifyCommand : ControllerCommand
	{
		/// <summary>
		/// An empty string is the starting Identifier. It is not hidden from the property grid and
		/// has no localized name.
		/// </summary>
		private string identifier = String.Empty;
		public string Identifier
		{
			get
			{
				return identifier;
			}
			set
			{
				identifier = value;
			}
		}

		/// <summary>
		/// There is no Command attribute on this class, unlike the other controller commands.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public override string Code
		{
			get { return "ConfigurationChangeNotifyCommand"; }
		}
	}
}
