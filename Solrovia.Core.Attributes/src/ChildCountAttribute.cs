/*
 * Holds one child type with a count and a create count for each use on a class; several uses may
 * sit on the same class.
 */
using System;
namespace Solrovia.Core.Attributes
{
	/// <summary>
	/// Describes the count of children for a given node type
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class ChildCountAttribute : Attribute
	{
		#region Fields

		private readonly Type childType;
		private readonly Int32 count;
		private readonly Int32 createCount;
        
		#endregion

		#region Constructor

		public ChildCountAttribute(Type childType, Int32 count, Int32 createCount)
		{
			this.childType = childType;
			this.count = count;

			// A negative create count means none was given, as with the -1 from the two-argument
			// form: count 4 with -1 stores 4, and count 4 with 2 stores 2.
			createCount = createCount < 0 
				? count
				: createCount;

			this.createCount = createCount;
		}

		public ChildCountAttribute(Type childType, Int32 count) : this (childType, count, -1)
		{
		}

		#endregion

		#region Properties

		public Type ChildType
		{
			get { return childType; }
		}

		public Int32 Count
		{
			get { return count; }
		}

		public Int32 CreateCount
		{
			get { return createCount; }
		}
		#endregion
    }
}
