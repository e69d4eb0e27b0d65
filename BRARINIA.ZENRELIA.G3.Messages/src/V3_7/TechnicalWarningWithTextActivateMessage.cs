/*
 * Extends the V2_8 technical warning activate event with a log category byte, an EMEX fault type
 * byte and a fixed 82-byte text block. These are read and written in that order after the base
 * fields. Constructors that take a message id store it in ExtendedId; the reader constructor does
 * not set ExtendedId. State and Fault give the same display texts as the other V3_7 technical
 * warning types.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.G3.Messages.V2_8;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages.V3_7
{
  public class TechnicalWarningWithTextActivateMessage : BRARINIA.ZENRELIA.G3.Messages.V2_8.TechnicalWarningActivateEvent
  {
    public const ushort MessageId = 2203;

    /// <summary>
    /// Always exactly textdatalength bytes long. TextData hands out this same array, so writing
    /// into it changes what Put emits.
    /// </summary>
    private readonly byte[] textdata = new byte[textdatalength];

    public eLogCategory2 LogCategory2 { get; set; }

    public eEMEXFaultType EMEXFaultType { get; set; }

    public byte[] TextData { get { return textdata; } }

    public TechnicalWarningWithTextActivateMessage(ushort theMessageId)
    {
      ExtendedId = theMessageId;
    }

    private const int textdatalength = 82;

    /// <summary>
    /// Reads exactly 82 text bytes after the two enum bytes, however much of the text is in use.
    /// </summary>
    public TechnicalWarningWithTextActivateMessage(ByteArrayReader data)
        : base(data)
    {
      textdata = new byte[textdatalength];
      LogCategory2 = (eLogCategory2)data.NextByte();
      EMEXFaultType = (eEMEXFaultType)data.NextByte();
      for (int i = 0; i < textdatalength; i++)
      {
        textdata[i] = data.NextByte();
      }
    }

    public TechnicalWarningWithTextActivateMessage(ushort theMessageId, ushort theTechnicalWarningNumber)
        : base(theTechnicalWarningNumber)
    {
      ExtendedId = theMessageId;
    }

    public TechnicalWarningWithTextActivateMessage(byte origin, ushort theMessageId, System.DateTime dt, bool isSyncMessage, ushort theTechnicalWarningNumber)
        : base(origin, dt, isSyncMessage, theTechnicalWarningNumber)
    {
      ExtendedId = theMessageId;
    }

    /// <summary>
    /// Writes all 82 text bytes even if they were never filled, so a message built without a stream
    /// carries 82 zero bytes.
    /// </summary>
    protected override void Put(ExpandableByteArrayWriter B)
    {
      base.Put(B);
      B.NextByte = (byte)LogCategory2;
      B.NextByte = (byte)EMEXFaultType;
      for (int i = 0; i < textdatalength; i++)
      {
        B.NextByte = textdata[i];
      }
    }

    #region Tools
    public string State
    {
      get
      {
        return BRARINIA.ZENRELIA.Resources.Activated;
      }
    }

    public string Fault
    {
      get
      {
        switch (EMEXFaultType)
        {
          case eEMEXFaultType.EMEXBattery: return ControlUnitTexts.Latest.Texts.DisplayBatteryDataPattern;
          case eEMEXFaultType.noEMEX: return ControlUnitTexts.Latest.Texts.TechnicalWarningNoReplyPattern;
          case eEMEXFaultType.wrongSWVersion: return ControlUnitTexts.Latest.Texts.TechnicalWarningWrongTypePattern;
          default: return string.Empty;
        }
      }
    }
    #endregion
  }
}
