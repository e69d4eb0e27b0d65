using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common;
using System.Data;
using Solrovia.ResourceManagement;
using System.Xml.Serialization;


namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
	/// <summary>
	/// The interval is the most basic building block of time scheduling.
	/// It is composed of a incresement step and three intervals
	/// </summary>
	[Serializable]
	public class Interval
	{
		/// <summary>
		/// Not serialized. After deserialization the field initializer does not run, so
		/// ErrorMessage reads null until validation sets it.
		/// </summary>
		[NonSerialized]
		private string errorMessage = string.Empty;
		
		/// <summary>
		/// Constructor assigns default values.
		/// </summary>
		public Interval()
		{
			// All three intervals are created here so IsEmpty, saving and validation can walk them
			// without null checks. Increments is not assigned here and keeps its default value.
			IntervalOne = new TimeScheduleInterval();
			IntervalTwo = new TimeScheduleInterval();
			IntervalThree = new TimeScheduleInterval();
		}
		
		[LocDisplayName("TimeSchedule_Display_Increments")]
		[LocCategory("TimeSchedule_Category_General")]
		[MainProperty(true)]
		[LocDescription("TimeSchedule_Description_Increments")]
		[PropertyOrder(2)]
		public IncrementalStep Increments {get; set;}
		
		[LocDisplayName("TimeSchedule_Display_IntervalOne")]
		[LocCategory("TimeSchedule_Category_IntervalOne")]
		[MainProperty(true)]
		[LocDescription("TimeSchedule_Description_IntervalOne")]
		[PropertyOrder(1)]
		public TimeScheduleInterval IntervalOne {get; set;}
		
		[LocDisplayName("TimeSchedule_Display_IntervalTwo")]
		[LocCategory("TimeSchedule_Category_IntervalTwo")]
		[MainProperty(true)]
		[LocDescription("TimeSchedule_Description_IntervalTwo")]
		[PropertyOrder(1)]
		public TimeScheduleInterval IntervalTwo {get; set;}
		
		[LocDisplayName("TimeSchedule_Display_IntervalThree")]
		[LocCategory("TimeSchedule_Category_IntervalThree")]
		[MainProperty(true)]
		[LocDescription("TimeSchedule_Description_IntervalThree")]
		[PropertyOrder(1)]
		public TimeScheduleInterval IntervalThree {get; set;}
		
		/// <summary>
		/// Non displayable attribut to check if all of the intervals are empty
		/// </summary>
		[Browsable(false)]
		public bool IsEmpty 
		{
         	// True only when every period of all three intervals is 00:00 to 00:00.
         	get 
         	{ 
           		//if value of all 3 intervals are empty then return true, otherwise return false
        		 if ((IntervalOne.IsEmpty == true) && (IntervalTwo.IsEmpty == true) && (IntervalThree.IsEmpty == true))
         		 {
         			 return true;
         		 }
         		 else return false;
       		} 
		}
		
		/// <summary>
		/// Non displayable attribut that contains error message
		/// </summary>
		[Browsable(false)]
		public string ErrorMessage
		{
			get{return errorMessage;}
			set{errorMessage = value;}
		}
		
		public void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
		{
			if (propertiesToFill == null)
			{
				throw new ArgumentNullException("propertiesToFill");
			}

			// Each level writes its own __ClassName row under its path before its children, so the
			// saved table records the type at every level of the path.
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
			// Increments is stored in its string form, not as a number.
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Increments", Increments.ToString());
			// Child paths append the interval name, such as AlarmTimeSchedule.IntervalTwo, and the
			// period then adds .Friday.
			IntervalOne.GetPropertiesToSave(propertyPath + ".IntervalOne", propertiesToFill);
			IntervalTwo.GetPropertiesToSave(propertyPath + ".IntervalTwo", propertiesToFill);
			IntervalThree.GetPropertiesToSave(propertyPath + ".IntervalThree", propertiesToFill);
		}
		
		/// <summary>
		/// Validate object data before save.
		/// </summary>
		/// <returns></returns>
		public bool ValidateData()
		{
			bool returnValue = true;
				
			// The else-if chain stops at the first failing interval. Later intervals are not
			// checked, and ErrorMessage holds only that first failure.
			if (IntervalOne.ValidateData() == false)
			{
				ErrorMessage = IntervalOne.ErrorMessage;
				returnValue = false;
			}
			else if (IntervalTwo.ValidateData() == false)
			{
				ErrorMessage = IntervalTwo.ErrorMessage;
				returnValue = false;
			}
			else if (IntervalThree.ValidateData() == false)
			{
				ErrorMessage = IntervalThree.ErrorMessage;
				returnValue = false;
			}
			
			return returnValue;
		}
	}
	
	/// <summary>
	/// A time schedule interval is a an array of 10 time periods. 
	/// These time schedules are used by alarm and reader.
	/// </summary>
	[Serializable]
	public class TimeScheduleInterval
	{
		/// <summary>
		/// Not serialized. It reads null after deserialization until validation sets it.
		/// </summary>
		[NonSerialized]
		private string errorMessage = string.Empty;
		
		/// <summary>
		/// Constructor assigns default values.
		/// </summary>
		public TimeScheduleInterval()
		{
			// Ten periods: seven weekdays followed by three holiday slots, each starting at 00:00
			// to 00:00.
			Sunday = new TimeSchedulePeriod();
			Monday = new TimeSchedulePeriod();
			Tuesday = new TimeSchedulePeriod();
			Wednesday = new TimeSchedulePeriod();
			Thursday = new TimeSchedulePeriod();
			Friday = new TimeSchedulePeriod();
			Saturday = new TimeSchedulePeriod();
			HolidayOne = new TimeSchedulePeriod();
			HolidayTwo = new TimeSchedulePeriod();
			HolidayThree = new TimeSchedulePeriod();
		}
		
		[LocDisplayName("TimeSchedule_Display_Sunday")]
		[MainProperty(true)]
		[LocDescription("TimeSchedule_Description_Sunday")]
		[PropertyOrder(1)]
		public TimeSchedulePeriod Sunday {get; set;}

		[LocDisplayName("TimeSchedule_Display_Monday")]
		[MainProperty(true)]
		[LocDescription("TimeSchedule_Description_Monday")]
		[PropertyOrder(2)]
		public TimeSchedulePeriod Monday {get; set;}
		
		[LocDisplayName("TimeSchedule_Display_Tuesday")]
		[MainProperty(true)]
		[LocDescription("TimeSchedule_Description_Tuesday")]
		[PropertyOrder(3)]
		public TimeSchedulePeriod Tuesday {get; set;}
		
		[LocDisplayName("TimeSchedule_Display_Wednesday")]
		[MainProperty(true)]
		[LocDescription("TimeSchedule_Description_Wednesday")]
		[PropertyOrder(4)]
		public TimeSchedulePeriod Wednesday {get; set;}
		
		[LocDisplayName("TimeSchedule_Display_Thursday")]
		[MainProperty(true)]
		[LocDescription("TimeSchedule_Description_Thursday")]
		[PropertyOrder(5)]
		public TimeSchedulePeriod Thursday {get; set;}
		
		[LocDisplayName("TimeSchedule_Display_Friday")]
		[MainProperty(true)]
		[LocDescription("TimeSchedule_Description_Friday")]
		[PropertyOrder(6)]
		public TimeSchedulePeriod Friday {get; set;}
		
		[LocDisplayName("TimeSchedule_Display_Saturday")]
		[MainProperty(true)]
		[LocDescription("TimeSchedule_Description_Saturday")]
		[PropertyOrder(7)]
		public TimeSchedulePeriod Saturday {get; set;}
		
		[LocDisplayName("TimeSchedule_Display_HolidayOne")]
		[MainProperty(true)]
		[LocDescription("TimeSchedule_Description_HolidayOne")]
		[PropertyOrder(8)]
		public TimeSchedulePeriod HolidayOne {get; set;}
		
		[LocDisplayName("TimeSchedule_Display_HolidayTwo")]
		[MainProperty(true)]
		[LocDescription("TimeSchedule_Description_HolidayTwo")]
		[PropertyOrder(9)]
		public TimeSchedulePeriod HolidayTwo {get; set;}
		
		[LocDisplayName("TimeSchedule_Display_HolidayThree")]
		[MainProperty(true)]
		[LocDescription("TimeSchedule_Description_HolidayThree")]
		[PropertyOrder(10)]
		public TimeSchedulePeriod HolidayThree {get; set;}
		
		/// <summary>
		/// Non displayable attribut to check if all of the time schedule periods are empty
		/// </summary>
		[Browsable(false)]
		public bool IsEmpty 
		{
         	// True only when all ten periods, holidays included, have both Start and Stop at zero.
         	get 
         	{ 
           		//if value of all timeschedule periods are empty then return true, otherwise return false
        		 if ((Sunday.IsEmpty == true) && (Monday.IsEmpty == true) 
        		 && (Tuesday.IsEmpty == true) && (Wednesday.IsEmpty == true) 
        		 && (Thursday.IsEmpty == true) && (Friday.IsEmpty == true) 
        		 && (Saturday.IsEmpty == true) && (HolidayOne.IsEmpty == true) 
        		 && (HolidayTwo.IsEmpty == true) && (HolidayThree.IsEmpty == true))
         		 {
         			 return true;
         		 }
         		 else return false;
       		} 
		}
		
		/// <summary>
		/// Non displayable attribut that contains error message
		/// </summary>
		[Browsable(false)]
		public string ErrorMessage
		{
			get{return errorMessage;}
			set{errorMessage = value;}
		}
		
		public void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
		{
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
			// Rows are written Sunday first and holidays last, matching the PropertyOrder values 1
			// to 10.
			Sunday.GetPropertiesToSave(propertyPath + ".Sunday", propertiesToFill);
			Monday.GetPropertiesToSave(propertyPath + ".Monday", propertiesToFill);
			Tuesday.GetPropertiesToSave(propertyPath + ".Tuesday", propertiesToFill);
			Wednesday.GetPropertiesToSave(propertyPath + ".Wednesday", propertiesToFill);
			Thursday.GetPropertiesToSave(propertyPath + ".Thursday", propertiesToFill);
			Friday.GetPropertiesToSave(propertyPath + ".Friday", propertiesToFill);
			Saturday.GetPropertiesToSave(propertyPath + ".Saturday", propertiesToFill);
			HolidayOne.GetPropertiesToSave(propertyPath + ".HolidayOne", propertiesToFill);
			HolidayTwo.GetPropertiesToSave(propertyPath + ".HolidayTwo", propertiesToFill);
			HolidayThree.GetPropertiesToSave(propertyPath + ".HolidayThree", propertiesToFill);
		}
		
		/// <summary>
		/// Validate object data before save.
		/// </summary>
		/// <returns></returns>
		public bool ValidateData()
		{
			bool returnValue = true;
				
			// Only the first failing period, in Sunday-to-HolidayThree order, is reported. The
			// remaining periods are not validated.
			if (Sunday.ValidateData() == false)
			{
				ErrorMessage = Sunday.ErrorMessage;
				returnValue = false;
			}
			else if (Monday.ValidateData() == false)
			{
				ErrorMessage = Monday.ErrorMessage;
				returnValue = false;
			}
			else if (Tuesday.ValidateData() == false)
			{
				ErrorMessage = Tuesday.ErrorMessage;
				returnValue = false;
			}
			else if (Wednesday.ValidateData() == false)
			{
				ErrorMessage = Wednesday.ErrorMessage;
				returnValue = false;
			}
			else if (Thursday.ValidateData() == false)
			{
				ErrorMessage = Thursday.ErrorMessage;
				returnValue = false;
			}
			else if (Friday.ValidateData() == false)
			{
				ErrorMessage = Friday.ErrorMessage;
				returnValue = false;
			}
			else if (Saturday.ValidateData() == false)
			{
				ErrorMessage = Saturday.ErrorMessage;
				returnValue = false;
			}
			else if (HolidayOne.ValidateData() == false)
			{
				ErrorMessage = HolidayOne.ErrorMessage;
				returnValue = false;
			}
			else if (HolidayTwo.ValidateData() == false)
			{
				ErrorMessage = HolidayTwo.ErrorMessage;
				returnValue = false;
			}
			else if (HolidayThree.ValidateData() == false)
			{
				ErrorMessage = HolidayThree.ErrorMessage;
				returnValue = false;
			}
			
			return returnValue;
		}
	}
	
	/// <summary>
	/// A time schedule is defined by start and stop time for a 24 hour period
	/// </summary>
	[Serializable]
	public class TimeSchedulePeriod
	{
		/// <summary>
		/// Not serialized. It reads null after deserialization until validation sets it.
		/// </summary>
		[NonSerialized]
		private string errorMessage = string.Empty;
		
		/// <summary>
		/// Constructor assigns default values.
		/// </summary>
		public TimeSchedulePeriod()
		{
			// 00:00 to 00:00 is the empty value checked by IsEmpty.
			Start = new TimeSpan(0, 0, 0);
			Stop = new TimeSpan(0, 0, 0);
		}
		
		[LocDisplayName("TimeSchedule_Display_Start")]
		[MainProperty(true)]
		[LocDescription("TimeSchedule_Description_Start")]
		[PropertyOrder(1)]
		public TimeSpan Start {get; set;}
		
		[LocDisplayName("TimeSchedule_Display_Stop")]
		[MainProperty(true)]
		[LocDescription("TimeSchedule_Description_Stop")]
		[PropertyOrder(2)]
		public TimeSpan Stop {get; set;}
		
		/// <summary>
		/// Non displayable attribut to check if start and stop times are both zero
		/// </summary>
		[Browsable(false)]
		public bool IsEmpty 
		{
         	get 
         	{ 
           		//if start and stop are both zero then return true, otherwise return false
        		 if ((Start == TimeSpan.Zero) && (Stop == TimeSpan.Zero))
         		    return true;
         		 else return false;
       		} 
		}

		
		/// <summary>
		/// Non displayable attribut that contains error message
		/// </summary>
		[Browsable(false)]
		public string ErrorMessage
		{
			get{return errorMessage;}
			set{errorMessage = value;}
		}
		
		public void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
		{
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
			// Times are stored as TimeSpan ticks of 100 ns each. For example, 08:30 is 8.5 ×
			// 36,000,000,000 = 306,000,000,000.
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Start", Start.Ticks);
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Stop", Stop.Ticks);
		}
		
		/// <summary>
		/// Validate object data before save.
		/// </summary>
		/// <returns></returns>
		public bool ValidateData()
		{
			bool returnValue = true;
			// Equal Start and Stop is allowed. This failure does not return, so a range failure
			// below replaces its message.
			if(Start > Stop)
			{
				ErrorMessage = ResourceManager.GetString("SolroviaTimeSchedule_Error_StartGreaterThanStop");
				returnValue = false;
			}
			
			//Start and Stop outside 0 to 24 hours are considered out of bounds and NOT allowed
			if(Start > new TimeSpan(24,0,0) || Start < new TimeSpan(0,0,0))
			{
				ErrorMessage = ResourceManager.GetString("SolroviaTimeSchedule_Error_StartTime");
				return false;
			}
			
			else if(Stop > new TimeSpan(24,0,0) || Stop < new TimeSpan(0,0,0))
			{
				ErrorMessage = ResourceManager.GetString("SolroviaTimeSchedule_Error_StopTime");
				return false;
			}
	
			return returnValue;
		}
	}
}
