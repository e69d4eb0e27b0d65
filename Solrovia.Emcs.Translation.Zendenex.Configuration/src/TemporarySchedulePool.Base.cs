using System;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	/// <summary>
	/// Represents a Solrovia Programming Software - System - Data - 
	/// Alarm User/Temporary Schedule Pool configuration data source.
	/// </summary>
	public abstract class TemporarySchedulePoolBase : ObjectBase {
		#region Constants

		/// <summary>
		///		The number of schedules that are support by this product.
		/// </summary>
		public const int CardAccessSchedules = 8 ;

		/// <summary>
		/// The number of areas per schedule that are support by this product.
		/// </summary>
		public const int AreasPerProduct = 8 ;
		#endregion
		#region Construction
		/// <summary>
		///		Creates a new instance of a schedule configuration data source.
		/// </summary>
		/// <param name="configurationData">
		///		The binary data used to fill the block structure.
		/// </param>
		/// <exception cref="System.ArgumentNullException">
		///		<paramref name="configurationData"/> is <b>null</b>.
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		///		<paramref name="configurationData"/> does not contain <see cref="TemporarySchedulePool.BlockSize">
		///		BlockSize</see> bytes.
		///</exception>
		public TemporarySchedulePoolBase(byte[] configurationData): base (ConfigurationType.TemporarySchedulePool, 0, configurationData) {}
		#endregion

		#region Attributes
		#region Header
		/// <summary>
		///		Gets or sets the alarm user vocabulary.
		/// </summary>
		/// <remarks>
		///		Maximum of 8 characters.
		/// </remarks>
		public abstract string Auxiliary1AlarmUserVocabulary { get ; set ; }

		/// <summary>
		///		Gets or sets the alarm user vocabulary.
		/// </summary>
		/// <remarks>
		///		Maximum of 8 characters.
		/// </remarks>
		public abstract string Auxiliary2AlarmUserVocabulary { get ; set ; }
		#endregion Header

		#region Schedule
		/// <summary>
		///		Sets the alarm user ID for a temporary schedule.
		/// </summary>
		/// <param name="scheduleId">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <param name="alarmUserId">
		///		The ID to be set.
		/// </param>
		public abstract void SetAlarmUserId(int scheduleId, int alarmUserId);

		/// <summary>
		///		Retreives the alarm user ID from the temporary schedule.
		/// </summary>
		/// <param name="scheduleId">
		///		The schedule (1 to 8) to be retrieved.
		/// </param>
		/// <returns>
		///		The alarm user ID.
		/// </returns>
		public abstract int GetAlarmUserId(int scheduleId);
		/// <summary>
		///		Sets the alarm user type for a temporary schedule.
		/// </summary>
		/// <param name="scheduleId">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <param name="type">
		///		The alarm user type to be set.
		/// </param>
		public abstract void SetAlarmUserType(int scheduleId, CardAccessUserType type);

		/// <summary>
		///		Returns the alarm user type for a temporary schedule.
		/// </summary>
		/// <param name="scheduleId">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <returns>
		///		The alarm user type.
		/// </returns>
		public abstract CardAccessUserType GetAlarmUserType(int scheduleId);

		/// <summary>
		///  Sets the 'Allow entry outside hours' for a temporary schedule.
		/// </summary>
		/// <param name="scheduleId">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <param name="value">
		///		The value to be set.
		/// </param>
		public abstract void SetAllowEntryOutsideHours(int scheduleId, bool value);

		/// <summary>
		///		Returns the the 'Allow entry outside hours' for a temporary schedule.
		/// </summary>
		/// <param name="scheduleId">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <returns>
		///		The value.
		/// </returns>
		public abstract bool GetAllowEntryOutsideHours(int scheduleId);

		/// <summary>
		///  Sets the 'Allow log on all areas' for a temporary schedule.
		/// </summary>
		/// <param name="scheduleId">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <param name="value">
		///		The value to be set.
		/// </param>
		public abstract void SetAllowLogOnAllAreas(int scheduleId, bool value);

		/// <summary>
		///		Returns the the 'Allow log on all areas' for a temporary schedule.
		/// </summary>
		/// <param name="scheduleId">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <returns>
		///		The value.
		/// </returns>
		public abstract bool GetAllowLogOnAllAreas(int scheduleId);

		/// <summary>
		///  Sets the 'Allow access control' for a temporary schedule.
		/// </summary>
		/// <param name="scheduleId">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <param name="value">
		///		The value to be set.
		/// </param>
		public abstract void SetAllowAccessControl(int scheduleId, bool value);

		/// <summary>
		///		Returns the the 'Allow access control' for a temporary schedule.
		/// </summary>
		/// <param name="scheduleId">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <returns>
		///		The value.
		/// </returns>
		public abstract bool GetAllowAccessControl(int scheduleId);

		/// <summary>
		///  Sets the 'Allow camera management' for a temporary schedule.
		/// </summary>
		/// <param name="scheduleId">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <param name="value">
		///		The value to be set.
		/// </param>
		public abstract void SetAllowCameraManagement(int scheduleId, bool value);

		/// <summary>
		///		Returns the the 'Allow camera management' for a temporary schedule.
		/// </summary>
		/// <param name="scheduleId">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <returns>
		///		The value.
		/// </returns>
		public abstract bool GetAllowCameraManagement(int scheduleId);

		/// <summary>
		///  Sets the 'Allow isolate' for a temporary schedule.
		/// </summary>
		/// <param name="scheduleId">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <param name="value">
		///		The value to be set.
		/// </param>
		public abstract void SetAllowIsolate(int scheduleId, bool value);

		/// <summary>
		///		Returns the the 'Allow isolate' for a temporary schedule.
		/// </summary>
		/// <param name="scheduleId">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <returns>
		///		The value.
		/// </returns>
		public abstract bool GetAllowIsolate(int scheduleId);

		/// <summary>
		///		Sets the PIN number for a temporary schedule.
		/// </summary>
		/// <param name="scheduleId">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <param name="pin">
		///		The PIN number to be set.
		/// </param>
		public abstract void SetPin(int scheduleId, int pin);

		/// <summary>
		///		Retreives the PIN number from the temporary schedule.
		/// </summary>
		/// <param name="scheduleId">
		///		The schedule (1 to 8) to be retrieved.
		/// </param>
		/// <returns>
		///		The PIN number.
		/// </returns>
		public abstract int GetPin(int scheduleId);

		/// <summary>
		///		Sets the access control code for a temporary schedule.
		/// </summary>
		/// <param name="scheduleId">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <param name="id">
		///		The code to be set.
		/// </param>
		public abstract void SetAccessControlCode(int scheduleId, int id);

		/// <summary>
		///		Retreives the access control code from the temporary schedule.
		/// </summary>
		/// <param name="scheduleId">
		///		The schedule (1 to 8) to be retrieved.
		/// </param>
		/// <returns>
		///		The access control code.
		/// </returns>
		public abstract int GetAccessControlCode(int scheduleId);

		/// <summary>
		///		Sets the schedule day for a temporary schedule.
		/// </summary>
		/// <param name="scheduleId">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <param name="day">
		///		The schedule day to be used for zero values.
		/// </param>
		public abstract void SetScheduleDay(int scheduleId, OperationDays day);

		/// <summary>
		///		Returns the schedule day in a temporary schedule.
		/// </summary>
		/// <param name="scheduleId">
		///		The schedule (1 to 8) to be set.
		/// </param>
		public abstract OperationDays GetScheduleDay(int scheduleId);

		/// <summary>
		///		Sets if the schedule should be deleted after each usage.
		/// </summary>
		/// <param name="scheduleId">
		///		The schedule to be set.
		/// </param>
		/// <param name="value">
		///		True to delete schedule after each use.
		/// </param>
		public abstract void SetDeleteScheduleAfterUser(int scheduleId, bool value);

		/// <summary>
		///		Returns if the schedule is deleted after each usage.
		/// </summary>
		/// <param name="scheduleId">
		///		The schedule to be set.
		/// </param>
		/// <returns>
		///		True if schedule will be deleted after each use.
		/// </returns>
		public abstract bool GetDeleteScheduleAfterUser(int scheduleId);

		/// <summary>
		///		Sets the areas accessed for a temporary schedule.
		/// </summary>
		/// <param name="scheduleId">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <param name="areaID">
		///		The area to be set (1 to 8).
		/// </param>
		/// <param name="value">
		///		The value to be set for the specified are.
		/// </param>
		public abstract void SetAreasAccessed(int scheduleId, int areaID, bool value);

		/// <summary>
		///		Gets the areas accessed for a temporary schedule.
		/// </summary>
		/// <param name="scheduleId">
		///		The schedule (1 to 8) to be retrieved.
		/// </param>
		/// <param name="areaID">
		///		The area to be retrieved (1 to 8).
		/// </param>
		public abstract bool GetAreasAccessed(int scheduleId, int areaID);

		/// <summary>
		///		Sets the start time for a temporary schedule.
		/// </summary>
		/// <param name="scheduleId">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <param name="time">
		///		The start time to be set.
		/// </param>
		/// <remarks>
		///		Granularity is limited to minutes.
		/// </remarks>
		public abstract void SetStartTime(int scheduleId, TimeSpan time);

		/// <summary>
		///		Returns the start time for a temporary schedule.
		/// </summary>
		/// <param name="scheduleId">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <returns>
		///		The start time.
		/// </returns>
		public abstract TimeSpan GetStartTime(int scheduleId);

		/// <summary>
		///		Sets the end time for a temporary schedule.
		/// </summary>
		/// <param name="scheduleId">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <param name="time">
		///		The end time to be set.
		/// </param>
		/// <remarks>
		///		Granularity is limited to minutes.
		/// </remarks>
		public abstract void SetEndTime(int scheduleId, TimeSpan time);

		/// <summary>
		///		Returns the end time for a temporary schedule.
		/// </summary>
		/// <param name="scheduleId">
		///		The schedule (1 to 8) to be retrieved.
		/// </param>
		/// <returns>
		///		The end time.
		/// </returns>
		public abstract TimeSpan GetEndTime(int scheduleId);

		/// <summary>
		///		Sets the duration for a temporary schedule.
		/// </summary>
		/// <param name="scheduleId">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <param name="time">
		///		The duration to be set.
		/// </param>
		/// <remarks>
		///		Granularity is limited to minutes.
		/// </remarks>
		public abstract void SetDuration(int scheduleId, TimeSpan time);

		/// <summary>
		///		Returns the duration for a temporary schedule.
		/// </summary>
		/// <param name="scheduleId">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <returns>
		///		The duration.
		/// </returns>
		public abstract TimeSpan GetDuration(int scheduleId);
		#endregion
		#endregion
	}
}
