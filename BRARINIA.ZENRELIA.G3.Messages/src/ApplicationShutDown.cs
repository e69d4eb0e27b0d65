/*
 * Models the shutdown notice of a control unit as a ControlUnitMessage with no extra payload. It
 * can be built empty, parsed from bytes, or built with origin, timestamp and sync flag, and its
 * text forms name the control unit and carry the label "SHUTDOWN".
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;

namespace BRARINIA.ZENRELIA.G3.Messages
{
  public class ApplicationShutDown : ControlUnitMessage
  {
    public ApplicationShutDown()
      : base( (ushort) MessageIDs.ApplicationShutDown, 0) { }

    public ApplicationShutDown(ByteArrayReader theData)
      : base( theData ) { }

    /// <summary>
    /// The message id sits between origin and timestamp in the base call; only the control unit and
    /// header values come from the caller.
    /// </summary>
    public ApplicationShutDown(byte origin, System.DateTime dt, bool isSyncMessage, byte theControlUnit)
      : base( origin, (ushort) MessageIDs.ApplicationShutDown, dt, isSyncMessage, theControlUnit ) { }


    public override string EventDescription
    {
      // The control unit fills the pattern's first placeholder.
      get { return string.Format( Latest.Texts.ApplicationShutDownEventPattern, ControlUnit ); }
    }

    protected override string BuildString()
    {
      string result = base.BuildString();
      BuildStringHelper.SetEvent( ref result, "SHUTDOWN" );
      return result;
    }
  }
}
