using System;
namespace Solrovia.Core.Attributes
{
	/// <summary>
	///   Attribute defining a relationship between the node and another node.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
	public sealed class NodeRelationAttribute : Attribute
	{
		#region Fields

		/// <summary>
		/// AllowMultiple is true, so one property can record relations to several node types.
		/// </summary>
		private readonly Type relationType;
		
		#endregion

		#region Constructors

		/// <summary>
		///   Initializes a new instance of the <see cref="NodeRelationAttribute"/> class.
		/// </summary>
		/// <param name="relationType">Node type that is defining the relationship to this node.</param>
		public NodeRelationAttribute(Type relationType)
		{
			// The type is stored as given, with no check for null.
			this.relationType = relationType;
		}

		#endregion

		#region Public Properties

		/// <summary>
		///   Gets the relationship type.
		/// </summary>
		public Type RelationType
		{
			get { return relationType; }
		}

		#endregion
	}
}
