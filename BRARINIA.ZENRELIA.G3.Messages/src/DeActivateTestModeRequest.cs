/*
 * Builds the request that takes a zone out of test mode, as a ZoneMessage carrying only the zone
 * number. Its description formats the zone into a localized pattern and its text form sets the
 * zone column and the label "TESTMODE OFF", shared with TestModeDeActivatedMessage.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;

namespace BRARINIA.ZENRELIA.G3.Messages
{
  public class DeActivateTestModeRequest : ZoneMessage
  {
    public DeActivateTestModeRequest()
      : base( (ushort) MessageIDs.DeActivateZoneTestRequest, 0 ) { }

    public DeActivateTestModeRequest(ByteArrayReader D)
      : base( D ) { }

    /// <summary>
    /// The message id is fixed; only the zone varies, and the parameterless constructor uses zone
    /// 0.
    /// </summary>
    public DeActivateTestModeRequest(ushort zone)
      : base( (ushort) MessageIDs.DeActivateZoneTestRequest, zone ) { }

    public override string EventDescription
    {
      get { return string.Format( Latest.Texts.DeActivateTestModeCommandEventPattern, Zone ); }
    }

    protected override string BuildString()
    {
      string result = base.BuildString();
      // The zone is rewritten after the base text so that column shows this message's zone.
      BuildStringHelper.SetZone( ref result, Zone );
      BuildStringHelper.SetEvent( ref result, "TESTMODE OFF" );
      return result;
    }
  }
}
