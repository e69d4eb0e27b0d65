/*
 * Builds the request that prepares an SSD download, adding to SSDMessage the number of messages
 * the download is expected to take. That count is read and written as a 16-bit word after the
 * memory type byte, and the text form shows it as five digits at column 26 beside the label "SSD
 * PREPARE".
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages
{
  public class PrepareSSDDownloadRequest : SSDMessage
  {
    /// <summary>
    /// Only set by constructors; the property offers no setter.
    /// </summary>
    private ushort _CalculatedNumberOfMessages;

    public ushort CalculatedNumberOfMessages
    {
      get { return _CalculatedNumberOfMessages; }
    }

    public PrepareSSDDownloadRequest()
      : base( (ushort) MessageIDs.PrepareSSDDownloadRequest, 0, eMemoryType.NONE )
    {
      // Defaults to a count of 0 together with control unit 0 and no memory type.
      _CalculatedNumberOfMessages = 0;
    }

    public PrepareSSDDownloadRequest(byte theControlUnit, eMemoryType theSSDMemory, ushort theCalculatedNumberOfMessages)
      : base( (ushort) MessageIDs.PrepareSSDDownloadRequest, theControlUnit, theSSDMemory )
    {
      _CalculatedNumberOfMessages = theCalculatedNumberOfMessages;
    }

    public PrepareSSDDownloadRequest(ByteArrayReader D)
      : base( D )
    {
      // Read after the base has consumed control unit and memory type, matching the write order in
      // Put.
      _CalculatedNumberOfMessages = D.NextWord();
    }

    protected override void Put( ExpandableByteArrayWriter B )
    {
      base.Put( B );
      // Written after base.Put so the byte layout is header, memory type, then the count.
      B.NextWord = _CalculatedNumberOfMessages;
    }

    public override string EventDescription
    {
      get { return string.Format( Latest.Texts.PrepareSSDDownloadEventPattern, ControlUnit ); }
    }

    protected override string BuildString()
    {
      string result = base.BuildString();
      // Zero-pads to five digits: 42 becomes 00042, and the largest count 65535 fills all five.
      BuildStringHelper.Overwrite( ref result, 26, "{0:00000}", CalculatedNumberOfMessages );
      BuildStringHelper.SetEvent( ref result, "SSD PREPARE" );
      return result;
    }
  }
}
