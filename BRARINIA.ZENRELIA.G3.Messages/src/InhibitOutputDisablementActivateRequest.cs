/*
 * Marked obsolete; describes activating output-disablement inhibit for a control unit, with no
 * payload beyond the base. Its description text comes from ResManager, not from the localized
 * control unit texts the other messages use.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages
{
  [Obsolete()]
  public class InhibitOutputDisablementActivateRequest : ControlUnitMessage
  {
    /// <summary>
    /// Only control unit 0 can be set here; any other unit comes from parsed bytes.
    /// </summary>
    public InhibitOutputDisablementActivateRequest()
      : base( (ushort) MessageIDs.InhibitOutputDisablementActivateRequest, 0 ) { }

    public InhibitOutputDisablementActivateRequest(ByteArrayReader theData)
      : base( theData ) { }

    public override string EventDescription
    {
      // The control unit fills the first placeholder.
      get { return string.Format( ResManager.EventPatternInhibitOutputActivated, ControlUnit ); }
    }
  }
}
