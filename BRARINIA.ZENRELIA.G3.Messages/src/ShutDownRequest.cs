/*
 * Builds the request asking a control unit to shut down, a ControlUnitMessage with no extra
 * payload whose description names the control unit.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts;

namespace BRARINIA.ZENRELIA.G3.Messages
{
  public class ShutDownRequest : ControlUnitMessage
  {
    /// <summary>
    /// Defaults to control unit 0.
    /// </summary>
    public ShutDownRequest()
      : base( (ushort) MessageIDs.ShutDownRequest, 0) { }

    public ShutDownRequest(byte theControlUnit)
      : base( (ushort) MessageIDs.ShutDownRequest, theControlUnit ) { }

    public ShutDownRequest(ByteArrayReader theData)
      : base( theData ) {}

    public override string EventDescription
    {
      // The control unit fills the first placeholder.
      get { return string.Format( Latest.Texts.ShutDownCommandEventPattern, ControlUnit ); }
    }
  }
}
