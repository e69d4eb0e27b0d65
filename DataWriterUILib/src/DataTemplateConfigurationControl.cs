/*
 * Edits one DataTemplate in place: a host calls InitTemplateList to fill the encoding-template
 * choices and SetDataTemplate to load the model, and from then on every handler reads and writes
 * that same object. Data sources are shown twice, as rows in lvDataSources and as items in
 * cbPrimaryDataSource, and AddDataSource and RemoveDataSource keep both in step with
 * dataTemplate.DataSources. Template fields are split by type between lvFields and lvActionFields,
 * each row carrying its model object in Tag. Adding goes through modal forms, while removing a
 * data source or field also calls DbLayer.DeleteFromDB on the spot.
 */
namespace DataWriterUILib {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Utils.Drawing;
    using DevExpress.XtraEditors;
    using log4net;
    using DataWriterLib.Chip;
    using DataWriterLib;
    using DataWriterReaderLib;
    using DataWriterLib.DataSource;
    using DataWriter.DbLayer;
    using DevExpress.XtraTab;

    public partial class DataTemplateConfigurationControl : XtraUserControl {
        /// <summary>
        /// The template being edited, not a copy, so every UI change lands on it at once. It is
        /// null until SetDataTemplate runs, and nearly every handler dereferences it.
        /// </summary>
        private DataTemplate dataTemplate;

        public DataTemplateConfigurationControl() {
            InitializeComponent();
        }

        /// <summary>
        /// Call InitTemplateList first so that the template's EncodingTemplate can be matched when
        /// DisplayDataTemplate selects it in the combo.
        /// </summary>
        public void SetDataTemplate(DataTemplate dataTemplate) {
            // Initialize values
            this.dataTemplate = dataTemplate;
            DisplayDataTemplate();
        }

        public void InitTemplateList(EncodingTemplate[] templates) {
            cbEncodingTemplate.Properties.Items.Clear();
            cbEncodingTemplate.Properties.Items.AddRange(templates);
        }

        /// <summary>
        /// Both data-source lists are cleared before refilling, so a second SetDataTemplate call
        /// does not duplicate rows. The field lists are not filled here: setting
        /// cbEncodingTemplate.SelectedItem raises its SelectedIndexChanged when the selection
        /// changes, and that handler sees an unchanged template and only calls
        /// ShowDataTemplateFields.
        /// </summary>
        private void DisplayDataTemplate() {
            tbxName.Text = dataTemplate.Name;
            cbEncodingTemplate.SelectedItem = dataTemplate.EncodingTemplate;
            lvDataSources.Items.Clear();
            cbPrimaryDataSource.Properties.Items.Clear();
            foreach (var dataSource in dataTemplate.DataSources) {
                AddDataSource(dataSource);
            }
            // Set after the loop, because the combo can only select a data source that is already
            // among its items.
            cbPrimaryDataSource.SelectedItem = dataTemplate.PrimaryDataSource;
            // With a positive Identifier the encoding template is locked, since choosing another
            // one would rebuild every field through CreateDataTemplateFields.
            if (dataTemplate.Identifier > 0) {
                lblEncodingTemplate.Enabled = cbEncodingTemplate.Enabled = false;
            }
        }

        /// <summary>
        /// The new source gets its DataTemplate back-reference before CreateFields(true) runs, then
        /// joins the model and both lists. A cancelled dialog or a null result changes nothing.
        /// </summary>
        private void btnNewDataSource_Click(object sender, EventArgs e) {
            var frmDataSource = new DataSourceForm();
            if (frmDataSource.ShowDialog(this) == DialogResult.OK) {
                DataSource dataSource = frmDataSource.GetDataSource();
                if (dataSource != null) {
                    dataSource.DataTemplate = dataTemplate;
                    dataSource.CreateFields(true);
                    dataTemplate.DataSources.Add(dataSource);
                    AddDataSource(dataSource);
                }
            }
        }

        /// <summary>
        /// Touches only the UI; callers add the source to dataTemplate.DataSources themselves. Tag
        /// keeps the DataSource so the edit, remove and resync handlers can recover it from the
        /// row.
        /// </summary>
        private void AddDataSource(DataSource dataSource) {
            var item = new ListViewItem(new string[] { dataSource.Name, dataSource.GetSummary() });
            item.Tag = dataSource;
            lvDataSources.Items.Add(item);
            cbPrimaryDataSource.Properties.Items.Add(dataSource);
        }

