/*
 * Chip actions that carry a chip service. Cloning gives the copy its own clone of that service and
 * regenerates the data fields on it. After that, the base class copies the remaining action state
 * and the children.
 */
using DataWriterLib.Service;

namespace DataWriterLib.Chip
{
    public abstract class EncodingServiceAction : EncodingAction
    {
        public virtual ChipService ChipService { get; set; }

        public override void Clone(ChipAction copy, bool copyChildrens)
        {
            EncodingServiceAction copyAction = copy as EncodingServiceAction;

            if (ChipService != null)
            {
                copyAction.ChipService = ChipService.Clone() as ChipService;
                copyAction.ChipService.GenerateDataFields();
            }

            base.Clone(copy, copyChildrens);
        }
    }
}
