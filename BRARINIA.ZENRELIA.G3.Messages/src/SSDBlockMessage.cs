/*
 * Base for SSD messages that address one numbered block, adding a 16-bit block id after the memory
 * type byte. Subclasses produce no event log record and are not logged by the fire alarm.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages
{
  public abstract class SSDBlockMessage : SSDMessage
  {
    private ushort _BlockId;

    public ushort BlockId
    {
      get { return _BlockId; }
      set { _BlockId = value; }
    }

    public SSDBlockMessage( ushort theMessageId )
      : base( theMessageId, 0, eMemoryType.NONE )
    {
      // Defaults to block 0 with control unit 0 and no memory type.
      _BlockId = 0;
    }

    public SSDBlockMessage( ushort theMessageId, byte theControlUnit, eMemoryType theSSDMemory, ushort theBlockId)
      : base( theMessageId, theControlUnit, theSSDMemory )
    {
      _BlockId = theBlockId;
    }

    public SSDBlockMessage( ByteArrayReader theData )
      : base( theData )
    {
      // Read after the base fields, in the same order Put writes them.
      _BlockId = theData.NextWord();
    }

    protected override void Put(ExpandableByteArrayWriter B )
    {
      base.Put( B );
      // Written after base.Put, so the layout is header, memory type, block id.
      B.NextWord = _BlockId;
    }

    protected override string BuildString()
    {
      var result = base.BuildString();
      // Zero-pads to five digits at column 40: block 7 shows as 00007.
      BuildStringHelper.Overwrite( ref result, 40, "{0:00000}", _BlockId );
      return result;
    }

    public override BRARINIA.ZENRELIA.Types.EventLogRecord GetEventLogRecord()
    {
      // Returns null for every block message, so callers get no log record from these.
      return null;
    }

    public override bool IsLoggedByFireAlarm => false;
  }
}
