using System;
using System.Collections;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
  /// <summary>
  /// Represents the "Yearly Calendar Data" (RC4) configuration block
  /// </summary>
  public sealed class YearlyCalendarData : ObjectBase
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
    /// The data size in bytes for a single instance of <see cref="YearlyCalendarData" />
    /// </summary>
    public const int BlockSize = 48;
    /// <summary>
    /// The identifier used within a configuration service response message.
    /// </summary>
    public const string Identifier = "RC4";

    /// <summary>
    /// Initializes a new instance of the <see cref="YearlyCalendarData" /> class
    /// </summary>
    public YearlyCalendarData() : this(new byte[BlockSize]) { }
    /// <summary>
    /// Initializes a new instance of the <see cref="YearlyCalendarData" /> class
    /// </summary>
    /// <param name="configurationData">The configuraiton data used to initialize the configuration</param>
    public YearlyCalendarData(byte[] configurationData)
      : base(ConfigurationType.YearlyCalendarData, 0, configurationData)
    {
      if (configurationData == null) throw new ArgumentNullException("configurationData");
      // Twelve months of MonthSize (4) bytes each, 12 * 4 = 48.
      if (configurationData.Length != BlockSize) throw new ArgumentOutOfRangeException("configurationData", BlockSize.ToString() + " bytes are expected");
    }

    private bool getBit(int index, int offset){ return GetBit(index, offset); }
    private void setBit(int index, bool value, int offset) { SetBit(index, value, offset); }
  
    /// <summary>
    /// Sets the dates for the specified month, a set bit indicates that the day is included as a regular calendar day
    /// </summary>
    /// <param name="month">The month, though this value is expressed as a number it is typically one of the values of - <see cref="Month" /></param>
    /// <param name="days">A <see cref="BitArray" /> that indicates the days that will be considered calendar type day 1</param>
    public void SetDates(int month, BitArray days)
    {
      if (month < 1 || month > MaxMonths) throw new ArgumentOutOfRangeException("month", month.ToString() + " is not a valid value.");
      if (days == null) throw new ArgumentNullException("days");

      // Each month takes four bytes, which is 32 bits; days 1..31 use bits 0..30 and the last bit
      // is never written.
      int baseIndex = (month - 1) * 4;
      // Needs at least MaxDays (31) entries in days; a shorter BitArray makes Get throw. Months
      // with fewer days still write all 31 bits.
      for (int i = 0; i < MaxDays; i++) { setBit(i, days.Get(i), baseIndex); }
    }

    /// <summary>
    /// Gets the dates for the specified month
    /// </summary>
    /// <param name="month">The month, though this value is expressed as a number it is typically one of the values of - <see cref="Month" /></param>
    public BitArray GetDates(int month)
    {
      if (month < 1 || month > MaxMonths) throw new ArgumentOutOfRangeException("month", month.ToString() + " is not a valid value.");

      int baseIndex = (month - 1) * 4;
      // Always 31 bits long whatever the month length, and bit 0 is the first day.
      BitArray ret = new BitArray(MaxDays);
      for (int i = 0; i < MaxDays; i++) { ret.Set(i,getBit(i, baseIndex)); }
      return ret;
    }
  }
}
