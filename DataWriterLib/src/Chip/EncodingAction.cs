using System.ComponentModel.DataAnnotations.Schema;
using System.Xml.Serialization;
using System.Windows.Forms;
using DataWriterLib.Properties;
using DataWriterReaderLib;

namespace DataWriterLib.Chip
{
	/// <summary>
	/// This action is the base of all encoding actions
	/// </summary>
	public abstract class EncodingAction : ChipAction
	{
		/// <summary>
		/// This method is called to retreive the revert of this action
		/// </summary>
		/// <returns>return an other encoding action with the revert action</returns>
		public abstract EncodingAction GetRevertAction();

		/// <summary>
		/// This method is called to check the action
		/// </summary>
		/// <returns>true when the action is validate</returns>
		public abstract bool CheckAction(EncodingContext context, TaskRecord record);

		/// <summary>
		/// This property is used to check the revert action
		/// </summary>
		[XmlIgnore, System.Runtime.Serialization.IgnoreDataMember, NotMapped]
		public virtual bool HasRevertChildrens
		{
			// Defaults to true; an action with no revert children overrides this to return false.
			get { return true; }
		}

		/// <summary>
		/// This method is used if you need to construct the revert action
		/// </summary>
		/// <param name="context"></param>
		public virtual void ConstructProfile(EncodingContext context)
		{
		}
	}
}
