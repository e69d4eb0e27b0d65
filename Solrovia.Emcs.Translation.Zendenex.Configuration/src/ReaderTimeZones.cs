using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
  /// <summary>
  /// Represents a "Reader's Time Zone" (RC12) configuration block
  /// </summary>
  public sealed class ReaderTimeZones : ObjectBase
  {
    /// <summary>
    /// The maximum number of shifts
    /// </summary>
    public const int MaxShifts = 3;
    /// <summary>
    /// The data size in bytes for a single instance of <see cref="ReaderTimeZones" />
    /// </summary>
    public const int BlockSize = 60;
    /// <summary>
    /// Marker byte in every day's and holiday's third-shift slot; when all ten hold it, the block
    /// is read as five-minute steps.
    /// </summary>
    private const byte FiveMinuteIndicator = 192;

    /// <summary>
    /// The identifier used within a configuration service response message.
    /// </summary>
    public const string Identifier = "RC12";

    /// <summary>
    /// Each day or holiday has six bytes: start and end of shifts 1, 2 and 3. Sunday uses 0..5,
    /// Saturday 36..41, Holiday1..3 use 42..59, giving BlockSize 60. The Shift3 entries point at
    /// the third shift's start byte.
    /// </summary>
    private enum FieldIndicies : int
    {
      Sunday = 0,
      SundayShift3 = 4,
      Monday = 6,
      MondayShift3 = 10,
      Tuesday = 12,
      TuesdayShift3 = 16,
      Wednesday = 18,
      WednesdayShift3 = 22,
      Thursday = 24,
      ThursdayShift3 = 28,
      Friday = 30,
      FridayShift3 = 34,
      Saturday = 36,
      SaturdayShift3 = 40,
      Holiday1 = 42,
      Holiday1Shift3 = 46,
      Holiday2 = 48,
      Holiday2Shift3 = 52,
      Holiday3 = 54,
      Holiday3Shift3 = 58,
    }

    /// <summary>
    /// In five-minute mode, the byte after the third-shift marker keeps the low bit of each shift 1
    /// and 2 time, one bit per time.
    /// </summary>
    private enum FieldMasks : int
    {
      Shift1Start = 0x01,
      Shift1End = 0x02,
      Shift2Start = 0x04,
      Shift2End = 0x08,
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReaderTimeZones" /> class
    /// </summary>
    /// <param name="logicalId">The reader identifier</param>
    public ReaderTimeZones(int logicalId) : this(logicalId, new byte[BlockSize]) { }
    /// <summary>
    /// Initializes a new instance of the <see cref="ReaderTimeZones" /> class
    /// </summary>
    /// <param name="logicalId">The reader identifier</param>
    /// <param name="configurationData">The configuraiton data used to initialize the configuration</param>
    public ReaderTimeZones(int logicalId, byte[] configurationData)
      : base(ConfigurationType.ReaderTimeZones, logicalId, configurationData)
    {
      if (configurationData == null) throw new ArgumentNullException("configurationData");
      if (configurationData.Length != BlockSize) throw new ArgumentOutOfRangeException("configurationData", BlockSize.ToString() + " bytes are expected");
      // Setting TenMinutes writes nothing, so data that already holds the five-minute markers
      // stays in five-minute mode.
      Increments = ReaderTimeZoneIncrement.TenMinutes;
    }

    private TimeSpan getTime(FieldIndicies index) 
    { 
      // The stored byte counts increments, for example 51 steps * 10 = 510 minutes = 8:30.
      int value = GetField((int)index)*(int)Increments;
      return new TimeSpan(value / 60, value % 60,0); 
    }

    private TimeSpan getDayTime(int offset, DayOfWeek day)
    {
      FieldIndicies index = FieldIndicies.Sunday;
      switch (day)
      {
        case DayOfWeek.Sunday: index = FieldIndicies.Sunday; break;
        case DayOfWeek.Monday: index = FieldIndicies.Monday; break;
        case DayOfWeek.Tuesday: index = FieldIndicies.Tuesday; break;
        case DayOfWeek.Wednesday: index = FieldIndicies.Wednesday; break;
        case DayOfWeek.Thursday: index = FieldIndicies.Thursday; break;
        case DayOfWeek.Friday: index = FieldIndicies.Friday; break;
        case DayOfWeek.Saturday: index = FieldIndicies.Saturday; break;
      }
      return getTime((FieldIndicies)((int)index+offset));
    }

    private TimeSpan getTimeForFiveMinuteIncrements(FieldIndicies lowbit, FieldMasks mask, FieldIndicies highbit)
    {
      // A nine-bit step count: the low bit comes from the flag byte after the marker and the high
      // eight bits from the shift's own byte. For example flag 1, byte 100 gives 201 steps * 5 =
      // 1005 minutes = 16:45.
      int value = GetField((int)lowbit, (byte)mask);
      value += GetField((int)highbit) << 1;

      value *= (int)Increments;
      return new TimeSpan(value / 60, value % 60, 0);
    }

    private TimeSpan getDayTimeForFiveMinuteIncrements(FieldMasks mask, int offset, DayOfWeek day)
    {
      FieldIndicies shiftIndex = FieldIndicies.SundayShift3;
      FieldIndicies highShiftIndex = FieldIndicies.Sunday;
      switch (day)
      {
        case DayOfWeek.Sunday:
          highShiftIndex = FieldIndicies.Sunday;
          shiftIndex = FieldIndicies.SundayShift3;
          break;
        case DayOfWeek.Monday:
          highShiftIndex = FieldIndicies.Monday;
          shiftIndex = FieldIndicies.MondayShift3;
          break;
        case DayOfWeek.Tuesday:
          highShiftIndex = FieldIndicies.Tuesday;
          shiftIndex = FieldIndicies.TuesdayShift3;
          break;
        case DayOfWeek.Wednesday:
          highShiftIndex = FieldIndicies.Wednesday;
          shiftIndex = FieldIndicies.WednesdayShift3;
          break;
        case DayOfWeek.Thursday:
          highShiftIndex = FieldIndicies.Thursday;
          shiftIndex = FieldIndicies.ThursdayShift3;
          break;
        case DayOfWeek.Friday:
          highShiftIndex = FieldIndicies.Friday;
          shiftIndex = FieldIndicies.FridayShift3;
          break;
        case DayOfWeek.Saturday:
          highShiftIndex = FieldIndicies.Saturday;
          shiftIndex = FieldIndicies.SaturdayShift3;
          break;
      }
      // shiftIndex + 1 is the low-bit byte right after the third-shift marker; the third shift's
      // time slots hold the marker and that byte, which is why shift 3 cannot be used in this
      // mode.
      return getTimeForFiveMinuteIncrements(shiftIndex + 1, mask, (FieldIndicies)(highShiftIndex + offset));
    }

    private TimeSpan getHolidayTime(int offset, Holiday holiday)
    {
      FieldIndicies index = FieldIndicies.Holiday1;
      switch (holiday)
      {
        case Holiday.One: index = FieldIndicies.Holiday1; break;
        case Holiday.Two: index = FieldIndicies.Holiday2; break;
        case Holiday.Three: index = FieldIndicies.Holiday3; break;
      }
      return getTime((FieldIndicies)((int)index + offset));
    }

    private TimeSpan getHolidayTimeForFiveMinuteIncrements(FieldMasks mask, int offset, Holiday holiday)
    {
      FieldIndicies shiftIndex = FieldIndicies.Holiday1Shift3;
      FieldIndicies highShiftIndex = FieldIndicies.Holiday1;
      switch (holiday)
      {
        case Holiday.One:
          shiftIndex = FieldIndicies.Holiday1Shift3;
          highShiftIndex = FieldIndicies.Holiday1;
          break;
        case Holiday.Two:
          shiftIndex = FieldIndicies.Holiday2Shift3;
          highShiftIndex = FieldIndicies.Holiday2;
          break;
        case Holiday.Three:
          shiftIndex = FieldIndicies.Holiday3Shift3;
          highShiftIndex = FieldIndicies.Holiday3;
          break;
      }
      return getTimeForFiveMinuteIncrements(shiftIndex+1, mask, (FieldIndicies)(highShiftIndex + offset));
    }

    /// <summary>
    /// Minutes are divided by the step and truncated, so in ten-minute mode 8:35 is stored as 51
    /// and read back as 8:30. A count above 255 wraps in the byte cast.
    /// </summary>
    private void setTime(FieldIndicies index, TimeSpan time){ SetField((int)index,(byte)(time.TotalMinutes/(int)Increments)); }

    private void setDayTime(int offset, DayOfWeek day, TimeSpan time)
    {
      switch (day)
      {
        case DayOfWeek.Sunday:
          setTime((FieldIndicies)((int)FieldIndicies.Sunday + offset), time);
          break;
        case DayOfWeek.Monday:
          setTime((FieldIndicies)((int)FieldIndicies.Monday + offset), time);
          break;
        case DayOfWeek.Tuesday:
          setTime((FieldIndicies)((int)FieldIndicies.Tuesday + offset), time);
          break;
        case DayOfWeek.Wednesday:
          setTime((FieldIndicies)((int)FieldIndicies.Wednesday + offset), time);
          break;
        case DayOfWeek.Thursday:
          setTime((FieldIndicies)((int)FieldIndicies.Thursday + offset), time);
          break;
        case DayOfWeek.Friday:
          setTime((FieldIndicies)((int)FieldIndicies.Friday + offset), time);
          break;
        case DayOfWeek.Saturday:
          setTime((FieldIndicies)((int)FieldIndicies.Saturday + offset), time);
          break;
      }
    }

    private void setHolidayTime(int offset, Holiday holiday, TimeSpan time)
    {
      switch (holiday)
      {
        case Holiday.One:
          setTime((FieldIndicies)((int)FieldIndicies.Holiday1 + offset), time);
          break;
        case Holiday.Two:
          setTime((FieldIndicies)((int)FieldIndicies.Holiday2 + offset), time);
          break;
        case Holiday.Three:
          setTime((FieldIndicies)((int)FieldIndicies.Holiday3 + offset), time);
          break;
      }
    }
    
    private void setTimeForFiveMinuteIncrements(FieldIndicies lowbit, FieldMasks mask, FieldIndicies highbit, int time)
    {
      // Writes the low bit under the mask only, leaving the other shifts' low bits in that byte
      // unchanged, then the rest of the count into the shift's byte.
      SetField((int)lowbit, (byte)(time&1), (byte)mask);
      SetField((int)highbit, (byte)(time >> 1));
    }

    private void setDayTimeForFiveMinuteIncrements(FieldMasks mask, int offset, DayOfWeek day, TimeSpan time)
    {
      // For example 16:45 is 1005 minutes / 5 = 201 steps, stored as low bit 1 and byte 100.
      int itime = (int)time.TotalMinutes/(int)Increments;
      switch (day)
      {
        case DayOfWeek.Sunday:
          setTimeForFiveMinuteIncrements(FieldIndicies.SundayShift3+1, mask, (FieldIndicies)((int)FieldIndicies.Sunday + offset), itime);
          break;
        case DayOfWeek.Monday:
          setTimeForFiveMinuteIncrements(FieldIndicies.MondayShift3+1, mask, (FieldIndicies)((int)FieldIndicies.Monday + offset), itime);
          break;
        case DayOfWeek.Tuesday:
          setTimeForFiveMinuteIncrements(FieldIndicies.TuesdayShift3+1, mask, (FieldIndicies)((int)FieldIndicies.Tuesday + offset), itime);
          break;
        case DayOfWeek.Wednesday:
          setTimeForFiveMinuteIncrements(FieldIndicies.WednesdayShift3+1, mask, (FieldIndicies)((int)FieldIndicies.Wednesday + offset), itime);
          break;
        case DayOfWeek.Thursday:
          setTimeForFiveMinuteIncrements(FieldIndicies.ThursdayShift3+1, mask, (FieldIndicies)((int)FieldIndicies.Thursday + offset), itime);
          break;
        case DayOfWeek.Friday:
          setTimeForFiveMinuteIncrements(FieldIndicies.FridayShift3+1, mask, (FieldIndicies)((int)FieldIndicies.Friday + offset), itime);
          break;
        case DayOfWeek.Saturday:
          setTimeForFiveMinuteIncrements(FieldIndicies.SaturdayShift3+1, mask, (FieldIndicies)((int)FieldIndicies.Saturday + offset), itime);
          break;
      }
    }

    private void setHolidayTimeForFiveMinuteIncrements(FieldMasks mask, int offset, Holiday holiday, TimeSpan time)
    {
      int itime = (int)time.TotalMinutes / (int)Increments;
      switch (holiday)
      {
        case Holiday.One:
          setTimeForFiveMinuteIncrements(FieldIndicies.Holiday1Shift3+1, mask, (FieldIndicies)((int)FieldIndicies.Holiday1 + offset), itime);
          break;
        case Holiday.Two:
          setTimeForFiveMinuteIncrements(FieldIndicies.Holiday2Shift3+1, mask, (FieldIndicies)((int)FieldIndicies.Holiday2 + offset), itime);
          break;
        case Holiday.Three:
          setTimeForFiveMinuteIncrements(FieldIndicies.Holiday3Shift3+1, mask, (FieldIndicies)((int)FieldIndicies.Holiday3 + offset), itime);
          break;
      }
    }

    /// <summary>
    /// Overwrites all ten third-shift start slots, so any third-shift times stored in ten-minute
    /// mode are lost.
    /// </summary>
    private void setThirdShiftForFiveMinuteIncrements()
    {
      SetField((int)FieldIndicies.SundayShift3, FiveMinuteIndicator);
      SetField((int)FieldIndicies.MondayShift3, FiveMinuteIndicator);
      SetField((int)FieldIndicies.TuesdayShift3, FiveMinuteIndicator);
      SetField((int)FieldIndicies.WednesdayShift3, FiveMinuteIndicator);
      SetField((int)FieldIndicies.ThursdayShift3, FiveMinuteIndicator);
      SetField((int)FieldIndicies.FridayShift3, FiveMinuteIndicator);
      SetField((int)FieldIndicies.SaturdayShift3, FiveMinuteIndicator);
      SetField((int)FieldIndicies.Holiday1Shift3, FiveMinuteIndicator);
      SetField((int)FieldIndicies.Holiday2Shift3, FiveMinuteIndicator);
      SetField((int)FieldIndicies.Holiday3Shift3, FiveMinuteIndicator);
    }

    /// <summary>
    /// Gets or sets the desired input increments, the values passed to the Set functions or retrieved via the Get functions 
    /// are expressed in the increment
    /// </summary>
    public ReaderTimeZoneIncrement Increments
    {
      // Five-minute mode only when all ten markers are present; a single differing slot makes the
      // whole block read as ten-minute steps.
      get { return (GetField((int)FieldIndicies.SundayShift3) == FiveMinuteIndicator
        && GetField((int)FieldIndicies.MondayShift3) == FiveMinuteIndicator
        && GetField((int)FieldIndicies.TuesdayShift3) == FiveMinuteIndicator
        && GetField((int)FieldIndicies.WednesdayShift3) == FiveMinuteIndicator
        && GetField((int)FieldIndicies.ThursdayShift3) == FiveMinuteIndicator
        && GetField((int)FieldIndicies.FridayShift3) == FiveMinuteIndicator
        && GetField((int)FieldIndicies.SaturdayShift3) == FiveMinuteIndicator
        && GetField((int)FieldIndicies.Holiday1Shift3) == FiveMinuteIndicator
        && GetField((int)FieldIndicies.Holiday2Shift3) == FiveMinuteIndicator
        && GetField((int)FieldIndicies.Holiday3Shift3) == FiveMinuteIndicator)
        ? ReaderTimeZoneIncrement.FiveMinutes
        : ReaderTimeZoneIncrement.TenMinutes; }
      // Assigning TenMinutes does nothing, so this setter cannot switch a block back from
      // five-minute mode.
      set { if (value == ReaderTimeZoneIncrement.FiveMinutes) setThirdShiftForFiveMinuteIncrements(); }
    }

    /// <summary>
    /// Sets the start time for the specified day
    /// </summary>
    /// <param name="shift">The shift number, valid values are 1,2,3. Note, the third shift can only be used when <see cref="Increments" /> are set to <see cref="ReaderTimeZoneIncrement.TenMinutes" /></param>
    /// <param name="day">The day of the week</param>
    /// <param name="startTime">The start time</param>
    public void SetStartDayshift(int shift, DayOfWeek day, TimeSpan startTime)
    {
      // Checked against the current mode, so Increments must be set before any shift times are
      // written.
      if ((shift < 1 || shift > 3) || (Increments == ReaderTimeZoneIncrement.FiveMinutes && shift == 3))  throw new ArgumentOutOfRangeException("shift", shift.ToString() + " is not a valid value.");

      // Each shift is a pair of times, begin and end.  Shift 1 starts at 0,1; Shift 2 starts at 2,3, and Shift 3 starts at 4,5
      int offset = (shift - 1) * 2;
      if (Increments == ReaderTimeZoneIncrement.FiveMinutes)
      {
        FieldMasks mask = shift == 1 ? FieldMasks.Shift1Start : FieldMasks.Shift2Start;
        setDayTimeForFiveMinuteIncrements(mask, offset, day, startTime);
      } 
      else 
      {
        setDayTime(offset, day, startTime);
      }
    }

    /// <summary>
    /// Gets the start time for the specified day
    /// </summary>
    /// <param name="shift">The shift number, valid values are 1,2,3. Note, the third shift can only be used when <see cref="Increments" /> are set to <see cref="ReaderTimeZoneIncrement.TenMinutes" /></param>
    /// <param name="day">The day of the week</param>
    public TimeSpan GetStartDayshift(int shift, DayOfWeek day)
    {
      if ((shift < 1 || shift > 3) || (Increments == ReaderTimeZoneIncrement.FiveMinutes && shift == 3))  throw new ArgumentOutOfRangeException("shift", shift.ToString() + " is not a valid value.");

      // Each shift is a pair of times, begin and end.  Shift 1 starts at 0,1; Shift 2 starts at 2,3, and Shift 3 starts at 4,5
      int offset = (shift - 1) * 2;
      TimeSpan time = new TimeSpan(0, 0, 0);
      if (Increments == ReaderTimeZoneIncrement.FiveMinutes)
      {
        FieldMasks mask = shift == 1 ? FieldMasks.Shift1Start : FieldMasks.Shift2Start;
        time = getDayTimeForFiveMinuteIncrements(mask, offset, day);
      }
      else
      {
        time =  getDayTime(offset, day);
      }
      return time;
    }

    /// <summary>
    /// Sets the ending time for the specified day
    /// </summary>
    /// <param name="shift">The shift number, valid values are 1,2,3. Note, the third shift can only be used when <see cref="Increments" /> are set to <see cref="ReaderTimeZoneIncrement.TenMinutes" /></param>
    /// <param name="day">The day of the week</param>
    /// <param name="endTime">The ending time</param>
    public void SetEndDayshift(int shift, DayOfWeek day, TimeSpan endTime)
    {
      if ((shift < 1 || shift > 3) || (Increments == ReaderTimeZoneIncrement.FiveMinutes && shift == 3)) throw new ArgumentOutOfRangeException("shift", shift.ToString() + " is not a valid value.");

      // Each shift is a pair of times, begin and end.  Shift 1 ends at 1; Shift 2 ends at 3, and Shift 3 ends at 5
      int offset = (shift - 1) * 2 + 1;
      if (Increments == ReaderTimeZoneIncrement.FiveMinutes)
      {
        FieldMasks mask = shift == 1 ? FieldMasks.Shift1End : FieldMasks.Shift2End;
        setDayTimeForFiveMinuteIncrements(mask, offset, day, endTime);
      }
      else
      {
        setDayTime(offset, day, endTime);
      }
    }

    /// <summary>
    /// Gets the ending time for the specified day
    /// </summary>
    /// <param name="shift">The shift number, valid values are 1,2,3. Note, the third shift can only be used when <see cref="Increments" /> are set to <see cref="ReaderTimeZoneIncrement.TenMinutes" /></param>
    /// <param name="day">The day of the week</param>
    public TimeSpan GetEndDayshift(int shift, DayOfWeek day)
    {
      if ((shift < 1 || shift > 3) || (Increments == ReaderTimeZoneIncrement.FiveMinutes && shift == 3)) throw new ArgumentOutOfRangeException("shift", shift.ToString() + " is not a valid value.");

      // Each shift is a pair of times, begin and end.  Shift 1 ends at 1; Shift 2 ends at 3, and Shift 3 ends at 5
      int offset = (shift - 1) * 2 + 1;
      TimeSpan time = new TimeSpan(0, 0, 0);
      if (Increments == ReaderTimeZoneIncrement.FiveMinutes)
      {
        FieldMasks mask = shift == 1 ? FieldMasks.Shift1End : FieldMasks.Shift2End;
        time = getDayTimeForFiveMinuteIncrements(mask, offset, day);
      }
      else
      {
        time = getDayTime(offset, day);
      }
      return time;
    }

    /// <summary>
    /// Sets the start time for the specified holiday
    /// </summary>
    /// <param name="shift">The shift number, valid values are 1,2,3. Note, the third shift can only be used when <see cref="Increments" /> are set to <see cref="ReaderTimeZoneIncrement.TenMinutes" /></param>
    /// <param name="holiday">The holiday</param>
    /// <param name="startTime">The start time</param>
    public void SetStartHolidayShift(int shift, Holiday holiday, TimeSpan startTime)
    {
      if ((shift < 1 || shift > 3) || (Increments == ReaderTimeZoneIncrement.FiveMinutes && shift == 3)) throw new ArgumentOutOfRangeException("shift", shift.ToString() + " is not a valid value.");

      // Each shift is a pair of times, begin and end.  Shift 1 starts at 0,1; Shift 2 starts at 2,3, and Shift 3 starts at 4,5
      int offset = (shift - 1) * 2;
      if (Increments == ReaderTimeZoneIncrement.FiveMinutes)
      {
        FieldMasks mask = shift == 1 ? FieldMasks.Shift1Start : FieldMasks.Shift2Start;
        setHolidayTimeForFiveMinuteIncrements(mask, offset, holiday, startTime);
      }
      else
      {
        setHolidayTime(offset, holiday, startTime);
      }
    }

    /// <summary>
    /// Gets the start time for the specified holiday
    /// </summary>
    /// <param name="shift">The shift number, valid values are 1,2,3. Note, the third shift can only be used when <see cref="Increments" /> are set to <see cref="ReaderTimeZoneIncrement.TenMinutes" /></param>
    /// <param name="holiday">The holiday</param>
    public TimeSpan GetStartHolidayShift(int shift, Holiday holiday)
    {
      if ((shift < 1 || shift > 3) || (Increments == ReaderTimeZoneIncrement.FiveMinutes && shift == 3)) throw new ArgumentOutOfRangeException("shift", shift.ToString() + " is not a valid value.");

      // Each shift is a pair of times, begin and end.  Shift 1 starts at 0,1; Shift 2 starts at 2,3, and Shift 3 starts at 4,5
      int offset = (shift - 1) * 2;
      TimeSpan time = new TimeSpan(0, 0, 0);
      if (Increments == ReaderTimeZoneIncrement.FiveMinutes)
      {
        FieldMasks mask = shift == 1 ? FieldMasks.Shift1Start : FieldMasks.Shift2Start;
        time= getHolidayTimeForFiveMinuteIncrements(mask, offset, holiday);
      }
      else
      {
        time = getHolidayTime(offset, holiday);
      }
      return time;
    }

    /// <summary>
    /// Sets the ending time for the specified holiday
    /// </summary>
    /// <param name="shift">The shift number, valid values are 1,2,3. Note, the third shift can only be used when <see cref="Increments" /> are set to <see cref="ReaderTimeZoneIncrement.TenMinutes" /></param>
    /// <param name="holiday">The holiday</param>
    /// <param name="endTime">The ending time</param>
    public void SetEndHolidayShift(int shift, Holiday holiday, TimeSpan endTime)
    {
      if ((shift < 1 || shift > 3) || (Increments == ReaderTimeZoneIncrement.FiveMinutes && shift == 3)) throw new ArgumentOutOfRangeException("shift", shift.ToString() + " is not a valid value.");

      // Each shift is a pair of times, begin and end.  Shift 1 ends at 1; Shift 2 ends at 3, and Shift 3 ends at 5
      int offset = (shift - 1) * 2 + 1;
      if (Increments == ReaderTimeZoneIncrement.FiveMinutes)
      {
        FieldMasks mask = shift == 1 ? FieldMasks.Shift1End : FieldMasks.Shift2End;
        setHolidayTimeForFiveMinuteIncrements(mask, offset, holiday, endTime);
      }
      else
      {
        setHolidayTime(offset, holiday, endTime);
      }
    }

    /// <summary>
    /// Gets the ending time for the specified holiday
    /// </summary>
    /// <param name="shift">The shift number, valid values are 1,2,3. Note, the third shift can only be used when <see cref="Increments" /> are set to <see cref="ReaderTimeZoneIncrement.TenMinutes" /></param>
    /// <param name="holiday">The holiday</param>
    public TimeSpan GetEndHolidayShift(int shift, Holiday holiday)
    {
      if ((shift < 1 || shift > 3) || (Increments == ReaderTimeZoneIncrement.FiveMinutes && shift == 3)) throw new ArgumentOutOfRangeException("shift", shift.ToString() + " is not a valid value.");

      // Each shift is a pair of times, begin and end.  Shift 1 ends at 1; Shift 2 ends at 3, and Shift 3 ends at 5
      int offset = (shift - 1) * 2 + 1;
      TimeSpan time = new TimeSpan(0, 0, 0);
      if (Increments == ReaderTimeZoneIncrement.FiveMinutes)
      {
        FieldMasks mask = shift == 1 ? FieldMasks.Shift1End : FieldMasks.Shift2End;
        time = getHolidayTimeForFiveMinuteIncrements(mask, offset, holiday);
      }
      else
      {
        time = getHolidayTime(offset, holiday);
      }
      return time;
    }
  }
}
