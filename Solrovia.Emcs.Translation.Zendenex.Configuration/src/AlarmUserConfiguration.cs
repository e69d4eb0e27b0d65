using System;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	/// <summary>
	/// The alarm user configuration defines the user access level for a logged on user
	/// and the area in which they are logged in. 
	/// </summary>
	public abstract class AlarmUserConfiguration : ObjectBase
	{
		/// <summary>
		/// Gets or sets the user defined text of auxiliary output 1.
		/// </summary>
		/// <value>The user defined text of auxiliary output 1.</value>
		/// <exception cref="ArgumentNullException">The value to be set is null.</exception>
		/// <exception cref="ArgumentOutOfRangeException">The value to be set exceeds the 12 character limit.</exception>
		public abstract string Auxiliary1UserDefinedText { get; set; }

		/// <summary>
		/// Gets or sets the user defined text of auxiliary output 2.
		/// </summary>
		/// <value>The user defined text of auxiliary output 2.</value>
		/// <exception cref="ArgumentNullException">The value to be set is null.</exception>
		/// <exception cref="ArgumentOutOfRangeException">The value to be set exceeds the 12 character limit.</exception>
		public abstract string Auxiliary2UserDefinedText { get; set; }

		/// <summary>
		/// Sets the pin code for the specified alarm user.
		/// </summary>
		/// <param name="id">The alarm user identifier. Possible values are from 1 to 60.</param>
		/// <param name="pin">The pin code value to set.</param>
		/// <exception cref="ArgumentOutOfRangeException">The id or pin value are outside the values range.</exception>
		public abstract void SetPinCode( int id, int pin );
		
		/// <summary>
		/// Gets the pin code for the specified alarm user.
		/// </summary>
		/// <param name="id">The alarm user identifier. Possible values are from 1 to 60.</param>
		/// <returns>The pin code for the specified alarm user.</returns>
		/// <exception cref="ArgumentOutOfRangeException">The id is outside the value range.</exception>
		public abstract int GetPinCode( int id );
		
		/// <summary>
		/// Sets the alarm user type for the specified alarm user.
		/// </summary>
		/// <param name="type">The new access level.</param>
		/// <param name="id">The alarm user identifier. Possible values are from 1 to 60.</param>
		/// <exception cref="ArgumentOutOfRangeException">The id is outside the value range.</exception>
		public abstract void SetAlarmUserType( int id, CardAccessUserType type );
		
		/// <summary>
		/// Gets the user type for the specified alarm user.
		/// </summary>
		/// <param name="id">The alarm user identifier. Possible values are from 1 to 60.</param>
		/// <returns>The alarm user type.</returns>
		/// <exception cref="ArgumentOutOfRangeException">The id is outside the value range.</exception>
		public abstract CardAccessUserType GetAlarmUserType( int id );
		
		/// <summary>
		/// Sets whether the alarm user is allowed entry outside hours.
		/// </summary>
		/// <param name="value">Set to <see langword="true"/>to allow entry outside hours; <see langword="false"/> otherwise.</param>
		/// <param name="id">The alarm user identifier. Possible values are from 1 to 60.</param>
		/// <exception cref="ArgumentOutOfRangeException">The id is outside the value range.</exception>
		public abstract void SetAllowEntryOutsideHours( int id, bool value );
		
		/// <summary>
		/// Gets whether the alarm user is allowed entry outside hours.
		/// </summary>
		/// <param name="id">The alarm user identifier. Possible values are from 1 to 60.</param>
		/// <returns><see langword="true"/> if the specified alarm user is allowed entry outside hours; <see langword="false"/> otherwise.</returns>
		/// <exception cref="ArgumentOutOfRangeException">The id is outside the value range.</exception>
		public abstract bool GetAllowEntryOutsideHours( int id );

		/// <summary>
		/// Sets whether the alarm user is allowed log on in all areas.
		/// </summary>
		/// <param name="value">Set to <see langword="true"/> to allow log on in all areas; <see langword="false"/> otherwise.</param>
		/// <param name="id">The alarm user identifier. Possible values are from 1 to 60.</param>
		/// <exception cref="ArgumentOutOfRangeException">The id is outside the value range.</exception>
		public abstract void SetAllowLogOnAllAreas( int id, bool value );
		
		/// <summary>
		/// Gets whether the alarm user is allowed log on in all areas.
		/// </summary>
		/// <param name="id">The alarm user identifier. Possible values are from 1 to 60.</param>
		/// <returns><see langword="true"/> if the specified alarm user is allowed log on in all areas; <see langword="false"/> otherwise.</returns>
		/// <exception cref="ArgumentOutOfRangeException">The id is outside the value range.</exception>
		public abstract bool GetAllowLogOnAllAreas( int id );

		/// <summary>
		/// Sets whether the alarm user is allowed to manage access control.
		/// </summary>
		/// <param name="value">Set to <see langword="true"/> to allow managing access control; <see langword="false"/> otherwise.</param>
		/// <param name="id">The alarm user identifier. Possible values are from 1 to 60.</param>
		/// <exception cref="ArgumentOutOfRangeException">The id is outside the value range.</exception>
		public abstract void SetAllowAccessControl( int id, bool value );
		
		/// <summary>
		/// Gets whether the alarm user is allowed to manage access control.
		/// </summary>
		/// <param name="id">The alarm user identifier. Possible values are from 1 to 60.</param>
		/// <returns><see langword="true"/> if the specified alarm user is allowed to manage access control; <see langword="false"/> otherwise.</returns>
		/// <exception cref="ArgumentOutOfRangeException">The id is outside the value range.</exception>
		public abstract bool GetAllowAccessControl( int id );

		/// <summary>
		/// Sets whether the alarm user is allowed to manage camera operation.
		/// </summary>
		/// <param name="value">Set to <see langword="true"/> to allow managing camera operation; <see langword="false"/> otherwise.</param>
		/// <param name="id">The alarm user identifier. Possible values are from 1 to 60.</param>
		/// <exception cref="ArgumentOutOfRangeException">The id is outside the value range.</exception>
		public abstract void SetAllowCameraManagement( int id, bool value );

		/// <summary>
		/// Gets whether the alarm user is allowed to manage camera operation.
		/// </summary>
		/// <param name="id">The alarm user identifier. Possible values are from 1 to 60.</param>
		/// <returns><see langword="true"/> if the specified alarm user is allowed to manage camera operation; <see langword="false"/> otherwise.</returns>
		/// <exception cref="ArgumentOutOfRangeException">The id is outside the value range.</exception>
		public abstract bool GetAllowCameraManagement( int id );


		/// <summary>
		/// Sets whether the alarm user is allowed to isolate.
		/// </summary>
		/// <param name="value">Set to <see langword="true"/> to allow isolate; <see langword="false"/> otherwise.</param>
		/// <param name="id">The alarm user identifier. Possible values are from 1 to 60.</param>
		/// <exception cref="ArgumentOutOfRangeException">The id is outside the value range.</exception>
		public abstract void SetAllowIsolate( int id, bool value );
		
		/// <summary>
		/// Gets whether the alarm user is allowed to isolate.
		/// </summary>
		/// <param name="id">The alarm user identifier. Possible values are from 1 to 60.</param>
		/// <returns><see langword="true"/> if the specified alarm user is allowed to isolate; <see langword="false"/> otherwise.</returns>
		/// <exception cref="ArgumentOutOfRangeException">The id is outside the value range.</exception>
		public abstract bool GetAllowIsolate( int id );

		/// <summary>
		/// Sets whether the alarm user is allowed to log on to the specified area.
		/// </summary>
		/// <param name="id">The alarm user identifier. Possible values are from 1 to 60.</param>
		/// <param name="area">The area number to log on to.</param>
		/// <param name="value">Set to <see langword="true"/> to allow alarm user log on; <see langword="false"/> otherwise.</param>
		/// <exception cref="ArgumentOutOfRangeException">The id or area is outside the value range.</exception>
		public abstract void SetAreaAllowed( int id, int area, bool value );
		
		/// <summary>
		/// Gets whether the alarm user is allowed to log on to the specified area.
		/// </summary>
		/// <param name="id">The alarm user identifier. Possible values are from 1 to 60.</param>
		/// <param name="area">The area number to check allowed access.</param>
		/// <returns><see langword="true"/> if the specified alarm user is allowed to log on to the specified area; <see langword="false"/> otherwise.</returns>
		/// <exception cref="ArgumentOutOfRangeException">The id or area is outside the value range.</exception>
		public abstract bool GetAreaAllowed( int id, int area );

		/// <summary>
		/// Sets the settings for CMFP/RFA staff type 1.
		/// </summary>
		/// <param name="area">The area to associate the staff type 1 with.</param>
		/// <param name="setting">The new staff type 1 settings.</param>
		/// <exception cref="ArgumentOutOfRangeException">The area is outside the value range.</exception>
		public abstract void SetStaffType1Options( int area, StaffTypeOptions setting );
		
		/// <summary>
		/// Gets the current setting for CMFP/RFA staff type 1.
		/// </summary>
		/// <param name="area">The area to associate the staff type 1 with.</param>
		/// <returns>The CMFP/RFA staff type 1 settings for the specified area.</returns>
		/// <exception cref="ArgumentOutOfRangeException">The area is outside the value range.</exception>
		public abstract StaffTypeOptions GetStaffType1Options( int area );
			
		/// <summary>
		/// Sets the settings for CMFP/RFA staff type 2.
		/// </summary>
		/// <param name="area">The area to associate the staff type 2 with.</param>
		/// <param name="setting">The new staff type 2 settings.</param>
		/// <exception cref="ArgumentOutOfRangeException">The area is outside the value range.</exception>
		public abstract void SetStaffType2Options( int area, StaffTypeOptions setting );
		
		/// <summary>
		/// Gets the current setting for CMFP/RFA staff type 2.
		/// </summary>
		/// <param name="area">The area to associate the staff type 2 with.</param>
		/// <returns>The CMFP/RFA staff type 2 settings for the specified area.</returns>
		/// <exception cref="ArgumentOutOfRangeException">The area is outside the value range.</exception>
		public abstract StaffTypeOptions GetStaffType2Options( int area );
			
		/// <summary>
		/// Sets the settings for CMFP/RFA staff type 3.
		/// </summary>
		/// <param name="area">The area to associate the staff type 3 with.</param>
		/// <param name="setting">The new staff type 3 settings.</param>
		/// <exception cref="ArgumentOutOfRangeException">The area is outside the value range.</exception>
		public abstract void SetStaffType3Options( int area, StaffTypeOptions setting );
		
		/// <summary>
		/// Gets the current setting for CMFP/RFA staff type 3.
		/// </summary>
		/// <param name="area">The area to associate the staff type 3 with.</param>
		/// <returns>The CMFP/RFA staff type 3 settings for the specified area.</returns>
		/// <exception cref="ArgumentOutOfRangeException">The area is outside the value range.</exception>
		public abstract StaffTypeOptions GetStaffType3Options( int area );
			
		/// <summary>
		/// Sets the settings for CMFP/RFA staff type 4.
		/// </summary>
		/// <param name="area">The area to associate the staff type 4 with.</param>
		/// <param name="setting">The new staff type 4 settings.</param>
		/// <exception cref="ArgumentOutOfRangeException">The area is outside the value range.</exception>
		public abstract void SetStaffType4Options( int area, StaffTypeOptions setting );
		
		/// <summary>
		/// Gets the current setting for CMFP/RFA staff type 4.
		/// </summary>
		/// <param name="area">The area to associate the staff type 4 with.</param>
		/// <returns>The CMFP/RFA staff type 4 settings for the specified area.</returns>
		/// <exception cref="ArgumentOutOfRangeException">The area is outside the value range.</exception>
		public abstract StaffTypeOptions GetStaffType4Options( int area );

		/// <summary>
		/// Initializes a new instance of the <see cref="AlarmUserConfiguration"/> class with the specified configuration data.
		/// </summary>
		/// <param name="configurationData">
		/// Configuration data to initialize the object with.
		/// </param>
		/// <param name="type">
		/// An architecture specific type for the object.
		/// </param>
		protected AlarmUserConfiguration( byte[] configurationData, ConfigurationType type )
			: base( type, 0, configurationData )
		{
		}
	}
}
