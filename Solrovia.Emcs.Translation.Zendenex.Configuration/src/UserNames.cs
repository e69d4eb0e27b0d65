using System;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	/// <summary>
	/// Represents a Solrovia Programming Software - System - Data - 
	/// User Names configuration data source.
	/// This class cannot be inherited.
	/// </summary>
	public sealed class UserNames : ObjectBase
	{
		#region Constants

		/// <summary>
		/// The maximum number of user names.
		/// </summary>
		public const int MaxUserNames = 99;

		/// <summary>
		/// The size in bytes of each user name string.
		/// </summary>
		public const int NameSize = 20;

		/// <summary>
		/// The identifier tag sent with the configuration data.
		/// </summary>
		public const string Identifier = "RA21";

		/// <summary>
		/// The identifier tag sent with the configuration data when in enhanced mode.
		/// </summary>
		public const string IdentifierEnhancedMode = "RA121";
		#endregion

		#region Construction
		/// <summary>
		///		Creates a new instance of a user names configuration data source.
		/// </summary>
		public UserNames() : this(new byte[1980]) {}

		/// <summary>
		///		Creates a new instance of a user names configuration data source.
		/// </summary>
		/// <param name="configurationData">
		///		The binary data used to fill the block structure.
		/// </param>
		/// <exception cref="System.ArgumentNullException">
		///		<paramref name="configurationData"/> is <b>null</b>.
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		///		<paramref name="configurationData"/> does not contain 1980 bytes.
		///</exception>
		public UserNames(byte[] configurationData): base (ConfigurationType.UserNames, 0, configurationData) {
			if (configurationData == null)
				throw new ArgumentNullException("configurationData");
			// 1980 bytes is MaxUserNames (99) names of NameSize (20) bytes each.
			if (configurationData.Length != 1980) 
				throw new ArgumentOutOfRangeException("configurationData", 1980 + " bytes are expected");
		}
		#endregion

		#region Direct access
		string getField(int offset) { return GetString(offset, UserNames.NameSize); }
		void setField(int offset, string value) { SetString(offset, value, UserNames.NameSize); }
		#endregion

		#region Methods
		/// <summary>
		///		Sets a user name.
		/// </summary>
		/// <param name="id">
		///		Identifies the designated name to set.
		///		ID's 1 to 99 are valid.
		/// </param>
		/// <param name="name">
		///		The name to set.
		/// </param>
		/// <exception cref="System.ArgumentOutOfRangeException">
		///		<paramref name="id"/> is less than 1 or greater than
		///		<see cref="Solrovia.Emcs.Translation.Zendenex.Configuration.UserNames.MaxUserNames">MaxUserNames</see>.
		///</exception>
		public void SetUserName(int id, string name)
		{
			if ((id < 1) || (id > UserNames.MaxUserNames))
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			// For example, id 99 starts at 98 * 20 = 1960 and fills bytes 1960 to 1979.
			int offset = (id - 1) * UserNames.NameSize;
			setField(offset, name);
		}

		/// <summary>
		///		Returns a user name.
		/// </summary>
		/// <param name="id">
		///		Identifies the desired name to return.
		///		ID's 1 to 99 are valid.
		/// </param>
		/// <returns>
		///		A user name string.
		/// </returns>
		/// <exception cref="System.ArgumentOutOfRangeException">
		///		<paramref name="id"/> is less than 1 or greater than
		///		<see cref="Solrovia.Emcs.Translation.Zendenex.Configuration.UserNames.MaxUserNames">MaxUserNames</see>.
		///</exception>
		public string GetUserName(int id)
		{
			if ((id < 1) || (id > UserNames.MaxUserNames))
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			int offset = (id - 1) * UserNames.NameSize;
			return getField(offset);
		}
		#endregion
	}
}
