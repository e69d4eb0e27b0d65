/*
 * Specializes ActiveEvent for outputs and adds the originating user through IEventContainsUser.
 */
namespace Solrovia.Events.EventsCommon
{
	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;

	public class OutputActiveEvent : ActiveEvent, IEventContainsUser
	{
		/// <summary>
		/// The constructor sets Category so that every instance is an Output event without the
		/// caller having to set it.
		/// </summary>
		public OutputActiveEvent()
		{
			Category = NodeCategory.Output;
		}

		#region  ISolroviaMessage Members

		OriginatingUserType IEventContainsUser.OriginUserType
		{
			get { return OriginUserType; }
			set { OriginUserType = value; }
		}

		int IEventContainsUser.UserId
		{
			get { return UserId; }
			set { UserId = value; }
		}

		#endregion
	}
}
