/*
 * Command, id 1840, to block an NMAST loop or one of its sub-loops. Control unit, loop and
 * sub-loop come from the shared sub-loop base, and a sub-loop of 255 stands for the whole loop.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts.Latest;

namespace BRARINIA.ZENRELIA.G3.Messages.V2_5
{
    public class BlockLoopRequest : NMASTSubLoopMessage
    {
        /// <summary>
        /// The default instance has sub-loop 0, so it describes itself as a sub-loop command.
        /// </summary>
        public BlockLoopRequest()
            : base(1840, 0, 0, 0)
        {
        }

        public BlockLoopRequest(ByteArrayReader theData)
            : base(theData)
        {
        }

        public BlockLoopRequest(byte controlunit, byte loop, byte subloop)
            : base(1840, controlunit, loop, subloop)
        {
        }

        internal string EventDescriptionNMAST => string.Format(ControlUnitTexts.Latest.Texts.BlockNMASTLoopCommandEventPattern, Loop, ControlUnit);

        internal string EventDescriptionSubLoop => string.Format(ControlUnitTexts.Latest.Texts.BlockNMASTSubLoopCommandEventPattern, SubLoop, Loop, ControlUnit);

        public override string EventDescription
        {

            get
            {
                // 255 is the value the factory passes for a whole-loop request.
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
