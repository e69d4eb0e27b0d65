#region Using directives

using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data.Units;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;
#endregion

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// Summarizes data about the current active user.
    /// </summary>
	public class UserData
	{
		/// <summary>
		/// Order matters: the constructor defaults to InformationOnly, the first value.
		/// </summary>
		public enum AccessType
		{
			InformationOnly,
			BuildingOfficer,
			ServicePersonnel
		};

		private		string				_UserName;
		private		string				_UserInitials;
		private		string				_Password;
		private		bool				_AccessEBL;
		private		bool				_AccessWEB;	
		private		AccessType			_AccessLevel;

		/// <summary>
		/// User's full name.
		/// </summary>
		public string UserName
		{
			get			{ return _UserName; }
			set			{ _UserName = value; }
		}

		/// <summary>
		/// User's initials, in caps.
		/// </summary>
		public string UserInitials
		{
			get			{ return _UserInitials; }
			set			{ _UserInitials = value; }
		}

		/// <summary>
		/// User's password.
		/// </summary>
		public string Password
		{
			get			{ return _Password; }
			set			{ _Password = value; }
		}

		/// <summary>
		/// Does the user have access to write/audit the EBL Pro?
		/// </summary>
		public bool AccessEBL
		{
			get			{ return _AccessEBL; }
			set			{ _AccessEBL = value; }
		}

		/// <summary>
		/// Does the user have access to log into the WEB Pro?
		/// </summary>
		public bool AccessWEB
		{
			get			{ return _AccessWEB; }
			set			{ _AccessWEB = value; }
		}

		/// <summary>
		/// Level of access?
		/// </summary>
		public AccessType AccessLevel
		{
			get			{ return _AccessLevel; }
			set			{ _AccessLevel = value; }
		}

		public string AccessLevelDescription
		{
			get
			{
				// Returns the localized name of the level; any value outside the enum gives a
				// fixed English string.
				if (_AccessLevel == AccessType.BuildingOfficer)
				{
					return BRARINIA.ZENRELIA.Resources.BuildingOfficer;
				}
				else if (_AccessLevel == AccessType.InformationOnly)
				{
					return BRARINIA.ZENRELIA.Resources.InformationOnly;
				}
				else if (_AccessLevel == AccessType.ServicePersonnel)
				{
					return BRARINIA.ZENRELIA.Resources.ServicePersonnel;
				}
				else
				{
					return "Unknkown";
				}
			}

			set
			{
				// Matches the localized names; any other text, including an empty one, becomes
				// ServicePersonnel.
				if (value == Resources.BuildingOfficer)
				{
					_AccessLevel = AccessType.BuildingOfficer;
				}
				else if (value == Resources.InformationOnly)
				{
					_AccessLevel = AccessType.InformationOnly;
				}
				else
				{
					_AccessLevel = AccessType.ServicePersonnel;
				}
			}
		}

		/// <summary>
		/// Constructor.  Zeroes out the class.
		/// </summary>
		public UserData()
		{
			_UserName				= "";
			_UserInitials			= "";
			_Password				= "";
			_AccessEBL				= false;
			_AccessWEB				= false;
			_AccessLevel			= AccessType.InformationOnly;
		}

		public UserData(string userName, string userInitials, string password, bool fAccessEBL, bool fAccessWEB, AccessType accessLevel)
		{
			_UserName				= userName;
			_UserInitials			= userInitials;
			_Password				= password;
			_AccessEBL				= fAccessEBL;
			_AccessWEB				= fAccessWEB;
			_AccessLevel			= accessLevel;
		}
	}
}
