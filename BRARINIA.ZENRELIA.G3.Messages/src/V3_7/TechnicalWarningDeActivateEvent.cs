/*
 * Adds a log category byte and an EMEX fault type byte, read in that order after the base fields,
 * to the V2_8 technical warning deactivate event. State always returns the deactivated text. Fault
 * returns a text pattern for three fault types and an empty string otherwise.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.G3.Messages.V2_8;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;
using System;

namespace BRARINIA.ZENRELIA.G3.Messages.V3_7
{
  public class TechnicalWarningDeActivateEvent : BRARINIA.ZENRELIA.G3.Messages.V2_8.TechnicalWarningDeActivateEvent
  {
    public eLogCategory2 LogCategory2 { get; set; }

    public eEMEXFaultType EMEXFaultType { get; set; }

    /// <summary>
    /// No stream is read, so LogCategory2 and EMEXFaultType stay at their zero enum value.
    /// </summary>
    public TechnicalWarningDeActivateEvent()
        : base((ushort)Message_V2_8.eMessageId.TechnicalWarningDeActivateEvent)
    {
    }

    public TechnicalWarningDeActivateEvent(ByteArrayReader data)
        : base(data)
    {
      LogCategory2 = (eLogCategory2)data.NextByte();
      EMEXFaultType = (eEMEXFaultType)data.NextByte();
    }

    public string State
    {
      get
      {
        return Resources.DeActivated;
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
          default: return String.Empty;
        }
      }
    }
  }
}
