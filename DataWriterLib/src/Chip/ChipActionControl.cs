/*
 * Adds to the base chip-object editor one check box that mirrors a ChipAction's IsMandatory flag,
 * loading it in SetChipObject and writing it back in SaveToChipObject. For other object types only
 * the base handling runs.
 */
using System.Windows.Forms;
using DataWriterReaderLib;

namespace DataWriterLib.Chip
{
    public partial class ChipActionControl : ChipObjectControl
    {
        public ChipActionControl()
        {
            this.InitializeComponent();
        }

        public override void SetChipObject(ChipObject chipObject)
        {
            // Base fields are loaded first, so subclasses such as the root action editor build on
            // this one.
            base.SetChipObject(chipObject);
            if (chipObject is ChipAction)
            {
                ChipAction chipAction = chipObject as ChipAction;
                chkMandatory.Checked = chipAction.IsMandatory;
            }
        }

        public override void SaveToChipObject(ChipObject chipObject)
        {
            base.SaveToChipObject(chipObject);
            if (chipObject is ChipAction)
            {
                ChipAction chipAction = chipObject as ChipAction;
                chipAction.IsMandatory = chkMandatory.Checked;
            }
        }
    }
}