        private void btnRemoveDataSource_Click(object sender, EventArgs e) {
            RemoveSelectedDataSource();
        }

        /// <summary>
        /// Only the first selected row is removed, even when several are selected.
        /// </summary>
        private void RemoveSelectedDataSource() {
            if (lvDataSources.SelectedItems.Count > 0) {
                ListViewItem item = lvDataSources.SelectedItems[0];
                RemoveDataSource(item);
            }
        }

        /// <summary>
        /// Order matters: links in every template field that point at this source's fields are
        /// cleared first, then those fields are deleted from the database, then the source leaves
        /// the list, the model and the primary combo, and finally the source itself is deleted. The
        /// fields are copied with ToArray so the loop does not walk a collection that deleting
        /// could change.
        /// </summary>
        private void RemoveDataSource(ListViewItem item) {
            DataSource dataSource = item.Tag as DataSource;
            foreach (DataTemplateField field in dataTemplate.DataTemplateFields) {
                foreach (DataTemplateSourceFieldLink link in field.DataTemplateSourceFieldLinks) {
                    if (link.DataSourceField != null &&
                        link.DataSourceField.DataSource == dataSource) {
                        link.DataSourceField = null;
                    }
                }
            }
            foreach (var field in dataSource.DataSourceFields.ToArray()) {
                field.DbLayer.DeleteFromDB(false);
            }
            lvDataSources.Items.Remove(item);
            dataTemplate.DataSources.Remove(dataSource);
            cbPrimaryDataSource.Properties.Items.Remove(dataSource);
            dataSource.DbLayer.DeleteFromDB(false);
        }

        /// <summary>
        /// Runs on every edit, so the model's Name always follows the text box.
        /// </summary>
        private void tbxName_EditValueChanged(object sender, EventArgs e) {
            dataTemplate.Name = tbxName.Text;
        }

