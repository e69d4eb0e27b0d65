/*
 * Marked obsolete; a message whose only payload is a TechnicalLoopNumber, read after the base
 * fields and written on its own by Put.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages
{
  [Obsolete()]
  public class LoopMessage : Message
  {
    /// <summary>
    /// Starts as a new instance, so Loop is not null unless a caller assigns null.
    /// </summary>
    private TechnicalLoopNumber _Loop = new TechnicalLoopNumber();

    public TechnicalLoopNumber Loop
    {
      get { return _Loop; }
      set { _Loop = value; }
    }

    public LoopMessage( ushort MessageId )
      : base( MessageId ) { }

    public LoopMessage( ByteArrayReader theData )
      : base( theData )
    {
      // Runs after the base constructor has consumed the header bytes, so the loop is read from
      // the bytes that follow.
      _Loop.FromByteArrayReader( theData );
    }

    protected override void Put( ExpandableByteArrayWriter B )
    {
      // Writes only the loop number; base.Put is not called here.
      _Loop.ToByteArrayWriter( B );
    }
  }
}
