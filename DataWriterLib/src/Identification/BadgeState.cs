using System.Xml.Serialization;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DataWriterLib.Properties;

namespace DataWriterLib.Identification
{
	/// <summary>
	/// This enum describes the state of a badge
	/// </summary>
	public enum BadgeState
	{
		/// <summary>
		/// First member, so an unset badge state reads as Default.
		/// </summary>
		Default,
		Allocated,
		Produced,
		Delivered,
		Failure,
		Lost,
		Destroyed,

		ReadyToProduce,

		Printed,

		Returned,

		// Names the badge screens use for the states above.
		Reserved = Allocated,

		Created = Produced,

		Given = Delivered,
	}
}
