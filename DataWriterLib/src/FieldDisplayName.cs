using System;
using DataWriter.DbLayer;
using Criterion;
using System.Runtime.Serialization;

namespace DataWriterLib
{
	[Serializable]
	[DataContract]
	public class FieldDisplayName
		: DWObject<FieldDisplayName>
	{
		#region Properties

		[DataMember]
		public string Language { get; set; }
		[DataMember]
		public string Name { get; set; }
		/// <summary>
		/// Not a DataMember, so it is left out of data contract serialisation.
		/// </summary>
		public virtual DataTemplateField Field { get; set; }


		#endregion

		#region Methods

		/// <summary>
		/// Create a copy of the following object.
		/// </summary>
		/// <returns>The copy, has an object.</returns>
		public override object Clone()
		{
			FieldDisplayName copy = new FieldDisplayName();
			// Copies Language and Name only; Field stays unset on the copy.
			Clone(copy);
			return copy;
		}
		/// <summary>
		/// Clone the current object into another.
		/// </summary>
		/// <param name="copy">The receptor copy</param>
		public override void Clone(object copy)
		{
			(copy as FieldDisplayName).Language = this.Language;
			(copy as FieldDisplayName).Name = Name;
		}

		public override string ToString()
		{
			// Language may be null for a new instance.
			return this.Language;
		}
		#endregion
		#region Constructors


		public FieldDisplayName()
			: base(null)
		{

		}

		#endregion

		
	}
}
