/*
 * Carries the abort-SSD-download event as an SSDMessage with no fields of its own, so its bytes
 * are exactly the SSDMessage layout. The constructors differ only in how control unit and memory
 * type arrive: defaulted, passed in, or read from a byte reader.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages
{
  public class AbortSSDDownloadEvent : SSDMessage
  {
    /// <summary>
    /// Defaults to control unit 0 and eMemoryType.NONE.
    /// </summary>
    public AbortSSDDownloadEvent()
      : base( (ushort) MessageIDs.AbortSSDDownloadEvent, 0, eMemoryType.NONE ) { }

    public AbortSSDDownloadEvent(byte theControlUnit, eMemoryType theSSDMemory)
      : base( (ushort) MessageIDs.AbortSSDDownloadEvent, theControlUnit, theSSDMemory ) { }

    public AbortSSDDownloadEvent(ByteArrayReader theData)
      : base( theData ) { }

    /// <summary>
    /// Writes nothing after the base fields, which matches the reader constructor reading nothing
    /// extra.
    /// </summary>
    protected override void Put( ExpandableByteArrayWriter B )
    {
      base.Put( B );
    }

    public override string EventDescription
    {
      get { return string.Format( Latest.Texts.AbortSSDDownloadEventPattern, ControlUnit ); }
    }

    protected override string BuildString()
    {
      string result = base.BuildString();
      // Keeps the control unit and memory columns that SSDMessage filled and adds only the event
      // label.
      BuildStringHelper.SetEvent( ref result, "SSD ABORT" );
      return result;
    }
  }
}
