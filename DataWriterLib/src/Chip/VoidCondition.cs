using System;
using System.ComponentModel;
using System.Xml.Serialization;
using DataWriterLib.Identification;
using DevExpress.XtraEditors;
using DataWriterLib.Properties;
using DataWriterReaderLib;

namespace DataWriterLib.Chip
{
	/// <summary>
	/// This condition is always valid
	/// </summary>
	[System.Runtime.Serialization.KnownType(typeof(VoidCondition))]
	public class VoidCondition : ChipCondition
	{
		//- - - - - - - - - - PROPERTIES - - - - - - - - - -

		/// <summary>
		/// Get the display name
		/// </summary>
		public override string Name
		{
			// Same name and description resources as VoidAction.
			get { return DataWriterLib.Properties.Resources.Void; }
		}

		/// <summary>
		/// Get the display description
		/// </summary>
		public override string Description
		{
			get { return DataWriterLib.Properties.Resources.VoidDescription; }
		}

		//- - - - - - - - - - - METHODS - - - - - - - - - - -

		/// <summary>
		/// This method is used to check the condition
		/// </summary>
		/// <returns>true when the condition is valid</returns>
		public override bool Check(EncodingContext context)
		{
			// Always true whatever the context, so anything guarded by this condition always runs.
			return true;
		}

		/// <summary>
		/// This method is used to clone the object
		/// </summary>
		/// <returns>return a new condition object</returns>
		public override object Clone()
		{
			//create to clone
			VoidCondition newCondition = new VoidCondition();

			//copy the chip object
			base.Clone(newCondition);

			//return new operation
			return newCondition;
		}
	}
}
