using Criterion;
using DataWriter.DbLayer;

namespace DataWriterLib
{
	public class GroupPrintTemplatePermission : DWObject<GroupPrintTemplatePermission>
	{
		#region Properties

		public AccessRights Rights { get; set; }

		public virtual Group Group { get; set; }
		public virtual string Template { get; set; }

		#endregion

		#region Methods

		/// <summary>
		/// Create a copy of the following object.
		/// </summary>
		/// <returns>The copy, has an object.</returns>
		public override object Clone()
		{
			GroupPrintTemplatePermission copy = new GroupPrintTemplatePermission();
			// Group is copied by reference, so the copy and the original share one Group object.
			Clone(copy);
			return copy;
		}

		/// <summary>
		/// Clone the current object into another.
		/// </summary>
		/// <param name="copy">The receptor copy</param>
		public override void Clone(object copy)
		{
			(copy as GroupPrintTemplatePermission).Rights = this.Rights;
			(copy as GroupPrintTemplatePermission).Group = this.Group;
			(copy as GroupPrintTemplatePermission).Template = this.Template;
		}

		public override string ToString()
		{
			// Shows "-" for a null or empty template so a list never shows a blank entry.
			return (string.IsNullOrEmpty(Template)?"-":Template);
		}

		#endregion

		#region Constructors


		public GroupPrintTemplatePermission()
			: base(null)
		{

		}

		#endregion
	}
}
