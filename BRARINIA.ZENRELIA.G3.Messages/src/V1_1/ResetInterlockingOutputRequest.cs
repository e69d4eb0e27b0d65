/*
 * Interlocking request with id 3025 that addresses an output by area and point.
 * InterlockingMessage parses and writes these fields. This class adds the reset command
 * description and the IC OUTPUT RESET label to the base text.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    public class ResetInterlockingOutputRequest : InterlockingMessage
    {
        /// <summary>
        /// This form uses area 0 and point 0.
        /// </summary>
        public ResetInterlockingOutputRequest() : base(3025, 0, 0)
        {
        }

        public ResetInterlockingOutputRequest(ByteArrayReader theData) : base(theData)
        {
        }
        public ResetInterlockingOutputRequest(UInt16 area, byte point) : base(3025, area, point)
        {
        }

        public ResetInterlockingOutputRequest(byte origin, DateTime dt, bool isSyncMessage, UInt16 area, byte point) : base(origin, 3025, dt, isSyncMessage, area, point)
        {
        }

        #region IMessageObject-Interface

        public override String EventDescription
        {
            get
            {
                // Area goes into the first placeholder of the pattern and point into the second.
                return String.Format(ControlUnitTexts.EBLG3.Texts.ResetInterlockingOutputCommandEventPattern,
                    Area, Point);
            }
        }
        #endregion

        protected override string BuildString()
        {
            String E = base.BuildString();

            BuildStringHelper.SetEvent(ref E, "IC OUTPUT RESET");
            return E;
        }
    }
}
