/*
 * Reports that a zone has left test mode, as a ZoneMessage carrying the zone number. The text form
 * sets the zone column and the label "TESTMODE OFF", identical to the request's, so only the
 * message id tells them apart.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;

namespace BRARINIA.ZENRELIA.G3.Messages
{
  public class TestModeDeActivatedMessage : ZoneMessage
  {
    /// <summary>
    /// Defaults to zone 0.
    /// </summary>
    public TestModeDeActivatedMessage()
      : base( (ushort) MessageIDs.ZoneTestDeActivatedMessage, 0 ) { }

    public TestModeDeActivatedMessage(ByteArrayReader D)
      : base( D ) { }

    /// <summary>
    /// ZoneMessage takes origin, timestamp and sync flag before the message id, unlike the control
    /// unit bases where the id comes second.
    /// </summary>
    public TestModeDeActivatedMessage(byte origin, System.DateTime dt, bool isSyncMessage, ushort theZone)
      : base( origin, dt, isSyncMessage, (ushort) MessageIDs.ZoneTestDeActivatedMessage, theZone ) { }

    public override string EventDescription
    {
      // The zone fills the first placeholder.
      get { return string.Format( Latest.Texts.TestModeAlarmZoneDeActivatedEventPattern, Zone ); }
    }

    protected override string BuildString()
    {
      string result = base.BuildString();
      BuildStringHelper.SetZone( ref result, Zone );
      BuildStringHelper.SetEvent( ref result, "TESTMODE OFF" );
      return result;
    }
  }
}
