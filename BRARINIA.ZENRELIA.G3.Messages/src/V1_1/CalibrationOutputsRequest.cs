/*
 * Requests output calibration with message id 1190 and no payload of its own; there is no text
 * line override, and its description pattern receives an empty argument.
 */
namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    /// <summary>
    /// Kimenetek kalibrálása
    /// </summary>
    public class CalibrationOutputsRequest : ControlUnitMessage
    {
        public CalibrationOutputsRequest(Common.Tools.ByteArrayReader theData) : base(theData) { }

        public CalibrationOutputsRequest()
            : base(1190, 0) { }

        public override string EventDescription
        {
            get
            {
                return string.Format(ControlUnitTexts.EBL128.Texts.CalibrationOutputsCommandEventPattern, string.Empty);
            }
        }
    }
}
