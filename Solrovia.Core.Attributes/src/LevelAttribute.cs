using System;
namespace Solrovia.Core.Attributes {
	/// <summary> 
	///   Attribute that specifies the alarm level.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public sealed class LevelAttribute : Attribute {
		#region Constructors

		/// <summary>
		///   Initializes a new instance of the <see cref="LevelAttribute"/> class.
		/// </summary>
		/// <param name="eventLevel">The event level.</param>
		public LevelAttribute(EventLevel eventLevel) {
			// Only one level is allowed per class, and it is fixed when the attribute is declared.
			this.eventLevel = eventLevel;
		}

		#endregion

		#region Private Fields

		private readonly EventLevel eventLevel;

		#endregion

		#region Public Properties

		/// <summary>
		///   Gets the event level.
		/// </summary>
		public EventLevel EventLevel {
			get { return eventLevel; }
		}

		#endregion
	}
}
