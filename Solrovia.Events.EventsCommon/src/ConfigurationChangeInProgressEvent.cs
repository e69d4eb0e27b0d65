/*
 * Renames a ConfigurationChangeEvent to "ConfigurationChangeInProgress" and inherits its level and
 * all other members.
 */
using Solrovia.Core.Attributes;

namespace Solrovia.Events.EventsCommon
{
	public class ConfigurationChangeInProgressEvent : ConfigurationChangeEvent
	{
		public override string EventName
		{
			get { return "ConfigurationChangeInProgress"; }
		}
	}
}
