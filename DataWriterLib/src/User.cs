/*
 * Represents an account with group memberships, a salted password hash, an API key and credits,
 * and decides access rights from those memberships. A user's global rights are the union of its
 * groups' global rights. Template-specific permissions add to these for a given encoding task or
 * print template. Login by name and password, or by API key, loads the user from the database and
 * rejects it when the check fails, when the account is disabled, or when it has no group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using CommonLib;
using DataWriter.DbLayer;
using DataWriterLib.Database;

namespace DataWriterLib
{
	public class User : DWObject<User>
	{
		public User ( ) : base(null)
		{
			Username = "New username";
			Salt = string.Empty;
			GroupPermissions = new List<GroupUserPermission> ( );
		}

		public bool IsDisabled
		{
			get;
			set;
		}
		public string Username
		{
			get;
			set;
		}
		
		public virtual List<GroupUserPermission> GroupPermissions
		{
			get;
			set;
		}
        
		public string Password
		{
			get;
			set;
		}
		
		public Guid ApiKey
		{
			get;
			set;
		}
		
		public bool UseIntegratedAuthentication
		{
			get;
			set;
		}
		
		public long Credits
		{
			get;
			set;
		}

		public string Salt
		{
			get;
			set;
		}
		
		public override string ToString ( )
		{
			return Username;
		}

		public override object Clone ( )
		{
			User ret = new User ( );
			Clone(ret);
			return ret;
		}
		public override void Clone ( object copy )
		{
			User user = copy as User;
			user.Username = Username;
			foreach ( GroupUserPermission gup in GroupPermissions )
			{
				GroupUserPermission cloneGup = gup.Clone ( ) as GroupUserPermission;
				cloneGup.User = user;
				user.GroupPermissions.Add ( cloneGup );
			}

			// The copy gets a new API key instead of sharing the source's key, and each cloned
			// permission is pointed at the copy.
			user.ApiKey = Guid.NewGuid ( );
		}

		/// <summary>
		/// Checks if the user can control the records.
		/// </summary>
		/// <param name="taskIdentifier">Encoding task to check permissions for</param>
		/// <returns>True if can</returns>
		public bool CanControlRecords ( long taskIdentifier )
		{
			// Loads the task from the database and checks against it; if the lookup gives null,
			// only global rights are checked.
			var queryDb = DbLayerQueryFactory.GetInstance ( true ).CreateEncodingTaskQueryDb ( );
			EncodingTask task = queryDb.GetEncodingTaskByIdentifier(taskIdentifier);

		    return CanControlRecords(task);
		}

	    public bool CanControlRecords(EncodingTask task = null)
	    {
	        return CheckPermission(AccessRights.ControlRecords, task);
	    }

	    public bool CanControlTasks(EncodingTask task = null)
	    {
	        return CheckPermission(AccessRights.ControlTasks, task);
	    }

	    public bool CanAdministrate(EncodingTask task = null)
	    {
	        return CheckPermission(AccessRights.Administrate, task);
	    }

		public bool CanEncode ( EncodingTask task )
		{
			return CheckPermission(AccessRights.EncodeRecords, task);
		}

		public bool CheckPermission ( AccessRights right, EncodingTask task = null )
		{
			// Template permissions are consulted only when the task has an encoding template with
			// at least one permission entry; otherwise global rights alone decide.
			if ( task != null && task.DataTemplateOwner != null && task.DataTemplateOwner.EncodingTemplate != null )
			{
				EncodingTemplate template = task.DataTemplateOwner.EncodingTemplate;
				if ( template.Permissions.Count > 0 )
				{
					foreach ( GroupUserPermission gp in GroupPermissions )
					{
						if ( (gp.Group.GlobalRights & right) == right )
						{
							return true;
						}
						// Finds the template entry for the same group and requires every bit of
						// the right in it; a group with no entry gives null and is skipped.
						if ( template.Permissions.FirstOrDefault(g => g.Group.Identifier == gp.Group.Identifier)?.Rights.HasFlag(right) == true )
						{
							return true;
						}
					}
				}
			}

			return (GetGlobalRights ( ) & right) == right;
		}

		public bool CheckPermission ( AccessRights right, string printTemplate )
		{
			if ( !string.IsNullOrEmpty ( printTemplate ) )
			{
				foreach ( GroupUserPermission gp in GroupPermissions )
				{
					if ( (gp.Group.GlobalRights & right) == right)
					{
						return true;
					}
					// Print template names must match exactly, and a matching entry must hold all
					// bits of the right.
					foreach ( GroupPrintTemplatePermission gpt in gp.Group.PrintTemplatePermissions.Where(t => t.Template == printTemplate))
					{
						if ((gpt.Rights & right) == right)
						{
							return true;
						}
					}
				}
			}

			return (GetGlobalRights ( ) & right) == right;
		}

		public AccessRights GetGlobalRights ( )
		{
			// Starts from Default and ORs in each group's rights, so joining more groups can only
			// add rights.
			var ret = AccessRights.Default;
			foreach ( GroupUserPermission gp in GroupPermissions )
			{
				ret |= gp.Group.GlobalRights;
			}
			return ret;
		}

		public void ChangePassword ( string password )
		{
			using( var provider = new RNGCryptoServiceProvider())
			{
				// Sixteen random bytes become a 32-character hex salt, and a new salt is drawn on
				// every change.
				byte[] salt = new byte[16];
				provider.GetBytes ( salt );
				Salt = ByteArrayToString.ByteArrayToHexString(salt);	
				Password = GetStoredPassword ( Salt, password );
			}
		
		}

		public static string GetStoredPassword ( string salt, string password )
		{
			string ret = null;

			if ( salt != null && password != null )
			{
				// Hashes the UTF-8 bytes of the salt followed by the password with SHA-256 and
				// returns 64 hex characters; a null input gives null.
				ret = ByteArrayToString.ByteArrayToHexString ( SHA256.Create().ComputeHash ( Encoding.UTF8.GetBytes ( salt + password ) ) );
			}

			return ret;
		}

		public static User Authenticate ( string username, string password )
		{
			if ( string.IsNullOrEmpty ( username ) )
			{
				return null;
			}

			// Make username lowercase, because the constraint on the database might be too slow.
			username = username.ToLower ( );

			User ret = DbLayerQueryFactory.GetInstance( true ).CreateUserGroupQueryDb ( ).GetUser ( username );
			if ( ret != null )
			{
				if ( ret.Password != GetStoredPassword ( ret.Salt, password ) )
				{
					ret = null;
				}
				else
				{
					// A correct password is still refused for a disabled account or one with no
					// group permissions.
					if ( !ret.GroupPermissions.Any ( ) || ret.IsDisabled )
					{
						ret = null;
					}
				}
			}
		
			return ret;
		}

		public static User Authenticate ( string apiKey )
		{
			if ( string.IsNullOrEmpty ( apiKey ) )
			{
				return null;
			}

			// A string that is not a valid GUID makes the Guid constructor throw instead of
			// returning null.
			User ret = DbLayerQueryFactory.GetInstance( true ).CreateUserGroupQueryDb ( ).GetUser ( new Guid( apiKey ) );
			if ( ret != null )
			{
				if ( ret.GroupPermissions.Count == 0 || ret.IsDisabled )
				{
					ret = null;
				}
			}

			return ret;
		}
	}
}
