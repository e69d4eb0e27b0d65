/*
 * Two non-restorable commands: "Restart", which carries an integer image id, and "Restore", which
 * carries no data and is separate from the Restore flag.
 */
using Solrovia.Core.Contracts;
namespace Solrovia.Commands.CommandsCommon
{
	public class RestartCommand : CommandMessageBase
	{
		public int ImageId
		{
			get; set;
		}

		public override string CommandName
		{
			get { return "Restart"; }
		}
	}

	public class RestoreCommand : CommandMessageBase
	{
		public override string CommandName
		{
			get { return "Restore"; }
		}
	}
}
