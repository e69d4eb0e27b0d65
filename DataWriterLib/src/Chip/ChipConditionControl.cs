/*
 * Edits a ChipCondition through drop-down indexes: the expected result as a true/false pair, and
 * the default value as a three-way choice that includes no value. SetChipObject turns the object
 * into indexes and SaveToChipObject reverses that mapping, so both methods and the designer's item
 * order must stay in step.
 */
using System.Windows.Forms;
using DataWriterLib;
using DataWriterReaderLib;

namespace DataWriterLib.Chip
{
    public partial class ChipConditionControl : ChipObjectControl
    {
        public ChipConditionControl()
        {
            this.InitializeComponent();
        }

        public override void SetChipObject(ChipObject chipObject)
        {
            base.SetChipObject(chipObject);
            if (chipObject is ChipCondition)
            {
                ChipCondition chipCondition = chipObject as ChipCondition;
                // Index 0 means true and index 1 means false, the same order read back on save.
                cbExceptedResult.SelectedIndex = chipCondition.ExceptedResult ? 0 : 1;
                if (!chipCondition.DefaultValue.HasValue)
                {
                    // Index 0 stands for an unset (null) default, 1 for true and 2 for false.
                    cbDefaultResult.SelectedIndex = 0;
                }
                else if (chipCondition.DefaultValue == true)
                {
                    cbDefaultResult.SelectedIndex = 1;
                }
                else
                {
                    cbDefaultResult.SelectedIndex = 2;
                }
            }
        }

        public override void SaveToChipObject(ChipObject chipObject)
        {
            base.SaveToChipObject(chipObject);
            if (chipObject is ChipCondition)
            {
                ChipCondition chipCondition = chipObject as ChipCondition;

                // Any index other than 0, including -1 when nothing is selected, saves false.
                chipCondition.ExceptedResult = this.cbExceptedResult.SelectedIndex == 0;
                if (cbDefaultResult.SelectedIndex == 0)
                {
                    chipCondition.DefaultValue = null;
                }
                else if (cbDefaultResult.SelectedIndex == 1)
                {
                    chipCondition.DefaultValue = true;
                }
                else
                {
                    // Reached for index 2 and also for -1, so an empty selection stores false, not
                    // null.
                    chipCondition.DefaultValue = false;
                }
            }
        }
    }
}
