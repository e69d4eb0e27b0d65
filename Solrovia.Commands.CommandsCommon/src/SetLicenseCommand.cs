/*
 * Non-restorable command named "SetLicense" that carries a single license code string.
 */
using Solrovia.Core.Contracts;

namespace Solrovia.Commands.CommandsCommon
{
	public class SetLicenseCommand : CommandMessageBase
	{
		public string Code
		{
			get; set;
		}

		public override string CommandName
		{
			get { return "SetLicense"; }
		}
	}
}
