/*
 * Builds the request to calibrate outputs, a ControlUnitMessage with no payload beyond the control
 * unit. Its description does not vary with the control unit.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts;

namespace BRARINIA.ZENRELIA.G3.Messages
{
  public class CalibrationOutputsRequest : ControlUnitMessage
  {
    public CalibrationOutputsRequest(ByteArrayReader theData)
      : base( theData ) { }

    public CalibrationOutputsRequest()
      : base( (ushort) MessageIDs.CalibrationOutputsRequest, 0 ) { }

    public CalibrationOutputsRequest(byte cu)
      : base( (ushort) MessageIDs.CalibrationOutputsRequest, cu ) { }

    public override string EventDescription
    {
      // Returned unformatted, so the text never names the control unit.
      get { return Latest.Texts.CalibrationOutputsCommandEventPattern; }
    }

  }
}
