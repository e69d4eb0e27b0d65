/*
 * Builds the reply saying a control unit is ready for a download, as an SSDMessage with no fields
 * of its own. Its bytes are exactly the SSDMessage layout, and the text keeps the base columns and
 * adds the label "SSD READY".
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages
{
  public class ReadyForDownloadReply : SSDMessage
  {
    /// <summary>
    /// Defaults to control unit 0 and eMemoryType.NONE.
    /// </summary>
    public ReadyForDownloadReply()
      : base( (ushort) MessageIDs.ReadyForDownloadReply, 0, eMemoryType.NONE ) { }

    public ReadyForDownloadReply(byte theControlUnit, eMemoryType theSSDMemory)
      : base( (ushort) MessageIDs.ReadyForDownloadReply, theControlUnit, theSSDMemory ) { }

    public ReadyForDownloadReply(ByteArrayReader theData)
      : base( theData ) { }

    /// <summary>
    /// Writes nothing after the base fields, matching the reader constructor that reads nothing
    /// extra.
    /// </summary>
    protected override void Put( ExpandableByteArrayWriter B )
    {
      base.Put( B );
    }

    public override string EventDescription
    {
      get { return string.Format( Latest.Texts.ReadyForDownloadEventPattern, ControlUnit ); }
    }

    protected override string BuildString()
    {
      string result = base.BuildString();
      // Only the label is added to the base text.
      BuildStringHelper.SetEvent( ref result, "SSD READY" );
      return result;
    }
  }
}