        /// <summary>
        /// Fires both when the user picks a template and when DisplayDataTemplate sets the
        /// selection. Only a different template rebuilds the fields, and it fills an empty name
        /// with the template's name first. The field lists are redrawn in either case.
        /// </summary>
        private void cbEncodingTemplate_SelectedIndexChanged(object sender, EventArgs e) {
            Cursor = Cursors.WaitCursor;
            var encodingTemplate = cbEncodingTemplate.SelectedItem as EncodingTemplate;
            if (encodingTemplate != dataTemplate.EncodingTemplate) {
                if (string.IsNullOrEmpty(tbxName.Text)) {
                    tbxName.Text = encodingTemplate.Name;
                }
                dataTemplate.EncodingTemplate = encodingTemplate;
                CreateDataTemplateFields();                
            }
            ShowDataTemplateFields();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Discards all current fields, including added data, mirror, service-result and action
        /// fields, and creates one DataTemplateEncodingField per field from GetAllDataFields. For
        /// example, an encoding template with 3 data fields leaves exactly 3 fields. The discarded
        /// fields are only dropped from the collection; nothing here deletes them from the
        /// database.
        /// </summary>
        private void CreateDataTemplateFields() {
            dataTemplate.DataTemplateFields.Clear();
            foreach (EncodingTemplateField field in dataTemplate.EncodingTemplate.GetAllDataFields()) {
                DataTemplateEncodingField dataTemplateField = new DataTemplateEncodingField();
                dataTemplateField.DataTemplate = dataTemplate;
                dataTemplateField.TemplateField = field;
                dataTemplate.DataTemplateFields.Add(dataTemplateField);
            }
        }

        /// <summary>
        /// Both lists are emptied and refilled from the model, and AddFieldToListView decides which
        /// list each field goes to.
        /// </summary>
        private void ShowDataTemplateFields() {
            lvFields.Items.Clear();
            lvActionFields.Items.Clear();
            foreach (DataTemplateField field in dataTemplate.DataTemplateFields) {
                AddFieldToListView(field);
            }
        }

        /// <summary>
        /// Action fields go to lvActionFields and all others to lvFields. The columns are
        /// IndexOrder, the default name, and whether any source-field link exists. For example,
        /// IndexOrder 2 with one link gives "2", name, "True". The colour marks the type, and
        /// encoding fields keep the default colour.
        /// </summary>
        private void AddFieldToListView(DataTemplateField field) {
            var targetListView = field is DataTemplateActionField ? lvActionFields : lvFields;
            var item = new ListViewItem(new string[] {
                field.IndexOrder.ToString(),
                field.GetDefaultFieldName(), 
                (field.DataTemplateSourceFieldLinks.Count > 0).ToString() });
            if (field is DataTemplateMirrorField) {
                item.BackColor = Color.Beige;
            } else if (field is DataTemplateDataField) {
                item.BackColor = Color.LightGray;
            } else if (field is DataTemplateServiceResultField) {
                item.BackColor = Color.BlanchedAlmond;
            }
            item.Tag = field;
            targetListView.Items.Add(item);
        }

        /// <summary>
        /// Becomes null when nothing, or something other than a DataSource, is selected.
        /// </summary>
        private void cbPrimaryDataSource_SelectedIndexChanged(object sender, EventArgs e) {
            dataTemplate.PrimaryDataSource = cbPrimaryDataSource.SelectedItem as DataSource;
        }

        private void lvFields_DoubleClick(object sender, EventArgs e) {
            FieldDoubleClick(lvFields);
        }

        /// <summary>
        /// The parameter hides the lvFields field, so this works on whichever list is passed in.
        /// The dialog edits the field object directly, and on OK all three columns of the selected
        /// row are redrawn from it.
        /// </summary>
        private void FieldDoubleClick(ListView lvFields) {
            if (lvFields.SelectedItems.Count > 0) {
                ListViewItem item = lvFields.SelectedItems[0];
                DataTemplateField field = item.Tag as DataTemplateField;
                DataTemplateFieldForm formDataTemplateField = new DataTemplateFieldForm();
                formDataTemplateField.SetDataSources(dataTemplate.DataSources);
                formDataTemplateField.SetDataTemplateField(field);
                if (formDataTemplateField.ShowDialog(this) == DialogResult.OK) {
                    lvFields.SelectedItems[0].SubItems[0].Text = field.IndexOrder.ToString();
                    lvFields.SelectedItems[0].SubItems[1].Text = field.GetDefaultFieldName();
                    lvFields.SelectedItems[0].SubItems[2].Text = (field.DataTemplateSourceFieldLinks.Count > 0).ToString();
                }
            }
        }

        /// <summary>
        /// Checks only that a name is entered and an encoding template is selected; data sources
        /// and the primary source are not required.
        /// </summary>
        public bool ValidateValues() {
            if (string.IsNullOrEmpty(tbxName.Text) ||
                cbEncodingTemplate.SelectedIndex < 0) {
                return false;
            }
            return true;
        }

        private void btnRemoveField_Click(object sender, EventArgs e) {
            RemoveField(lvFields);
        }

        /// <summary>
        /// Encoding fields are never removed, and because of the short-circuit no confirmation is
        /// even shown for them. After confirmation the field leaves the list and the model, and
        /// each of its TaskRecordFields is removed from its record and deleted, through a ToArray
        /// snapshot. The field itself is deleted last.
        /// </summary>
        private void RemoveField(ListView lvFields) {
            if (lvFields.SelectedItems.Count > 0) {
                ListViewItem item = lvFields.SelectedItems[0];
                DataTemplateField field = item.Tag as DataTemplateField;
                if (!(field is DataTemplateEncodingField) &&
                    XtraMessageBox.Show(Properties.Resources.ConfirmRemoveItem, Properties.Resources.Confirmation, 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                    lvFields.Items.Remove(item);
                    dataTemplate.DataTemplateFields.Remove(field);
                    foreach (var recordField in field.TaskRecordFields.ToArray()) {
                        recordField.Record.Fields.Remove(recordField);
                        recordField.DbLayer.DeleteFromDB(false);
                    }
                    field.TaskRecordFields.Clear();
                    field.DbLayer.DeleteFromDB(false);
                }
            }
        }

        /// <summary>
        /// A null field is ignored. A field whose default name equals an existing one by exact
        /// string comparison is rejected with an error message and is not added.
        /// </summary>
        private void AddField(DataTemplateField field) {
            if (field != null) {
                if (dataTemplate.DataTemplateFields.Any(f => f.GetDefaultFieldName() == field.GetDefaultFieldName())) {
                    XtraMessageBox.Show(Properties.Resources.AFieldWithThisNameAlreadyExist,
                        Properties.Resources.ErrorAddingField, MessageBoxButtons.OK, MessageBoxIcon.Error);
                } else {
                    dataTemplate.DataTemplateFields.Add(field);
                    AddFieldToListView(field);
                }
            }   
        }

        /// <summary>
        /// Shared by the drop-down menu item and a click on the button's main part.
        /// </summary>
        public void AddDataField() {
            var frm = new AddDataFieldForm();
            if (frm.ShowDialog(this) == DialogResult.OK) {
                var field = frm.GetField();
                AddField(field);
            }
        }

        /// <summary>
        /// The form gets the template, presumably to pick the field to mirror, and the result goes
        /// through AddField's duplicate-name check.
        /// </summary>
        public void AddMirrorField() {
            AddMirrorFieldForm frm = new AddMirrorFieldForm();
            frm.SetDataTemplate(dataTemplate);
            if (frm.ShowDialog(this) == DialogResult.OK) {
                DataTemplateField field = frm.GetField();
                AddField(field);
            }
        }

        /// <summary>
        /// Unlike the other add methods, this adds the field directly and skips AddField's
        /// duplicate-name check.
        /// </summary>
        public void AddServiceResultField() {
            AddServiceResultFieldForm frm = new AddServiceResultFieldForm();
            frm.SetDataTemplate(dataTemplate);
            if (frm.ShowDialog(this) == DialogResult.OK) {
                var field = frm.GetField();
                if (field != null) {
                    dataTemplate.DataTemplateFields.Add(field);
                    AddFieldToListView(field);
                }
            }
        }

        /// <summary>
        /// The result goes through AddField, and AddFieldToListView puts it in lvActionFields.
        /// </summary>
        public void AddActionField() {
            var form = new AddActionFieldForm();
            form.SetDataTemplate(dataTemplate);
            if (form.ShowDialog(this) == DialogResult.OK) {
                var field = form.GetField();
                AddField(field);
            }
        }

        private void btnAddDataField_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            AddDataField();
        }

        private void btnAddMirrorField_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            AddMirrorField();
        }

