using System;
namespace Solrovia.Core.Attributes
{
	/// <summary>
	///   Defines the maximum nodes allows on configuration model.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class MaximumNodesAttribute : Attribute
	{
		#region Private Fields

		/// <summary>
		/// AllowMultiple is true, so one class declares a separate maximum for each node type.
		/// </summary>
		private readonly Type nodeType;
		private readonly Int32 maximum;

		#endregion

		#region Constructor

		/// <summary>
		///   Initializes a new instance of the <see cref="MaximumNodesAttribute"/> class.
		/// </summary>
		/// <param name="nodeType">Node type.</param>
		/// <param name="maximum">Maximum amount of nodes allowed.</param>
		public MaximumNodesAttribute(Type nodeType, Int32 maximum)
		{
			this.nodeType = nodeType;
			// The maximum is not checked, so zero or a negative number is stored as given.
			this.maximum = maximum;
		}

		#endregion

		#region Properties

		public Type NodeType
		{
			get { return nodeType; }
		}

		public Int32 Maximum
		{
			get { return maximum; }
		}

		#endregion
	}
}
