/*
 * Interlocking event with id 3022 for an output at an area and point. InterlockingMessage handles
 * the binary fields, and this class adds the blocked description and the IC OUTPUT DISABLED label.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    public class InterlockingOutputBlockedMessage : InterlockingMessage
    {
        /// <summary>
        /// Unlike the request classes, it has no constructor taking only area and point; this form
        /// uses 0 for both.
        /// </summary>
        public InterlockingOutputBlockedMessage() : base(3022, 0, 0) { }

        public InterlockingOutputBlockedMessage(ByteArrayReader theData) : base(theData)
        {
        }

        public InterlockingOutputBlockedMessage(byte origin, DateTime dt, bool isSyncMessage, UInt16 area, byte point)
            : base(origin, 3022, dt, isSyncMessage, area, point)
        {
        }

        #region IMessageObject-Interface

        public override String EventDescription
        {
            get
            {
                return String.Format(ControlUnitTexts.EBLG3.Texts.InterlockingOutputBlockedEventPattern,
                    Area, Point);
            }
        }
        #endregion

        protected override string BuildString()
        {
            String E = base.BuildString();

            BuildStringHelper.SetEvent(ref E, "IC OUTPUT DISABLED");
            return E;
        }
    }
}