        private void btnAddServiceResultField_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            AddServiceResultField();
        }

        /// <summary>
        /// The button's main part adds a plain data field; its arrow opens popupMenuAddField
        /// through DropDownControl.
        /// </summary>
        private void btnAddField_Click(object sender, EventArgs e) {
            AddDataField();
        }

        private void btnEditDataSource_Click(object sender, EventArgs e) {
            EditSelectedDataSource();
        }

        private void btnAddActionField_Click(object sender, EventArgs e) {
            AddActionField();
        }

        /// <summary>
        /// Used by the Edit button, by double-clicking a row and by the context menu; it acts on
        /// the first selected row only.
        /// </summary>
        private void EditSelectedDataSource() {
            if (lvDataSources.SelectedItems.Count > 0) {
                ListViewItem item = lvDataSources.SelectedItems[0];
                EditDataSource(item);
            } 
        }

        /// <summary>
        /// The form edits the existing DataSource in place; the return value of GetDataSource is
        /// ignored and the row is redrawn from the same object. The source's fields are not rebuilt
        /// here; ResyncFieldList does that separately.
        /// </summary>
        private void EditDataSource(ListViewItem item) {
            DataSource dataSource = item.Tag as DataSource;
            DataSourceForm form = new DataSourceForm();
            form.SetDataSource(dataSource);
            if (form.ShowDialog(this) == DialogResult.OK) {
                form.GetDataSource();
                item.SubItems[0].Text = dataSource.Name;
                item.SubItems[1].Text = dataSource.GetSummary();
            }
        }

        private void lvDataSources_DoubleClick(object sender, EventArgs e) {
            EditSelectedDataSource();
        }

        /// <summary>
        /// Configure and Remove show for any selection. Edit is hidden for encoding fields because
        /// btnEditField_Click has no branch for them. Remove still shows for encoding fields, but
        /// RemoveField does nothing with them.
        /// </summary>
        private void lvFields_SelectedIndexChanged(object sender, EventArgs e) {
            if (lvFields.SelectedItems.Count > 0) {
                btnConfigureField.Visible = btnRemoveField.Visible = true;
                var field = lvFields.SelectedItems[0].Tag as DataTemplateField;
                btnEditField.Visible = !(field is DataTemplateEncodingField);
            } else {
                btnConfigureField.Visible = btnEditField.Visible = btnRemoveField.Visible = false;
            }
        }

