/*
 * Activation event with message id 3003 for an output going inactive. It inherits parsing of
 * status, buzzer and the hhmm times, and adds a localized description of area and point and the IC
 * OUTPUT DEACTIVATED label.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    public class InterlockingOutputDeActivatedMessage : InterlockingActivationMessage
    {
        /// <summary>
        /// Only the id is fixed here; status, buzzer, times, area and point start at 0.
        /// </summary>
        public InterlockingOutputDeActivatedMessage() : base(3003)
        {
        }

        public InterlockingOutputDeActivatedMessage(ByteArrayReader theData) : base(theData)
        {
        }

        public InterlockingOutputDeActivatedMessage(byte origin, DateTime dt, bool isSyncMessage, UInt16 area, byte point, byte status, byte affectbuzzer, int inputactivatedtime, int outputactivatedtime) : base(origin, 3003, dt, isSyncMessage, area, point, status, affectbuzzer, inputactivatedtime, outputactivatedtime)
        {
        }

        #region IMessageObject-Interface

        public override String EventDescription
        {
            get
            {
                return String.Format(ControlUnitTexts.EBLG3.Texts.InterlockingOutputDeActivateEventPattern,
                    Area, Point);
            }
        }

        #endregion

        #region Protected

        protected override string BuildString()
        {
            string str = base.BuildString();

            // Set after the base text already holds area, point, general code and times.
            BuildStringHelper.SetEvent(ref str, "IC OUTPUT DEACTIVATED");

            return str;
        }

        #endregion
    }
}
