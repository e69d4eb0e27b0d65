/*
 * Records the disablement of a whole alarm zone, adding the zone number and an optional automatic
 * re-enable time to the origin, time and reason kept by the base. ToString renders the zone text
 * and appends the re-enable hour and minute only when timed re-enable is on. Equality and hashing
 * add the zone to the base comparison.
 */
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.Types;
using System;
using System.Runtime.CompilerServices;

#nullable enable
namespace BRARINIA.ZENRELIA.Deviation
{
  public class AlarmZoneDisablement : Disablement
  {
    protected const eDisableReason _DefaultReason = eDisableReason.Offence;
    private int _Zone;

    public int Zone
    {
      get => this._Zone;
      set => this._Zone = value;
    }

    public bool UseTimedReenable { get; set; }

    public byte ReenableHour { get; set; }

    public byte ReenableMinute { get; set; }

    public AlarmZoneDisablement() => this._Zone = 0;

    public AlarmZoneDisablement(
      int origin,
      DateTime dt,
      int zone,
      eDisableReason reason,
      bool fUseTimedReenable = false,
      byte reenableHour = 0,
      byte reenableMinute = 0)
      : base(origin, dt, reason)
    {
      this._Zone = zone;
      this.UseTimedReenable = fUseTimedReenable;
      this.ReenableHour = reenableHour;
      this.ReenableMinute = reenableMinute;
    }

    public override string ToString()
    {
      string text = string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.AlarmZoneBlockedEventPattern, (object) this.Zone);
      if (this.UseTimedReenable)
        text = text + ", " + string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.AutomaticReEnablePattern, (object) this.ReenableHour, (object) this.ReenableMinute);
      return text;
    }

    public override bool Equals(object? obj)
    {
      // Rejecting AlarmPointDisablement here means that, through this overload, a zone disablement
      // never equals a point disablement, even one in the same zone.
      if (obj == null || obj is AlarmPointDisablement)
        return false;
      AlarmZoneDisablement? c = obj as AlarmZoneDisablement;
      return (object) c != null && base.Equals((Disablement) c) && this._Zone == c.Zone;
    }

    public bool Equals(AlarmZoneDisablement? F) => F != null && base.Equals((Disablement) F) && this._Zone == F.Zone;

    /// <summary>
    /// The zone is XORed into the base hash; zone 6, for example, flips bits 1 and 2 of it.
    /// </summary>
    public override int GetHashCode() => base.GetHashCode() ^ this._Zone;
  }
}
