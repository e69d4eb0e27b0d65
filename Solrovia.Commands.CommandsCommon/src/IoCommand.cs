/*
 * Defines two restorable commands. "Isolate" carries a duration through ICommandContainsDuration
 * plus the alarm kinds to isolate. "Offline" has a Duration property but does not implement that
 * interface.
 */
using System;
using System.ComponentModel;
using Solrovia.Core.Contracts;

namespace Solrovia.Commands.CommandsCommon
{
	public class IsolateCommand : RestorableCommandBase, ICommandContainsDuration
	{
		public TimeSpan Duration
		{
			get; set;
		}

		public override string CommandName
		{
			get { return "Isolate"; }
		}

		[DefaultValue(EventSourceLatchOrIsolateType.None)]
		public EventSourceLatchOrIsolateType IsolatedAlarms
		{
			get;
			set;
		}
	}

	public class OfflineCommand : RestorableCommandBase
	{
		public TimeSpan Duration
		{
			get; set;
		}

		public override string CommandName
		{
			get { return "Offline"; }
		}
	}
}
