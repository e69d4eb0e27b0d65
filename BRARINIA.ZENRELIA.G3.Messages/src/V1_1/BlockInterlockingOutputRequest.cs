/*
 * Interlocking request with id 3020 that addresses an output by area and point.
 * InterlockingMessage parses and writes those two fields. This class formats them into the block
 * command description and labels the base text IC OUTPUT DISABLE.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    public class BlockInterlockingOutputRequest : InterlockingMessage
    {
        /// <summary>
        /// Area and point default to 0 in this form.
        /// </summary>
        public BlockInterlockingOutputRequest() : base(3020, 0, 0)
        {
        }

        public BlockInterlockingOutputRequest(ByteArrayReader theData) : base(theData)
        {
        }

        public BlockInterlockingOutputRequest(UInt16 theArea, byte thePoint) : base(3020, theArea, thePoint)
        {
        }

        public BlockInterlockingOutputRequest(byte origin, DateTime dt, bool isSyncMessage, UInt16 area, byte point) : base(origin, 3020, dt, isSyncMessage, area, point)
        {
        }

        #region IMessageObject-Interface

        public override String EventDescription
        {
            get
            {
                // Area fills the first placeholder of the pattern and point the second.
                return String.Format(ControlUnitTexts.EBLG3.Texts.BlockInterlockingOutputCommandEventPattern,
                   Area, Point);
            }
        }
        #endregion

        protected override String BuildString()
        {
            String E = base.BuildString();

            BuildStringHelper.SetEvent(ref E, "IC OUTPUT DISABLE");
            return E;
        }
    }
}
