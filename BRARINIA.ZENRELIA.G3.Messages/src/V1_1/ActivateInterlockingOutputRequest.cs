/*
 * Request to activate the interlocking output at an area and point, sent with message id 3024.
 * InterlockingMessage parses and writes the area and point fields. The overrides here only add a
 * localized description, with area and point inserted, and an event label in the base text.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    public class ActivateInterlockingOutputRequest : InterlockingMessage
    {
        public ActivateInterlockingOutputRequest(ByteArrayReader theData) : base(theData)
        {
        }

        /// <summary>
        /// Area and point start at 0 here and can be set afterwards through the base properties.
        /// </summary>
        public ActivateInterlockingOutputRequest() : base(3024, 0, 0)
        {
        }

        public ActivateInterlockingOutputRequest(byte origin, DateTime dt, bool isSyncMessage, UInt16 area, byte point) : base(origin, 3024, dt, isSyncMessage, area, point)
        {
        }

        public ActivateInterlockingOutputRequest(UInt16 area, byte point) : base(3024, area, point)
        {
        }

        #region implement abstract class

        public override String EventDescription
        {
            get
            {
                return String.Format(ControlUnitTexts.EBLG3.Texts.ActivateInterlockingOutputCommandEventPattern,
                    Area, Point);
            }
        }

        protected override String BuildString()
        {
            String E = base.BuildString();

            BuildStringHelper.SetEvent(ref E, "IC OUTPUT ACTIVATE");
            return E;
        }

        #endregion
    }
}
