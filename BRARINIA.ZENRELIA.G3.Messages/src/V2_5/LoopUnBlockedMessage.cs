/*
 * Event, id 1843, reporting that an NMAST loop or sub-loop was unblocked; it is the counterpart of
 * LoopBlockedMessage. All location handling sits in the sub-loop base.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts.Latest;

namespace BRARINIA.ZENRELIA.G3.Messages.V2_5
{
    public class LoopUnBlockedMessage : NMASTSubLoopMessage
    {
        /// <summary>
        /// The default instance uses id 1843 and zeros for control unit, loop and sub-loop.
        /// </summary>
        public LoopUnBlockedMessage()
            : base(1843, 0, 0, 0)
        {
        }

        public LoopUnBlockedMessage(ByteArrayReader theData)
            : base(theData)
        {
        }

        public LoopUnBlockedMessage(byte origin,
                                    DateTime dt,
                                    bool is_sync,
                                    byte controlunit,
                                    byte loop,
                                    byte subloop)
            : base(origin, 1843, dt, is_sync, controlunit, loop, subloop)
        {
        }

        internal string EventDescriptionNMAST => string.Format(ControlUnitTexts.Latest.Texts.NMASTLoopUnBlockedEventPattern, Loop, ControlUnit);

        internal string EventDescriptionSubLoop => string.Format(ControlUnitTexts.Latest.Texts.NMASTSubLoopUnBlockedEventPattern, SubLoop, Loop, ControlUnit);

        public override string EventDescription
        {

            get
            {
                // A sub-loop of 255 means the whole loop and gives the loop text. For example,
                // sub-loop 2 on loop 3 of control unit 1 formats the sub-loop pattern with 2, 3
                // and 1.
                if (SubLoop != 255)
                {
                    return EventDescriptionSubLoop;
                }
                else
                {
                    return EventDescriptionNMAST;
                }
            }
        }
    }
}
