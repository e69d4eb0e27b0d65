/*
 * Interlocking request with id 3021, the unblock counterpart of the block request, addressed by
 * area and point. InterlockingMessage parses and writes those fields. The overrides format them
 * into a localized command description and label the text IC OUTPUT ENABLE.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    public class UnBlockInterlockingOutputRequest : InterlockingMessage
    {
        /// <summary>
        /// Area and point start at 0.
        /// </summary>
        public UnBlockInterlockingOutputRequest() : base(3021, 0, 0)
        {
        }

        public UnBlockInterlockingOutputRequest(ByteArrayReader theData) : base(theData)
        {
        }

        public UnBlockInterlockingOutputRequest(UInt16 theArea, byte thePoint) : base(3021, theArea, thePoint)
        {
        }

        public UnBlockInterlockingOutputRequest(byte origin, DateTime dt, bool isSyncMessage, UInt16 area, byte point) : base(origin, 3021, dt, isSyncMessage, area, point)
        {
        }

        public override String EventDescription
        {
            get { return String.Format(ControlUnitTexts.EBLG3.Texts.UnBlockInterlockingOutputCommandEventPattern, Area, Point); }
        }

        protected override string BuildString()
        {
            String E = base.BuildString();

            // Applied after the base has put area and point into the text.
            BuildStringHelper.SetEvent(ref E, "IC OUTPUT ENABLE");
            return E;
        }
    }
}
