using System;
namespace Solrovia.Core.Attributes
{
	/// <summary>
	///   Marks a class as an event message.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public sealed class EventAttribute : Attribute
	{
	}
}
