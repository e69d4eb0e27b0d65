/*
 * Builds the request that switches a zone into test mode, as a ZoneMessage whose only payload is
 * the zone number. The description formats the zone into a localized pattern, and the text form
 * sets the zone column and the label "TESTMODE ON", the same label TestModeActivatedMessage uses.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;

namespace BRARINIA.ZENRELIA.G3.Messages
{
  public class ActivateTestModeRequest : ZoneMessage
  {
    public ActivateTestModeRequest()
      : base( (ushort) MessageIDs.ActivateZoneTestRequest, 0 ) { }

    public ActivateTestModeRequest(ByteArrayReader D)
      : base( D ) { }

    /// <summary>
    /// The message id is fixed; only the zone varies, and the parameterless constructor uses zone
    /// 0.
    /// </summary>
    public ActivateTestModeRequest(ushort zone)
      : base( (ushort) MessageIDs.ActivateZoneTestRequest, zone ) { }


    public override string EventDescription
    {
      get { return string.Format( Latest.Texts.ActivateTestModeCommandEventPattern, Zone ); }
    }

    protected override string BuildString()
    {
      string result = base.BuildString();
      // The zone is written again after the base text is built, so the zone column holds this
      // message's zone.
      BuildStringHelper.SetZone( ref result, Zone );
      BuildStringHelper.SetEvent( ref result, "TESTMODE ON" );
      return result;
    }
  }
}
