using System;
using System.Collections;


namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
  /// <summary>
  /// Represents the "Yearly Calendar Types" (RC11) configuration block
  /// </summary>
  public sealed class YearlyCalendarTypes : ObjectBase
  {
    /// <summary>
    /// The size of a month block in bytes within the configuration
    /// </summary>
    public const int MonthSize = 4;
    /// <summary>
    /// The maximum number of months
    /// </summary>
    public const int MaxMonths = 12;
    /// <summary>
    /// The maximum number of days
    /// </summary>
    public const int MaxDays = 31;
    /// <summary>
    /// The data size in bytes for a single instance of <see cref="YearlyCalendarTypes" />
    /// </summary>
    public const int BlockSize = 96;
    /// <summary>
    /// The identifier used within a configuration service response message.
    /// </summary>
    public const string Identifier = "RC11";

    /// <summary>
    /// Initializes a new instance of the <see cref="YearlyCalendarTypes" /> class
    /// </summary>
    public YearlyCalendarTypes() : this(new byte[BlockSize]) { }
    /// <summary>
    /// Initializes a new instance of the <see cref="YearlyCalendarTypes" /> class
    /// </summary>
    /// <param name="configurationData">The configuraiton data used to initialize the configuration</param>
    public YearlyCalendarTypes(byte[] configurationData)
      : base(ConfigurationType.YearlyCalendarTypes, 0, configurationData)
    {
      if (configurationData == null) throw new ArgumentNullException("configurationData");
      // Two sets of twelve 4-byte months: bytes 0..47 for SetHolidayTwo and 48..95 for
      // SetHolidayThree.
      if (configurationData.Length != BlockSize) throw new ArgumentOutOfRangeException("configurationData", BlockSize.ToString() + " bytes are expected");
    }

    private bool getBit(int index, int offset) { return GetBit(index, offset);  }
    private void setBit(int index, bool value, int offset) { SetBit(index,value,offset);}

    /// <summary>
    /// Sets the dates for the specified month, a set bit indicates that the day is included as a alternate calendar day
    /// </summary>
    /// <param name="month">The month, though this value is expressed as a number it is typically one of the values of - <see cref="Month" /></param>
    /// <param name="days">A <see cref="BitArray" /> that indicates the days that will be considered calendar type day 1</param>
    public void SetHolidayTwo(int month, BitArray days)
    {
      if (month < 1 || month > MaxMonths) throw new ArgumentOutOfRangeException("month", month.ToString() + " is not a valid value.");
      if (days == null) throw new ArgumentNullException("days");

      // Same layout as YearlyCalendarData, in the first half of the block.
      int baseIndex = (month - 1) * 4;
      // days needs at least 31 entries; bit i stands for day i + 1.
      for (int i = 0; i < MaxDays; i++) { setBit(i, days.Get(i), baseIndex); }
    }

    /// <summary>
    /// Gets the dates for the specified month
    /// </summary>
    /// <param name="month">The month, though this value is expressed as a number it is typically one of the values of - <see cref="Month" /></param>
    public BitArray GetHolidayTwo(int month)
    {
      if (month < 1 || month > MaxMonths) throw new ArgumentOutOfRangeException("month", month.ToString() + " is not a valid value.");

      int baseIndex = (month - 1) * 4;
      BitArray ret = new BitArray(MaxDays);
      for (int i = 0; i < MaxDays; i++) { ret.Set(i, getBit(i, baseIndex)); }
      return ret;
    }

    /// <summary>
    /// Sets the dates for the specified month, a set bit indicates that the day is included as a alternate calendar day
    /// </summary>
    /// <param name="month">The month, though this value is expressed as a number it is typically one of the values of - <see cref="Month" /></param>
    /// <param name="days">A <see cref="BitArray" /> that indicates the days that will be considered calendar type day 1</param>
    public void SetHolidayThree(int month, BitArray days)
    {
      if (month < 1 || month > MaxMonths) throw new ArgumentOutOfRangeException("month", month.ToString() + " is not a valid value.");
      if (days == null) throw new ArgumentNullException("days");

      // Skips the twelve months of the first set (12 * 4 = 48 bytes), so March starts at 48 + 8 =
      // 56.
      int baseIndex = 12*4 + (month - 1) * 4;
      for (int i = 0; i < MaxDays; i++) { setBit(i, days.Get(i), baseIndex); }
    }

    /// <summary>
    /// Gets the dates for the specified month
    /// </summary>
    /// <param name="month">The month, though this value is expressed as a number it is typically one of the values of - <see cref="Month" /></param>
    public BitArray GetHolidayThree(int month)
    {
      if (month < 1 || month > MaxMonths) throw new ArgumentOutOfRangeException("month", month.ToString() + " is not a valid value.");

      int baseIndex = 12*4 + (month - 1) * 4;
      BitArray ret = new BitArray(MaxDays);
      // Reads the same 31 bits that SetHolidayThree writes for the month, from the second half of
      // the block.
      for (int i = 0; i < MaxDays; i++) { ret.Set(i, getBit(i, baseIndex)); }
      return ret;
    }
  }
}
