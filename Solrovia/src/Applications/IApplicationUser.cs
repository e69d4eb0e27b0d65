/*
 * Defines an application user as a numeric id plus a user name.
 */
namespace Solrovia.Applications
{
	public interface IApplicationUser
	{
		int ApplicationUserId
		{
			get;
			set;
		}

		string UserName
		{
			get;
			set;
		}

	}
}
