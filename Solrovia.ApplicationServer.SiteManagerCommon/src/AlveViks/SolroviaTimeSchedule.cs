/*
 * Models a time schedule object that holds two separate Interval trees, one for readers and one
 * for alarms, and the constructor creates both empty. Saving flattens both trees into DataTable
 * rows under dotted paths, after the base class rows. Validation runs each tree's own checks and
 * copies a failing message up to this object.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging;
using System.Data;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
	[Serializable]
	[DefaultProperty("ObjectName")]
	[TypeConverter(typeof(Solrovia.ApplicationServer.Common.PropertySorter))]
	public class SolroviaTimeSchedule : AlveVik
	{
		public SolroviaTimeSchedule()
			: base(OpenAlveVikType.TimeSchedule)
		{
			// Both schedules start non-null. IsReader, IsAlarm, saving and validation all
			// dereference them without checking.
			ReaderTimeSchedule = new Interval();
			AlarmTimeSchedule = new Interval();
		}
		
		[LocDisplayName("TimeSchedule_Display_IntervalTwo")]
		[LocCategory("TimeSchedule_Category_IntervalTwo")]
		[MainProperty(true)]
		[LocDescription("TimeSchedule_Description_IntervalTwo")]
		[PropertyOrder(1)]
		public Interval ReaderTimeSchedule {get; set;}
		
		
		[LocDisplayName("TimeSchedule_Display_IntervalThree")]
		[LocCategory("TimeSchedule_Category_IntervalThree")]
		[MainProperty(true)]
		[LocDescription("TimeSchedule_Description_IntervalThree")]
		[PropertyOrder(1)]
		public Interval AlarmTimeSchedule {get; set;}
		
		/// <summary>
		/// Non displayable attribut to check if reader time schedule is empty
		/// </summary>
		
		[Browsable(false)]
		public bool IsReader {get{return ReaderTimeSchedule.IsEmpty;}}
		
		/// <summary>
		/// Non displayable attribut to check if alarm time schedule is empty
		/// </summary>
		[Browsable(false)]
		public bool IsAlarm {get{return AlarmTimeSchedule.IsEmpty;}}
		
		// Get values to save
		public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
		{
			if (propertiesToFill == null)
			{
				throw new ArgumentNullException("propertiesToFill");
			}

			if (addClassProperty)
			{
				AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", GetType().FullName);
			}

			// Base class
			base.GetPropertiesToSave(propertiesToFill, false);

			// Each Interval writes rows under its prefix down to single periods. For example, the
			// Monday of the alarm's second interval is saved at path
			// AlarmTimeSchedule.IntervalTwo.Monday, with Start and Stop stored as tick counts.
			ReaderTimeSchedule.GetPropertiesToSave("ReaderTimeSchedule", propertiesToFill);
			AlarmTimeSchedule.GetPropertiesToSave("AlarmTimeSchedule", propertiesToFill);
			
			GetCustomPropertiesToSave(propertiesToFill);
		}
		
		public override void GetAlveVikSaveParameters(out long alveVikId, out string nodeType, out long? nodeId, out string name, out long? idOfParent, out int id, out int? regionId)
		{
			alveVikId = this.Id;
			// A time schedule is saved with fixed identifiers: node type None, node id 0, no
			// parent and no region. Only Id and LogicalId vary.
			nodeType = "None";
			nodeId = 0;
			name = "TimeSchedule";
			idOfParent = null;
			id = this.LogicalId;
			regionId = null;
		}
		
		//Validate object data before save.
		public override bool ValidateData()
		{
			bool returnValue = true;
				
			// Both trees are checked even after the first one fails. When both are invalid, the
			// alarm message overwrites the reader message.
			if (ReaderTimeSchedule.ValidateData() == false)
			{
				ErrorMessage = ReaderTimeSchedule.ErrorMessage;
				returnValue = false;
			}
			if (AlarmTimeSchedule.ValidateData() == false)
			{
				ErrorMessage = AlarmTimeSchedule.ErrorMessage;
				returnValue = false;
			}
			
			return returnValue;
		}
	}
}
