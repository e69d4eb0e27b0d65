/*
 * Command, id 1841, to unblock an NMAST loop or sub-loop; it is the counterpart of
 * BlockLoopRequest. The factory creates it for both sub-loop and whole-loop enable requests, using
 * sub-loop 255 for the whole loop.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts.Latest;

namespace BRARINIA.ZENRELIA.G3.Messages.V2_5
{
    public class UnBlockLoopRequest : NMASTSubLoopMessage
    {
        public UnBlockLoopRequest()
            : base(1841, 0, 0, 0)
        {
        }

        public UnBlockLoopRequest(ByteArrayReader theData)
            : base(theData)
        {
        }

        public UnBlockLoopRequest(byte controlunit, byte loop, byte subloop)
            : base(1841, controlunit, loop, subloop)
        {
        }

        /// <summary>
        /// Variant with origin, timestamp and sync flag, which BlockLoopRequest does not offer.
        /// These values go to the base along with the location.
        /// </summary>
        public UnBlockLoopRequest(byte origin,
                                  DateTime dt,
                                  bool is_sync,
                                  byte controlunit,
                                  byte loop,
                                  byte subloop
                                  )
            : base(origin, 1841, dt, is_sync, controlunit, loop, subloop)
        {
        }

        internal string EventDescriptionNMAST => string.Format(ControlUnitTexts.Latest.Texts.UnBlockNMASTLoopCommandEventPattern, Loop, ControlUnit);

        internal string EventDescriptionSubLoop => string.Format(ControlUnitTexts.Latest.Texts.UnBlockNMASTSubLoopCommandEventPattern, SubLoop, Loop, ControlUnit);

        public override string EventDescription
        {

            get
            {
                // Any sub-loop other than 255 uses the sub-loop text with sub-loop, loop and
                // control unit. 255 uses the loop text with loop and control unit only.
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
