/*
 * Records the disablement of a single alarm point. The point is identified by the zone held in the
 * base class and by its address here, and it can carry a smoke-only flag and a timed re-enable.
 * The full constructor passes origin, time, zone, reason and the re-enable settings to the
 * zone-level base and keeps the point-specific values itself. Equality and hashing extend the base
 * zone comparison with the address and the smoke flag.
 */
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.Types;
using System;
using System.Runtime.CompilerServices;

#nullable enable
namespace BRARINIA.ZENRELIA.Deviation
{
  public class AlarmPointDisablement : AlarmZoneDisablement
  {
    private int _Address;
    private TechnicalNumber _TechNo;
    private eAlarmSource _AlarmSource;

    public int Address
    {
      get => this._Address;
      set => this._Address = value;
    }

    public TechnicalNumber TechNo
    {
      get => this._TechNo;
      set => this._TechNo = value;
    }

    public eAlarmSource AlarmSource
    {
      get => this._AlarmSource;
      set => this._AlarmSource = value;
    }

    public bool SmokeOnly { get; set; }

    /// <summary>
    /// The defaults give address 0, a new technical number and the All alarm source, and the
    /// implicit base constructor sets zone 0.
    /// </summary>
    public AlarmPointDisablement()
    {
      this._Address = 0;
      this._TechNo = new TechnicalNumber();
      this._AlarmSource = eAlarmSource.All;
    }

    public AlarmPointDisablement(
      int origin,
      DateTime dt,
      int zone,
      int address,
      TechnicalNumber techno,
      eAlarmSource alarmsource,
      eDisableReason reason,
      bool fSmokeOnly = false,
      bool fUseTimedReenable = false,
      byte reenableHour = 0,
      byte reenableMinute = 0)
      : base(origin, dt, zone, reason, fUseTimedReenable, reenableHour, reenableMinute)
    {
      this._Address = address;
      this._TechNo = techno;
      this._AlarmSource = alarmsource;
      this.SmokeOnly = fSmokeOnly;
    }

    public override string ToString()
    {
      // The smoke-only suffix is added only when SmokeOnly is set, so an ordinary point shows just
      // the blocked-event text.
      string smokeText = this.SmokeOnly ? " (" + BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.SmokeOnlyPattern + ")" : "";
      string text = string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.AlarmPointBlockedEventPattern, (object) this.Zone, (object) this.Address) + smokeText;
      if (this.UseTimedReenable)
        text = text + ", " + string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.AutomaticReEnablePattern, (object) this.ReenableHour, (object) this.ReenableMinute);
      return text;
    }

    public override bool Equals(object? obj)
    {
      if (obj == null)
        return false;
      AlarmPointDisablement? c = obj as AlarmPointDisablement;
      // The cast makes base.Equals bind to the typed AlarmZoneDisablement overload. That overload
      // compares the zone and the base fields but lacks the object overload's rejection of every
      // AlarmPointDisablement. TechNo and AlarmSource play no part in the comparison.
      return (object) c != null && base.Equals((AlarmZoneDisablement) c) && this._Address == c.Address && this.SmokeOnly == c.SmokeOnly;
    }

    public bool Equals(AlarmPointDisablement? F) => F != null && base.Equals((AlarmZoneDisablement) F) && this._Address == F.Address && this.SmokeOnly == F.SmokeOnly;

    /// <summary>
    /// The hash uses only values that Equals compares. For example, address 5 with SmokeOnly set
    /// XORs the zone-level hash with 5 and then with 1, which is the same as XOR with 4.
    /// </summary>
    public override int GetHashCode() => base.GetHashCode() ^ this._Address ^ (this.SmokeOnly ? 1 : 0);
  }
}
