using System;

using Criterion;
using DataWriter.DbLayer;

namespace DataWriterLib
{
	public class GroupUserPermission
		: DWObject<GroupUserPermission>
	{
		#region Properties

		public GroupUserPermissionType Permission { get; set; }

		public virtual Group Group { get; set; }
		public virtual User User { get; set; }

		#endregion

		#region Methods

		/// <summary>
		/// Create a copy of the following object.
		/// </summary>
		/// <returns>The copy, has an object.</returns>
		public override object Clone()
		{
			GroupUserPermission copy = new GroupUserPermission();
			// User and Group are copied by reference, not duplicated.
			Clone(copy);
			return copy;
		}
		/// <summary>
		/// Clone the current object into another.
		/// </summary>
		/// <param name="copy">The receptor copy</param>
		public override void Clone(object copy)
		{
			(copy as GroupUserPermission).Permission = this.Permission;
			(copy as GroupUserPermission).Group = this.Group;
			(copy as GroupUserPermission).User = this.User;
		}

		public override string ToString()
		{
			// A null User becomes an empty string. A null Group is formatted as empty by
			// String.Format.
			return String.Format(Properties.Resources.GroupUserPermissionString, User != null ? User.ToString() : string.Empty, Permission, Group);
		}
		#endregion
		#region Constructors


		public GroupUserPermission()
			: base(null)
		{

		}

		#endregion
		public enum GroupUserPermissionType : long
		{
			Member = 0,
			Operator = 1,
			Administrator = 2
		}
	}
}
