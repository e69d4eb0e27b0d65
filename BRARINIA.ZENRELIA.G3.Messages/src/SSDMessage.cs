/*
 * Base for SSD download messages, adding a one-byte memory type after the control unit fields. The
 * reader constructor and Put handle that byte in the same position, and the text form shows the
 * control unit and puts the memory type into the zone column.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages
{
  public abstract class SSDMessage : ControlUnitMessage
  {
    private eMemoryType _SSDMemory;

    /// <summary>
    /// Read-only; set only by the constructors.
    /// </summary>
    public eMemoryType SSDMemory
    {
      get { return _SSDMemory; }
    }

    /// <summary>
    /// Defaults to control unit 0 and eMemoryType.NONE.
    /// </summary>
    public SSDMessage( ushort MessageId )
      : base( MessageId, 0 )
    {
      _SSDMemory = eMemoryType.NONE;
    }

    public SSDMessage( ushort MessageId, byte theControlUnit, eMemoryType theSSDMemory )
      : base( MessageId, theControlUnit )
    {
      _SSDMemory = theSSDMemory;
    }

    public SSDMessage( ByteArrayReader theData )
      : base( theData )
    {
      // Any byte value is cast straight to eMemoryType, so a value with no named member still
      // yields an enum value.
      _SSDMemory = (eMemoryType) theData.NextByte();
    }

    protected override void Put( ExpandableByteArrayWriter B )
    {
      base.Put( B );
      // Must stay after base.Put to match the read order in the reader constructor.
      B.NextByte = (byte) _SSDMemory;
    }

    protected override string BuildString()
    {
      var result = base.BuildString();
      BuildStringHelper.SetControlUnit( ref result, ControlUnit );
      // Shows the memory type's numeric value in the zone column.
      BuildStringHelper.SetZone( ref result, (int) _SSDMemory );
      return result;
    }
  }
}
