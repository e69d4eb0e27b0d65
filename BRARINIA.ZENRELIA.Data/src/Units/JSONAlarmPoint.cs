/*
 * Flattens an AlarmPoint into plain values (zone, address, time channel names, flags, alarm source
 * and free text) so that it can be written to a portable file and read back. Each time channel is
 * stored as its string form, or as null if none is set.
 */
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Compiling;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.Types;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data.Units
{
  /// <summary>
  /// JSON class to export / import the information to a portable file that can be shared by different end-users
  /// </summary>
  public class JSONAlarmPoint
  {
    public int Zone { get; set; }
    public int Address { get; set; }
    public string AlertAnnunciationTimeChannel { get; set; }
    public string DisableTimeChannel { get; set; }
    public string TwoUnitDependentTimeChannel { get; set; }
    public bool Delayed { get; set; }
    public bool HausAlarm { get; set; }
    public bool QuietAlarm { get; set; }
    public eAlarmSource AlarmSource { get; set; }
    public string Text { get; set; }

    /// <summary>
    /// An empty instance whose properties are filled one by one, as needed when a file is read
    /// back.
    /// </summary>
    public JSONAlarmPoint() { }

    public JSONAlarmPoint(AlarmPoint ap)
    {
      // Zone and address are cast to int here, so other code must convert them back when building
      // an AlarmPoint.
      Zone                        = (int)ap.Zone;
      Address                     = (int)ap.Address;
      // The null-conditional call keeps a missing time channel as null instead of throwing.
      AlertAnnunciationTimeChannel= ap.AlertAnnunciationTimeChannel?.ToString();
      DisableTimeChannel          = ap.DisableTimeChannel?.ToString();
      TwoUnitDependentTimeChannel = ap.TwoUnitDependentTimeChannel?.ToString();
      Delayed                     = ap.Delayed;
      HausAlarm                   = ap.HausAlarm;
      QuietAlarm                  = ap.QuietAlarm;
      AlarmSource                 = ap.AlarmSource;
      Text                        = ap.FreeText;
    }
  }
}
