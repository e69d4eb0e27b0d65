using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DataWriterReaderLib.Printing
{
    /// <summary>Lets the operator choose the printing template of a card among the engine's templates.</summary>
    public class SelectPrintingTemplateForm : XtraForm
    {
        private readonly ListBoxControl lbTemplates = new ListBoxControl { Dock = DockStyle.Fill };
        private readonly SimpleButton btnOk = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };

        public SelectPrintingTemplateForm(PrintingEngine engine, string categoryFilter)
        {
            Text = "Printing template";
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(lbTemplates);
            Controls.Add(btnOk);
            AcceptButton = btnOk;
            lbTemplates.Items.AddRange(engine.GetTemplates(categoryFilter));
            if (lbTemplates.Items.Count > 0)
            {
                lbTemplates.SelectedIndex = 0;
            }
            btnOk.Enabled = lbTemplates.Items.Count > 0;
            lbTemplates.DoubleClick += (s, e) => { DialogResult = DialogResult.OK; };
        }

        public string GetSelectedTemplate()
        {
            return lbTemplates.SelectedItem as string;
        }
    }
}
