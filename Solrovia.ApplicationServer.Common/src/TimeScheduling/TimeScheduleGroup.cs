/*
 * Holds an id and a name for a group of time schedules as an editable property object: the id is
 * hidden from property browsing, while the name carries localised display, category and
 * description keys. Saving and validation here accept every value.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace Solrovia.ApplicationServer.Common.TimeScheduling
{
	/// <summary>
	/// A class to model the Time Schedule Groups, which are used to group schedules together.
	/// </summary>
	[Serializable()]
   [System.ComponentModel.TypeConverterAttribute(typeof(Solrovia.ApplicationServer.Common.PropertySorter))]
    public class TimeScheduleGroup : PropertyObjectBase
    {
		int timeScheduleGroupId;	
		string timeScheduleGroupName;
		

		/// <summary>
		/// Browsable(false) keeps the id out of property browsing, so only the name is offered for
		/// editing.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public int TimeScheduleGroupId
		{
			get { return timeScheduleGroupId; }
			set { timeScheduleGroupId = value; }
		}

		[Solrovia.ApplicationServer.Common.LocDisplayName("TimeScheduling_Display_TimeScheduleGroupName")]
		[Solrovia.ApplicationServer.Common.LocCategory("TimeScheduling_Display_CommonConfig")]
		[PropertyOrder(1)]
		[MainProperty(true)]
		[LocDescription("TimeScheduling_Description_TimeScheduleGroupName")]
		public string TimeScheduleGroupName
		{
			get { return timeScheduleGroupName; }
			set { timeScheduleGroupName = value; }
		}



		/// <summary>
		/// Reports success at once; nothing is written or checked here.
		/// </summary>
		public override bool Save()
		{
			return true;
		}


		public override bool ValidateData()
		{
			// Clearing ErrorMessage means text left by an earlier validation does not outlive this
			// check, which always passes.
			ErrorMessage = string.Empty;
			return true;
		}
		/// <summary>
		/// Accepts every per-property change, whatever the name or value.
		/// </summary>
		public override bool ValidateData(string propName, object newValue)
		{
			return true;
		}

    } // class TimeScheduleGroup
}
