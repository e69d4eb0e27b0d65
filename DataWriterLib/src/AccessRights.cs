using System;

namespace DataWriterLib
{
	/// <summary>
	/// describe all access in AccessRights
	/// </summary>
	[Flags]
	public enum AccessRights : long
	{
		/// <summary>
		/// No right
		/// </summary>
		Default = 0,

		/// <summary>
		/// You can manage encoding templates
		/// </summary>
		ManageEncodingTemplates = 1 << 0,

		/// <summary>
		/// You can manage data template
		/// </summary>
		ManageDataTemplates = 1 << 1,

		/// <summary>
		/// You can manage tasks
		/// </summary>
		ManageTasks = 1 << 2,

		/// <summary>
		/// You can edit locked fields if they are allowed
		/// </summary>
		EditLockedFields = 1 << 3,

		/// <summary>
		/// You can manage the records
		/// </summary>
		ManageRecords = 1 << 4,
		
		/// <summary>
		/// You can encode the records
		/// </summary>
		EncodeRecords = 1 << 5,

		/// <summary>
		/// You can start/stop the tasks
		/// </summary>
		SartStopTasks = 1 << 6,

		/// <summary>
		/// You can manage users
		/// </summary>
		ManageUsers = 1 << 7,

		/// <summary>
		/// You can manage the log entries
		/// </summary>
		ManageLogs = 1 << 8,

		/// <summary>
		/// You can view logs
		/// </summary>
		ViewLogs = 1 << 9,

		/// <summary>
		/// You can administrate the entire tool
		/// </summary>
		Administrate = 1 << 10,

		/// <summary>
		/// You can control the production
		/// </summary>
		ControlRecords = 1 << 11,

		/// <summary>
		/// You can control the tasks
		/// </summary>
		ControlTasks = 1 << 12,

		/// <summary>
		/// You can manage data printer
		/// </summary>
		ManageDataPrinter = 8182,

		/// <summary>
		/// You can manage groups
		/// </summary>
		ManageGroups = 16364,

		/// <summary>
		/// You can do everything
		/// </summary>
		All = 16383,

		// Names the task screens use for the rights above.
		EncodeTask = EncodeRecords,

		ModifyTask = ManageTasks,

		DeleteTask = ManageTasks,

		ModifyRecords = ManageRecords,
	}
}
