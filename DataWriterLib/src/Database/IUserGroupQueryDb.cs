using System;
using System.Collections.Generic;
using System.Linq;
using DataWriterLib.Identification;

namespace DataWriterLib.Database
{
	/// <summary>
	/// This interface contains all methods which query users and groups
	/// </summary>
	public interface IUserGroupQueryDb
	{
		/// <summary>
		/// This method is used to retreive all users persisted in db
		/// </summary>
		/// <returns></returns>
		IEnumerable<User> GetAllUsers();

		/// <summary>
		/// This method is used to retreive all administrator persisted in db
		/// </summary>
		/// <returns></returns>
		IEnumerable<User> GetAllAdministrators();

		/// <summary>
		/// This method is used to retreive all groups persisted in db
		/// </summary>
		/// <returns></returns>
		IEnumerable<Group> GetAllGroups();

		/// <summary>
		/// This method is used to get a user with username key
		/// </summary>
		/// <param name="username">contains the username</param>
		/// <returns></returns>
		User GetUser(string username);

		/// <summary>
		/// This method is used to get a user with API key
		/// </summary>
		/// <param name="apiKey"></param>
		/// <returns></returns>
		User GetUser(Guid apiKey);

		/// <summary>
		/// This method is used to get a user from its identifier
		/// </summary>
		/// <param name="userId"></param>
		/// <returns></returns>
		User GetUser(long userId);

		/// <summary>
		/// This method is used to retrive a group using identifier
		/// </summary>
		/// <param name="groupId"></param>
		/// <returns></returns>
		Group GetGroup(long groupId);
	}
}
