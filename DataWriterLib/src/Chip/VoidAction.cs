using System;
using System.ComponentModel;
using System.Xml.Serialization;
using DataWriterLib.Properties;
using DataWriterReaderLib;

namespace DataWriterLib.Chip
{
	/// <summary>
	/// This action permits to do nothing
	/// </summary>
	[System.Runtime.Serialization.KnownType(typeof(VoidAction))]
	public class VoidAction : EncodingAction
	{
		//- - - - - - - - - - PROPERTIES - - - - - - - - - -

		/// <summary>
		/// Get the display name
		/// </summary>
		public override string Name
		{
			// Shares its name and description resources with VoidCondition, so both show the same
			// text.
			get { return DataWriterLib.Properties.Resources.Void; }
		}

		/// <summary>
		/// Get the display description
		/// </summary>
		public override string Description
		{
			get { return DataWriterLib.Properties.Resources.VoidDescription; }
		}

		//- - - - - - - - - - METHODS - - - - - - - - - -

		/// <summary>
		/// This method is used to apply the chip object
		/// </summary>
		/// <param name="context">contains the record context</param>
		/// <param name="record">contains application</param>
		public override void Apply(EncodingContext context, TaskRecord record)
		{
		}

		/// <summary>
		/// This method is used to retreive the revert of this action
		/// </summary>
		/// <returns>return an other encoding action with the revert action</returns>
		public override EncodingAction GetRevertAction()
		{
			// A void action has no revert, so callers of GetRevertAction must accept null.
			return null;
		}

		/// <summary>
		/// This methos is used to check if the action is well configured
		/// </summary>
		public override bool CheckAction(EncodingContext context, TaskRecord record)
		{
			// Nothing is configured, so the check always passes for any context and record.
			return true;
		}

		/// <summary>
		/// This method is used to prepare the children action
		/// </summary>
		public override void PrepareChildrenAction(EncodingContext context, ChipAction childrenAction)
		{
		}

		/// <summary>
		/// This method is used to clone the object
		/// </summary>
		public override object Clone(bool copyChildrens)
		{
			//create to clone
			VoidAction newOperation = new VoidAction();

			//copy the chip object
			base.Clone(newOperation, copyChildrens);

			//return new operation
			return newOperation;
		}
	}
}
