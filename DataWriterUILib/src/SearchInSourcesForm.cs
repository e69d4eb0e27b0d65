/*
 * Lets the user edit a task record's field values, preview what a data-source resync produces for
 * them, and then apply them. SetTaskRecord must run first, because it stores the record and fills
 * the editable search card. Search copies the edited values onto a clone, resyncs the clone and
 * shows it in the read-only result card, leaving the stored record untouched. Import writes the
 * same edited values onto the stored record itself, resyncs it and closes the dialog with OK.
 */
using System;
using System.Windows.Forms;

namespace DataWriterUILib
{
    public partial class SearchInSourcesForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Holds the record passed to SetTaskRecord and stays null until then, so Search and Import
        /// both depend on that call.
        /// </summary>
        private DataWriterLib.TaskRecord baseRecord;

        public SearchInSourcesForm()
        {
            InitializeComponent();

            cardRecordSearchControl.SetEditable(true);
            cardRecordResultControl.SetEditable(false);
        }

        public void SetTaskRecord(DataWriterLib.TaskRecord record)
        {
            this.baseRecord = record;

            cardRecordSearchControl.Clear();
            cardRecordResultControl.Clear();

            cardRecordSearchControl.FieldContainer = record.GetKVFields(false, false);
            foreach (var field in baseRecord.Fields)
            {
                // Null values are shown as empty strings here, whereas the result card receives
                // Value unchanged.
                cardRecordSearchControl.SetCurrentRecordField(field.DataTemplateField.GetDefaultFieldName(), field.Value ?? string.Empty, field.DataTemplateField.GetMaxValue(), field.DataTemplateField.IsReadOnly, field.DataTemplateField.UIEditor, field.DataTemplateField.GetDefaultFieldName());
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            cardRecordResultControl.Clear();

            // Working on a clone keeps the stored record as it was until Import is pressed. The
            // index is copied onto the clone explicitly.
            var clonedBaseRecord = this.baseRecord.Clone() as DataWriterLib.TaskRecord;
            clonedBaseRecord.Index = baseRecord.Index;

            foreach (var keyValue in cardRecordSearchControl.FieldContainer)
            {
                // Every key in the card's container must name a field of the record, because the
                // looked-up field is used directly.
                clonedBaseRecord.GetFieldByName(keyValue.Key).Value = keyValue.Value;
            }

            clonedBaseRecord.ReSyncFromDataSources();

            cardRecordResultControl.FieldContainer = clonedBaseRecord.GetKVFields(false, false);
            foreach (var field in clonedBaseRecord.Fields)
            {
                cardRecordResultControl.SetCurrentRecordField(field.DataTemplateField.GetDefaultFieldName(), field.Value, field.DataTemplateField.GetMaxValue(), field.DataTemplateField.IsReadOnly, field.DataTemplateField.UIEditor, field.DataTemplateField.GetDefaultFieldName());
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            foreach (var keyValue in cardRecordSearchControl.FieldContainer)
            {
                baseRecord.GetFieldByName(keyValue.Key).Value = keyValue.Value;
            }

            baseRecord.ReSyncFromDataSources();

            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
