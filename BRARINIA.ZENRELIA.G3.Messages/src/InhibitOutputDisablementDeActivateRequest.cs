/*
 * Marked obsolete; describes deactivating output-disablement inhibit for a control unit, with no
 * payload beyond the base. Its description comes from ResManager rather than the control unit text
 * set used by the other messages.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages
{
  [Obsolete()]
  public class InhibitOutputDisablementDeActivateRequest : ControlUnitMessage
  {
    /// <summary>
    /// Only control unit 0 can be set here; any other unit comes from parsed bytes.
    /// </summary>
    public InhibitOutputDisablementDeActivateRequest()
      : base( (ushort) MessageIDs.InhibitOutputDisablementDeActivateRequest, 0 ) { }

    public InhibitOutputDisablementDeActivateRequest(ByteArrayReader theData)
      : base( theData ) { }

    public override string EventDescription
    {
      // The control unit fills the first placeholder.
      get { return string.Format( ResManager.EventPatternInhibitOutputDeActivated, ControlUnit ); }
    }
  }
}