        /// <summary>
        /// Chooses the dialog by the field's type. Each form writes back into the existing object
        /// through GetField(field), so only the name column needs redrawing; IndexOrder and the
        /// link column keep their values.
        /// </summary>
        private void btnEditField_Click(object sender, EventArgs e) {
            if (lvFields.SelectedItems.Count > 0) {
                DataTemplateField field = lvFields.SelectedItems[0].Tag as DataTemplateField;
                
                if (field is DataTemplateMirrorField) {
                    AddMirrorFieldForm form = new AddMirrorFieldForm();
                    form.SetDataTemplate(dataTemplate);
                    form.SetField(field);
                    if (form.ShowDialog(this) == DialogResult.OK) {
                        var mirrorField = field as DataTemplateMirrorField;
                        form.GetField(mirrorField);
                        lvFields.SelectedItems[0].SubItems[1].Text = field.GetDefaultFieldName();
                    }
                }  else if (field is DataTemplateServiceResultField) {
                    AddServiceResultFieldForm form = new AddServiceResultFieldForm();
                    form.SetDataTemplate(dataTemplate);
                    form.SetField(field);
                    if (form.ShowDialog(this) == DialogResult.OK) {
                        var serviceResultField = field as DataTemplateServiceResultField;
                        form.GetField(serviceResultField);
                        lvFields.SelectedItems[0].SubItems[1].Text = field.GetDefaultFieldName();
                    }
                }  else if (field is DataTemplateDataField) {
                    AddDataFieldForm form = new AddDataFieldForm();
                    form.SetField(field);
                    if (form.ShowDialog(this) == DialogResult.OK) {
                        var dataField = field as DataTemplateDataField;
                        form.GetField(dataField);
                        lvFields.SelectedItems[0].SubItems[1].Text = field.GetDefaultFieldName();
                    }
                }
            }
        }

        /// <summary>
        /// Relies on every row in lvActionFields holding a DataTemplateActionField, which
        /// AddFieldToListView ensures.
        /// </summary>
        private void btnEditActionField_Click(object sender, EventArgs e) {
            if (lvActionFields.SelectedIndices.Count > 0) {
                DataTemplateActionField field = lvActionFields.SelectedItems[0].Tag as DataTemplateActionField;
                AddActionFieldForm form = new AddActionFieldForm();
                form.SetField(field);
                if (form.ShowDialog(this) == DialogResult.OK) {
                    form.GetField(field);
                    lvActionFields.SelectedItems[0].SubItems[1].Text = field.GetDefaultFieldName();
                }
            }
        }

        /// <summary>
        /// Reuses RemoveField with the action list, so the same confirmation and database deletion
        /// apply.
        /// </summary>
        private void btnRemoveActionField_Click(object sender, EventArgs e) {
            if (lvActionFields.SelectedItems.Count > 0) {
                RemoveField(lvActionFields);
            }
        }

        /// <summary>
        /// Unlike lvFields, this list has no configure button; configuring is reached only by
        /// double-click.
        /// </summary>
        private void lvActionFields_SelectedIndexChanged(object sender, EventArgs e) {
            if (lvActionFields.SelectedItems.Count > 0) {
                btnRemoveActionField.Visible = true;
                var field = lvActionFields.SelectedItems[0].Tag as DataTemplateField;
                btnEditActionField.Visible = !(field is DataTemplateEncodingField);
            } else {
                btnEditActionField.Visible = btnRemoveActionField.Visible = false;
            }
        }

        private void lvActionFields_DoubleClick(object sender, EventArgs e) {
            FieldDoubleClick(lvActionFields);
        }

        /// <summary>
        /// Opens the same dialog as double-clicking a row in lvFields.
        /// </summary>
        private void btnConfigureField_Click(object sender, EventArgs e) {
            FieldDoubleClick(lvFields);
        }

        private void refreshFieldListToolStripMenuItem_Click(object sender, EventArgs e) {
            ResyncFieldListSelectedDataSource();
        }

        private void ResyncFieldListSelectedDataSource() {
            if (lvDataSources.SelectedItems.Count > 0) {
                ListViewItem item = lvDataSources.SelectedItems[0];
                ResyncFieldList(item);
            }
        }

        /// <summary>
        /// Calls CreateFields(false) on the selected source, unlike the true passed when a source
        /// is first added. Rows already shown in lvFields are not redrawn here.
        /// </summary>
        private void ResyncFieldList(ListViewItem item) {
            var dataSource = item.Tag as DataSource;
            if (dataSource != null) {
                dataSource.CreateFields(false);
            }
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e) {
            EditSelectedDataSource();
        }

        private void removeToolStripMenuItem_Click(object sender, EventArgs e) {
            RemoveSelectedDataSource();
        }
    }
}
