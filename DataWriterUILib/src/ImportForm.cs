/*
 * Runs a four-page import wizard. Leaving the first page reads the chosen template file into
 * `sample` and sets the option checkboxes from its contents. The field page appears only when the
 * file has reconfigure entries; otherwise navigation skips it in both directions. Field edits are
 * written straight into the `EnvSample.EnvSampleField` objects held in list item tags. Finish then
 * hands that edited `sample` by reference to `ImportHelper.Import`.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using DataWriterLib;
using DataWriterUILib.Properties;

namespace DataWriterUILib
{
    public partial class ImportForm : XtraForm
    {
        /// <summary>
        /// Set by `LoadForImport` to whether the sample has any reconfigure entries. When false,
        /// the field-configuration page is skipped.
        /// </summary>
        private bool advanced;
        /// <summary>
        /// Null until a file is loaded while leaving the first page. Later pages and the summary
        /// read from it.
        /// </summary>
        private DataWriterLib.EnvSample sample;

        #region Constructors

        public ImportForm()
        {
            InitializeComponent();
            sample = null;
            advanced = false;
        }

        /// <summary>
        /// Only prefills the path; the file is not read until the user moves forward from the first
        /// page.
        /// </summary>
        public ImportForm(string inputFile)
        {
            InitializeComponent();
            sample = null;
            advanced = false;
            tbxFile.Text = inputFile;
        }

        #endregion Constructors


        #region Event Handlers

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.Filter = "DataWriter Template files (*.dwt)|*.dwt";
            openFileDlg.CheckFileExists = true;

            if (openFileDlg.ShowDialog() == DialogResult.OK)
            {
                tbxFile.Text = openFileDlg.FileName;
            }
        }

        private void wizardControl_CancelClick(object sender, CancelEventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// `Import` runs before the dialog result is set. If it throws, none of the following lines
        /// run. Answering Yes after success restarts the whole application.
        /// </summary>
        private void wizardControl_FinishClick(object sender, CancelEventArgs e)
        {
            Import();
            DialogResult = DialogResult.OK;
            Close();
            if (XtraMessageBox.Show(Resources.DataImportSuccess, Resources.Confirmation,  MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                Application.Restart();
            }
        }

        private void wizardControl_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
        {
            // Forward from the file page is cancelled when the path is empty, loading fails, or no
            // sample results. Errors go to a message box instead of escaping the handler.
            if (e.Direction == Direction.Forward && e.PrevPage == pageImportFrom)
            {
                if (String.IsNullOrEmpty(tbxFile.Text))
                {
                    e.Cancel = true;
                }
                else
                {
                    try
                    {                        
                        Cursor = Cursors.WaitCursor;

                        LoadForImport(tbxFile.Text);

                        Cursor = Cursors.Default;

                        if (sample == null)
                        {
                            e.Cancel = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        Cursor = Cursors.Default;
                        e.Cancel = true;
                        XtraMessageBox.Show(ex.Message, Resources.ErrorTitle, MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                }
            }            
            else if (e.PrevPage == completionWizardPage && e.Direction == Direction.Backward && !advanced)
            {
                // Without reconfigure entries, Back from the summary jumps over the field page to
                // the options page.
                e.Page = pageImportOptions;
            }
            else if (e.PrevPage == pageImportOptions && e.Direction == Direction.Forward && !advanced)
            {
                // Without reconfigure entries, Next from the options page goes straight to the
                // summary.
                e.Page = completionWizardPage;
            }

            // Checked after any redirect above, so the summary is rebuilt however the completion
            // page is reached.
            if (e.Page == completionWizardPage)
            {
                ShowSummary();
            }            
            else if (e.Page == pageFlagConfigure && e.Direction == Direction.Forward)
            {
                RefreshCustomFields();
            }
        }

        /// <summary>
        /// Each item carries its field object as Tag, which the selection and edit handlers read
        /// back.
        /// </summary>
        private void RefreshCustomFields()
        {
            lvCustomFields.Items.Clear();
            foreach (EnvSample.EnvSampleField field in sample.Fields)
            {
                var item = new ListViewItem(field.Name);
                item.Tag = field;
                lvCustomFields.Items.Add(item);
            }
        }

        /// <summary>
        /// With one data template "A" holding task "T", the text is the encoding-template line,
        /// then "\tData template: A", then "\t\tTask: T". Templates are listed only while the
        /// data-templates box is checked, and the text is empty when `sample` is null.
        /// </summary>
        private void ShowSummary()
        {
            var summaryTxt = string.Empty;
            if (sample != null)
            {
                summaryTxt += string.Format("Encoding template: {0}\r\n", sample.EncodingTemplate.Name);
                if (chkDataTemplates.Checked)
                {
                    foreach (DataTemplate dataTemplate in sample.DataTemplates)
                    {
                        summaryTxt += string.Format("\tData template: {0}\r\n", dataTemplate.Name);

                        if (dataTemplate.Tasks != null)
                        {
                            foreach (EncodingTask task in dataTemplate.Tasks)
                            {
                                summaryTxt += string.Format("\t\tTask: {0}\r\n", task.Name);
                            }
                        }
                    }
                }
            }
            lblSummary.Text = summaryTxt;
        }

        private void LoadForImport(string filePath)
        {
            // The arguments allow `Int32.MaxValue` objects and keep extension data. They preserve
            // shared object references and resolve extra types through
            // `PluginsDataContractResolver`.
            var dataContractSerializer = new DataContractSerializer(typeof(EnvSample), null, Int32.MaxValue, false, true, null,
                new PluginsDataContractResolver());

            // Read-only access with `FileShare.Read` lets other readers keep the file open
            // meanwhile.
            using (FileStream input = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                sample = dataContractSerializer.ReadObject(input) as EnvSample;
                
                //do here checks which operations are needed
                if (sample.DataTemplates == null || sample.DataTemplates.Count < 1)
                {
                    // With no data templates the option is forced off and locked.
                    chkDataTemplates.Checked = false;
                    chkDataTemplates.Enabled = false;
                }
                else
                {
                    chkDataTemplates.Checked = true;
                    chkDataTemplates.Enabled = true;
                }

                if (sample.CryptoOperations == null || sample.CryptoOperations.Count < 1)
                {
                    // Unlike the data-templates box, this one stays enabled either way; only its
                    // default follows the file.
                    chkCryptoOperations.Checked = false;
                }
                else
                {
                    chkCryptoOperations.Checked = true;
                }

                advanced = sample.Reconfigures.Count > 0;
            }
        }

        private void Import()
        {
            // The path is passed again along with the three option flags. `sample` goes by ref, so
            // `ImportHelper` may replace it.
            ImportHelper.Import(tbxFile.Text, chkDataTemplates.Checked, chkCryptoOperations.Checked, advanced, ref sample);
        }
        #endregion Event Handlers

        private void lvCustomFields_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvCustomFields.SelectedIndices.Count > 0)
            {
                gpField.Visible = true;
                // The Tag was set to an `EnvSample.EnvSampleField` in `RefreshCustomFields`.
                EnvSample.EnvSampleField field = lvCustomFields.SelectedItems[0].Tag as EnvSample.EnvSampleField;
                lblFieldNameValue.Text = field.Name;
                lblFieldDescrValue.Text = field.Description;
                lblFieldTypeValue.Text = field.Type.ToString();
                // The editor is set up for the field's type before the value is assigned, so the
                // text is entered under that format.
                NewExportFieldForm.ConfigureValueTypeFormat(tbxFieldValue, field.Type);
                tbxFieldValue.Text = field.Value;
            }
            else
            {
                gpField.Visible = false;
            }
        }

        private void tbxFieldValue_EditValueChanged(object sender, EventArgs e)
        {
            if (lvCustomFields.SelectedIndices.Count > 0)
            {
                (lvCustomFields.SelectedItems[0].Tag as EnvSample.EnvSampleField).Value = tbxFieldValue.Text;
            }
        }
    }
}
