/*
 * Lets the user pick a database layer from the plugin factories and edit that layer's settings in
 * a control supplied by the chosen plugin. The combo box is filled with the discovered factories
 * at runtime, and each selection change swaps the hosted settings control. SetConfiguration
 * selects the current singleton factory and pushes the stored settings into the hosted control.
 * GetConfiguration makes the selected factory the singleton, makes sure the settings object
 * matches that factory's plugin type, then reads the control's values into it.
 */
using DataWriter.DbLayer;
using DataWriterLib;
using DataWriterLib.Database;
using DataWriterReaderLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DataWriterUILib
{
    public class DatabaseConfigurationControl : UserControl
    {
        private IContainer components;
        private GroupBox gpDbSelection;
        private Panel panelDatabaseConfig;
        private Panel panelDbChoice;
        private Label lblDatabase;
        private ComboBox cbDatabase;

        public DatabaseConfigurationControl()
        {
            InitializeComponent();
            // Plugin discovery is skipped in the designer, so the list is only filled in a running
            // application.
            if (!DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                InitDatabases();
            }
        }

        private void InitDatabases()
        {
            List<DbLayerFactory> dbFactories = PluginFactory<DbLayerFactory, DbLayerConfig, DbLayerConfig>.GetFactories();
            cbDatabase.Items.AddRange(dbFactories.ToArray());
        }

        public void SetConfiguration(DWConfiguration config)
        {
            DbLayerFactory f = DbLayerFactory.GetSingletonInstance();
            // When the selection changes, this raises SelectedIndexChanged, which rebuilds
            // panelDatabaseConfig before the settings are pushed below.
            cbDatabase.SelectedItem = f;
            if(f != null && panelDatabaseConfig.Controls.Count > 0)
                (panelDatabaseConfig.Controls[0] as DbLayerConfigControl).SetPluginConfig(config.DbLayerConfig);
        }

        public void GetConfiguration(DWConfiguration config)
        {
            DbLayerFactory f = null;
            if (cbDatabase.SelectedIndex > -1)
                f = cbDatabase.SelectedItem as DbLayerFactory;
            // The singleton is updated even with nothing selected; it then becomes null and the
            // stored settings are cleared in the else branch.
            DbLayerFactory.SetSingletonInstance(f);
            if (f != null)
            {
                DbLayerConfig constr = f.CreatePlugin();
                // A stored settings object of another plugin type is replaced by a fresh one from
                // CreatePlugin. One of the same type is kept and overwritten by the control's
                // values.
                if (config.DbLayerConfig == null || config.DbLayerConfig.GetType() != constr.GetType())
                    config.DbLayerConfig = constr;
                if (panelDatabaseConfig.Controls.Count > 0)
                    (panelDatabaseConfig.Controls[0] as DbLayerConfigControl).GetPluginConfig(config.DbLayerConfig);
            }
            else
                config.DbLayerConfig = null;
        }

        private void cbDatabase_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The old plugin control is disposed first, so the panel hosts at most one control,
            // which the Set/GetConfiguration methods reach as Controls[0].
            panelDatabaseConfig.Controls.DisposeAndClear();
            if (cbDatabase.SelectedIndex > -1)
            {
                DbLayerFactory q = cbDatabase.SelectedItem as DbLayerFactory;
                PluginControl<DbLayerConfig> c = q.CreatePluginControl();
                if (c != null)
                {
                    c.Dock = DockStyle.Fill;
                    panelDatabaseConfig.Controls.Add(c);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DatabaseConfigurationControl));
            this.gpDbSelection = new GroupBox();
            this.panelDatabaseConfig = new Panel();
            this.panelDbChoice = new Panel();
            this.lblDatabase = new Label();
            this.cbDatabase = new ComboBox();
            this.gpDbSelection.SuspendLayout();
            this.panelDbChoice.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpDbSelection
            // 
            this.gpDbSelection.Controls.Add(this.panelDatabaseConfig);
            this.gpDbSelection.Controls.Add(this.panelDbChoice);
            resources.ApplyResources(this.gpDbSelection, "gpDbSelection");
            this.gpDbSelection.Name = "gpDbSelection";
            this.gpDbSelection.TabStop = false;
            // 
            // panelDatabaseConfig
            // 
            resources.ApplyResources(this.panelDatabaseConfig, "panelDatabaseConfig");
            this.panelDatabaseConfig.Name = "panelDatabaseConfig";
            // 
            // panelDbChoice
            // 
            this.panelDbChoice.Controls.Add(this.lblDatabase);
            this.panelDbChoice.Controls.Add(this.cbDatabase);
            resources.ApplyResources(this.panelDbChoice, "panelDbChoice");
            this.panelDbChoice.Name = "panelDbChoice";
            // 
            // lblDatabase
            // 
            resources.ApplyResources(this.lblDatabase, "lblDatabase");
            this.lblDatabase.Name = "lblDatabase";
            // 
            // cbDatabase
            // 
            resources.ApplyResources(this.cbDatabase, "cbDatabase");
            this.cbDatabase.Name = "cbDatabase";
            this.cbDatabase.SelectedIndexChanged += new EventHandler(this.cbDatabase_SelectedIndexChanged);
            this.cbDatabase.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // DatabaseConfigurationControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gpDbSelection);
            this.DoubleBuffered = true;
            this.Name = "DatabaseConfigurationControl";
            this.gpDbSelection.ResumeLayout(false);
            this.gpDbSelection.PerformLayout();
            this.panelDbChoice.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
