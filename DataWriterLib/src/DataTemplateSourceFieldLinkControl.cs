/*
 * Edits one link between a template field and a data source field. The host fills the source list
 * with SetDataSources, loads a link with SetDataTemplateSourceFieldLink and copies the user's
 * choices back into a link object with GetDataTemplateSourceFieldLink. Choosing a source refills
 * the field list. Choosing a field checks it against the template field's maximum value and sets
 * the mode. Choosing a stage shows or hides the service and step selectors. maxValue and
 * isReadyOnly are set on each load and read by these handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using d3lwinformstools;
using DataWriterLib.Database;
using DataWriterLib.DataSource;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DataWriterReaderLib;
using MacroEngine;
using DataWriterLib.Properties;
using DataWriterLib.Service;

namespace DataWriterLib
{
    public partial class DataTemplateSourceFieldLinkControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// ulong.MaxValue means no limit, and the maximum value check on field selection is then
        /// skipped.
        /// </summary>
        private ulong maxValue = ulong.MaxValue;
        /// <summary>
        /// When true, read-only source fields are left out of the field list and the mode defaults
        /// to Read.
        /// </summary>
        private bool isReadyOnly;

        public DataTemplateSourceFieldLinkControl()
        {
            InitializeComponent();

            cbMode.Properties.Items.Add(DataTemplateFieldMode.Read);
            cbMode.Properties.Items.Add(DataTemplateFieldMode.Write);

            cbStage.Properties.Items.AddRange(Enum.GetValues(typeof(DataWriterLib.DataSource.DataSourceStage)));

            cbStageCreationStep.Properties.Items.AddRange(Enum.GetValues(typeof(DataWriterReaderLib.StepType)));

            // The macro engine is queried only at run time, not while the designer hosts the
            // control.
            if(!DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
                LoadFunctionsList();
        }

        public void SetDataTemplateSourceFieldLink(DataTemplateSourceFieldLink link)
        {
            // Reset on every load so limits from a previous link do not carry over when this link
            // has no template field.
            maxValue = ulong.MaxValue;
            isReadyOnly = false;
            if (link.DataTemplateField != null)
            {
                maxValue = link.DataTemplateField.GetMaxValue();
                isReadyOnly = link.DataTemplateField.IsReadOnly;
            }

            if(link.DataSourceField != null)
            {
                // Setting the source raises cbDataSource_SelectedIndexChanged, which refills
                // cbDataSourceField. The loop below then matches the link's field by name, not by
                // reference. If no name matches, value stays null and the field selection is
                // cleared.
                cbDataSource.SelectedItem = link.DataSourceField.DataSource;

                object value = null;
                foreach(object item in cbDataSourceField.Properties.Items)
                {
                    if((item as IDataField).Name == link.DataSourceField.Name)
                    {
                        value = item;
                        break;
                    }
                }
                cbDataSourceField.SelectedItem = value;
            }

            // Runs after the field selection, whose handler sets a default Read or Write mode, so
            // the link's saved mode wins.
            cbMode.SelectedItem = link.Mode;

            // Only the current template's services are offered. The list stays empty when there is
            // no template field or template.
            cbStageService.Properties.Items.Clear();
            if (link.DataTemplateField != null)
            {
                if (link.DataTemplateField.DataTemplate != null)
                    cbStageService.Properties.Items.AddRange(link.DataTemplateField.DataTemplate.EncodingTemplate.GetAllServices());
            }

            // The stage handler can clear the service and reset the step, so both are set after
            // the stage to keep the link's values.
            cbStage.SelectedItem = link.LiveStage;
            cbStageService.SelectedItem = link.AfterService;
            cbStageCreationStep.SelectedItem = link.LiveStep;

            chkUseDataFormat.Checked = link.UseDataFormat;
            this.tbxFormat.Text = link.DataFormat;
        }

        /// <summary>
        /// Mode, stage and step are unboxed with casts, so each of those selectors must have a
        /// selection. The source field and service become null when nothing matching is chosen.
        /// </summary>
        public void GetDataTemplateSourceFieldLink(DataTemplateSourceFieldLink link)
        {
            link.DataSourceField = cbDataSourceField.SelectedItem as DataSourceField;
            link.Mode = (DataTemplateFieldMode)cbMode.SelectedItem;
            link.LiveStage = (DataSourceStage)cbStage.SelectedItem;
            link.AfterService = cbStageService.SelectedItem as Service.ChipService;
            link.LiveStep = (StepType)cbStageCreationStep.SelectedItem;

            link.UseDataFormat = chkUseDataFormat.Checked;
            link.DataFormat = this.tbxFormat.Text;
        }

        private void cbDataSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clears the field first so that a field belonging to the previously selected source
            // is not kept.
            cbDataSourceField.SelectedIndex = -1;

            if(cbDataSource.SelectedIndex > -1)
            {
                InitDataSourceFields(cbDataSource.SelectedItem as DataSource.DataSource);
            }
        }

        public void SetDataSources(List<DataSource.DataSource> dataSources)
        {
            cbDataSource.Properties.Items.Clear();
            cbDataSource.Properties.Items.AddRange(dataSources);
        }

        /// <summary>
        /// Example: for a read-only template field and a source with fields A (read-only) and B
        /// (writable), only B is listed. If the template field is writable, both are listed.
        /// </summary>
        private void InitDataSourceFields(DataSource.DataSource dataSource)
        {
            cbDataSourceField.Properties.Items.Clear();

            foreach (DataSourceField field in dataSource.DataSourceFields)
            {
                if (!isReadyOnly || !field.IsReadOnly)
                    cbDataSourceField.Properties.Items.Add(field);
            }
        }

        /// <summary>
        /// On success, the mode defaults to Write unless the template field is read-only. Mode
        /// stays editable only if the field can write and the template field is not read-only. On
        /// failure, an error is shown and the selection is cleared, which re-enters this handler
        /// with index -1 and hides the stage panel.
        /// </summary>
        private void cbDataSourceField_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbDataSourceField.SelectedIndex > -1)
            {
                DataSourceField fld = cbDataSourceField.SelectedItem as DataSourceField;

                panelStage.Visible = fld.DataSource.IsLiveSource;

                bool match = true;
                if (maxValue != ulong.MaxValue)
                    match = fld.DataSource.CheckDataFieldMaxValue(fld, maxValue);

                if (match)
                {
                    cbMode.SelectedItem = isReadyOnly ? DataTemplateFieldMode.Read : DataTemplateFieldMode.Write;
                    cbMode.Enabled = fld.CanWrite && !isReadyOnly;
                }
                else
                {
                    XtraMessageBox.Show(Resources.BadSourceFieldForDataField, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cbDataSourceField.SelectedIndex = -1;
                }
            }
            else
                panelStage.Visible = false;
        }

        private void chkUseDataFormat_CheckedChanged(object sender, EventArgs e)
        {
            gpDataFormatConfig.Enabled = chkUseDataFormat.Checked;
        }

        private void LoadFunctionsList()
        {
            tbxFormat.Items.Clear();


            // The labels are rebuilt on each call, so the old ones are disposed and their tooltips
            // removed.
            flFunctions.Controls.DisposeAndClear();
            this.toolTipFunctions.RemoveAll();

            var list = DWMacroEngine.GetInstance().GetFunctions();

            // Each visible function gets both an autocomplete entry in the format box and a label
            // with a tooltip.
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].IsVisible)
                {
                    tbxFormat.Items.Add(new AutoCompleteEntry(list[i].AutoCompleteName, list[i].AutoCompletePrefix));
                    Label lbl = new Label();
                    lbl.Text = list[i].DescName;
                    lbl.AutoSize = true;
                    toolTipFunctions.SetToolTip(lbl, list[i].DescToolTip);
                    flFunctions.Controls.Add(lbl);
                }
            }

        }

        /// <summary>
        /// The service selector shows only for AfterService, and the step selector only for
        /// BeforeProcessStep or AfterProcessStep. Otherwise the service is cleared and the step is
        /// reset to the first step type.
        /// </summary>
        private void cbStage_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool bShow = false;
            if (cbStage.SelectedIndex > -1 && (DataSourceStage)cbStage.SelectedItem == DataSourceStage.AfterService)
                bShow = true;
            else
                cbStageService.SelectedIndex = -1;

            lblStageService.Visible = cbStageService.Visible = bShow;

            bShow = false;
            if (cbStage.SelectedIndex > -1 && (((DataSourceStage)cbStage.SelectedItem == DataSourceStage.BeforeProcessStep) || ((DataSourceStage)cbStage.SelectedItem == DataSourceStage.AfterProcessStep)))
            {
                bShow = true;
            }
            else
                this.cbStageCreationStep.SelectedIndex = 0;
            lblStageCreationStep.Visible = cbStageCreationStep.Visible = bShow;
        }

        private void cbDataSource_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // A Plus button clears the source. Through its selection handler, this also clears the
            // chosen field.
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
            {
                cbDataSource.SelectedIndex = -1;
            }
        }

        private void cbDataSourceField_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // A Plus button clears the chosen field, which hides the stage panel through the
            // selection handler.
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
            {
                cbDataSourceField.SelectedIndex = -1;
            }
        }
    }
}
