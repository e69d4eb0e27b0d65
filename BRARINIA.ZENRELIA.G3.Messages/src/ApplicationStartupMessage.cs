/*
 * Models an application startup notice from a control unit and marks itself as a
 * collection-clearing message. The description picks one of four localized texts by control unit
 * number, and the text form fills control unit, zero general code, zero restart address and the
 * label "RESTART". No payload is added beyond the base fields.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.IMsgDev;

namespace BRARINIA.ZENRELIA.G3.Messages
{
  public class ApplicationStartupMessage : ControlUnitMessage, ICollectionClearingMessage
  {
    #region Constructors

    public ApplicationStartupMessage()
      : base((ushort)MessageIDs.ApplicationStartupMessage, 0) { }

    public ApplicationStartupMessage(ByteArrayReader theData)
      : base(theData) { }

    public ApplicationStartupMessage(byte theControlUnit)
      : base((ushort)MessageIDs.ApplicationStartupMessage, theControlUnit) { }

    public ApplicationStartupMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit)
      : base(origin, (ushort)MessageIDs.ApplicationStartupMessage, dt, isSyncMessage, theControlUnit) { }

    #endregion

    #region Properties
    #region EventDescription

    public override string EventDescription
    {
      get
      {
        // Unit 99 has its own text, returned as is with no formatting.
        if (ControlUnit == 99)
        {
          return Latest.Texts.ApplicationStartup99EventPattern;
        }
        else if (ControlUnit >= 90 && ControlUnit <= 94 || ControlUnit >= 80 && ControlUnit <= 89) 
        {
          return Latest.Texts.ApplicationStartup98EventPattern;
        } 
        else if (ControlUnit < 30) 
        {
          return string.Format(Latest.Texts.ApplicationStartupEventPattern, ControlUnit);
        }
        else
        {
          return string.Format(Latest.Texts.ApplicationStartup100EventPattern, string.Empty);
        }
          
      }
    }

    #endregion

    /// <summary>
    /// Fixed to true for every instance, whatever the control unit.
    /// </summary>
    public bool ShouldClear => true;

    #endregion

    protected override string BuildString()
    {
      var result = base.BuildString();
      BuildStringHelper.SetControlUnit( ref result, ControlUnit );
      // General code and restart address are always written as 0.
      BuildStringHelper.SetGeneralCode( ref result, 0 );
      BuildStringHelper.SetRestartAddress( ref result, 0 );
      BuildStringHelper.SetEvent( ref result, "RESTART" );
      return result;
    }
  }
}
