using System;
using System.Windows.Forms;
using DataWriterLib;
using DataWriterReaderLib.Printing;

namespace DataWriterStationLib.Printing
{
    /// <summary>
    /// How a task prints its cards: a fixed template, the template named by a record field, or one asked for
    /// each card (from the templates of a category), and whether a hologram is printed. OK stores them in the task.
    /// </summary>
    public class PrintingEngineConfigForm : StationFormBase
    {
        private readonly TextBox tbxTemplateName;
        private readonly TextBox tbxPrintingEngineField;
        private readonly CheckBox chkAskTemplate = new CheckBox { Text = "Ask the template for each card", AutoSize = true };
        private readonly TextBox tbxTemplateCategoryFilter;
        private readonly CheckBox chkHologram = new CheckBox { Text = "Print a hologram", AutoSize = true };

        public PrintingEngineConfigForm(EncodingTask task) : base("Card printing")
        {
            ClientSize = new System.Drawing.Size(300, 290);
            var config = task.PrintingEngineConfig ?? new PrintingEngineConfig();
            tbxTemplateName = AddField("Printing template", false);
            tbxPrintingEngineField = AddField("Field naming the template", false);
            panel.Controls.Add(chkAskTemplate);
            tbxTemplateCategoryFilter = AddField("Template category", false);
            panel.Controls.Add(chkHologram);
            tbxTemplateName.Text = config.TemplateName;
            tbxPrintingEngineField.Text = config.PrintingEngineField;
            chkAskTemplate.Checked = config.AskTemplate;
            tbxTemplateCategoryFilter.Text = config.TemplateCategoryFilter;
            chkHologram.Checked = task.HasHologramCreationStep;
            btnOk.Click += (s, e) =>
            {
                task.PrintingEngineConfig = new PrintingEngineConfig
                {
                    TemplateName = tbxTemplateName.Text,
                    PrintingEngineField = tbxPrintingEngineField.Text,
                    AskTemplate = chkAskTemplate.Checked,
                    TemplateCategoryFilter = tbxTemplateCategoryFilter.Text
                };
                task.HasHologramCreationStep = chkHologram.Checked;
            };
        }
    }
}
