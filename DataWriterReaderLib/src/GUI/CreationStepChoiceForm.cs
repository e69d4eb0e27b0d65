using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DataWriterReaderLib.GUI
{
    /// <summary>
    /// Asks which record step to run next. OK returns the chosen step (Auto: produce the whole card), Abort cancels
    /// the record (only with record control rights), Cancel closes.
    /// </summary>
    public class CreationStepChoiceForm : XtraForm
    {
        private readonly ListBoxControl lbSteps = new ListBoxControl { Dock = DockStyle.Fill };
        private readonly CheckEdit chkDontAskAgain = new CheckEdit { Dock = DockStyle.Bottom };

        public CreationStepChoiceForm(StepType[] steps, bool canControlRecords)
        {
            Text = Properties.Resources.ActionAll;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 260);
            chkDontAskAgain.Properties.Caption = "Do not ask again";
            lbSteps.Items.Add(new StepItem(StepType.Auto));
            foreach (StepType s in steps) lbSteps.Items.Add(new StepItem(s));
            lbSteps.SelectedIndex = 0;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            var btnOk = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK };
            var btnCancelRecord = new SimpleButton { Text = "Cancel record", DialogResult = DialogResult.Abort, Enabled = canControlRecords };
            var btnClose = new SimpleButton { Text = "Close", DialogResult = DialogResult.Cancel };
            buttons.Controls.AddRange(new Control[] { btnClose, btnCancelRecord, btnOk });
            Controls.Add(lbSteps);
            Controls.Add(chkDontAskAgain);
            Controls.Add(buttons);
            AcceptButton = btnOk;
            lbSteps.DoubleClick += (s, e) => DialogResult = DialogResult.OK;
        }

        public StepType SelectedStep
        {
            get { return lbSteps.SelectedItem is StepItem ? ((StepItem)lbSteps.SelectedItem).Step : StepType.None; }
        }

        public bool DontAskAgain
        {
            get { return chkDontAskAgain.Checked; }
        }

        private class StepItem
        {
            public StepItem(StepType step) { Step = step; }

            public StepType Step { get; private set; }

            public override string ToString()
            {
                switch (Step)
                {
                    case StepType.Auto: return Properties.Resources.ActionAll;
                    case StepType.ReadId: return Properties.Resources.ActionReadId;
                    case StepType.Encode: return Properties.Resources.ActionEncode;
                    case StepType.Print: return Properties.Resources.ActionPrint;
                    case StepType.Hologram: return Properties.Resources.ActionHologram;
                    default: return Step.ToString();
                }
            }
        }
    }

}
