using System;
using System.Linq;
using System.Windows.Forms;
using DataWriterLib;
using DataWriterLib.Chip;
using DataWriterReaderLib;
using DevExpress.XtraEditors;

namespace DataWriterUILib
{
    /// <summary>
    /// Editor of a chip object of the template designer: its type, picked among the actions (or conditions) of
    /// the chip plugin, and the editor of that type. Picking another type replaces the object by a new one.
    /// </summary>
    public class ChipObjectTypeControl : XtraUserControl
    {
        private readonly ComboBoxEdit cbType;
        private readonly Panel panelEditor;
        private ChipObject chipObject;
        private ChipObject shownObject;

        public ChipObjectTypeControl()
        {
            Dock = DockStyle.Fill;
            panelEditor = new Panel { Dock = DockStyle.Fill };
            var panelType = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            cbType = new ComboBoxEdit { Width = 260 };
            cbType.DropDownStyle = ComboBoxStyle.DropDownList;
            panelType.Controls.Add(new LabelControl { Text = "Type", Padding = new Padding(0, 6, 0, 0) });
            panelType.Controls.Add(cbType);
            Controls.Add(panelEditor);
            Controls.Add(panelType);
            cbType.SelectedIndexChanged += cbType_SelectedIndexChanged;
        }

        public void SetObject(ChipFactory chipFactory, ChipObject chipObject)
        {
            this.chipObject = chipObject;
            cbType.Properties.Items.Clear();
            cbType.Properties.Items.Add(chipObject);
            if (chipFactory != null && !(chipObject is RootChipAction))
            {
                // One new object per type the plugin offers, the type of the object itself excepted.
                var others = chipObject is ChipCondition
                    ? chipFactory.GetAllConditions().Cast<ChipObject>()
                    : chipFactory.GetAllActions().Cast<ChipObject>();
                cbType.Properties.Items.AddRange(others.Where(o => o.GetType() != chipObject.GetType()).ToArray());
            }
            cbType.Enabled = cbType.Properties.Items.Count > 1;
            cbType.SelectedItem = chipObject;
        }

        private void cbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            panelEditor.Controls.DisposeAndClear();
            shownObject = cbType.SelectedItem as ChipObject;
            if (shownObject == null)
            {
                return;
            }

            ChipObjectControl editor = shownObject is ChipAction
                ? (ChipObjectControl)(ChipFactory.GetActionControl((ChipAction)shownObject) ?? new ChipActionControl())
                : (ChipFactory.GetConditionControl((ChipCondition)shownObject) ?? new ChipConditionControl());
            editor.Dock = DockStyle.Fill;
            panelEditor.Controls.Add(editor);
            editor.SetChipObject(shownObject);
        }

        /// <summary>The object with the values entered: the object shown, or the new object of the type picked.</summary>
        public ChipObject GetChipObject()
        {
            var editor = panelEditor.Controls.Count > 0 ? panelEditor.Controls[0] as ChipObjectControl : null;
            if (editor != null)
            {
                editor.SaveToChipObject(shownObject);
            }

            if (shownObject != chipObject && shownObject is ChipAction && chipObject.Template != null)
            {
                shownObject.DbLayer.SetContext<EncodingTemplate>(chipObject.Template);
            }
            return shownObject ?? chipObject;
        }
    }
}
