using System.Collections.Generic;
using System.Linq;
using DataWriterLib.Identification;

namespace DataWriterLib.Database
{
	/// <summary>
	/// This interface defines the methods used to query encoding tasks
	/// </summary>
	public interface IEncodingTaskQueryDb
	{
		/// <summary>
		/// This method is used to get all encoding tasks in the current datawriter database
		/// </summary>
		/// <param name="group">contains the group</param>
		/// <param name="right"></param>
		/// <returns>return all encoding tasks</returns>
		IEnumerable<EncodingTask> GetAllEncodingTasks(Group group, AccessRights right);

		/// <summary>
		/// This method is used to get all tasks existing in the datawriter database, using acles check
		/// </summary>
		/// <param name="user">contains the user token</param>
		/// <param name="right">contains the asker right</param>
		/// <returns>return all encoding tasks with user acles</returns>
		IEnumerable<EncodingTask> GetAllEncodingTasks(User user, AccessRights right=AccessRights.Default);

		/// <summary>
		/// This method is used to query an encoding task with its identifier
		/// </summary>
		/// <param name="identifier">contains the encoding task identifier</param>
		/// <returns>return an encoding task or null</returns>
		EncodingTask GetEncodingTaskByIdentifier(long identifier);

		/// <summary>
		/// This method is used to retreive a task from its name
		/// </summary>
		/// <param name="name">contains the task name</param>
		/// <returns>return an encoding task or null</returns>
		EncodingTask GetEncodingTaskByName(string name);

		/// <summary>
		/// This method is used to retreive the encoding task using a particular data template
		/// </summary>
		/// <param name="dataTemplate">conatins the data template</param>
		/// <returns>return a list of tasks</returns>
		IEnumerable<EncodingTask> GetAllEncodingTasksForDataTemplate(DataTemplate dataTemplate);
	}
}
