using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataWriter.Crypto;
using DataWriterLib;
using DataWriterLib.ConfigurationStorage;
using DataWriterLib.DataSource;
using DataWriterLib.TaskLog;
using DataWriterReaderLib;
using DataWriterReaderLib.Printing;
using DevExpress.XtraEditors;

namespace DataWriterUILib
{
    /// <summary>Defines a crypto operation: its kind (a crypto operation plugin) and the plugin's own settings.</summary>
    public class CryptoProviderForm : DialogFormBase
    {
        private readonly ComboBoxEdit cbProvider;
        private readonly Panel panelConfig;

        public CryptoProviderForm()
        {
            Text = "Crypto operation";
            ClientSize = new System.Drawing.Size(520, 420);
            cbProvider = AddRow("Operation", new ComboBoxEdit());
            cbProvider.DropDownStyle = ComboBoxStyle.DropDownList;
            cbProvider.Properties.Items.AddRange(CryptoOperationFactory.GetFactories().ToArray());
            panelConfig = AddRow(null, new Panel());
            cbProvider.SelectedIndexChanged += cbProvider_SelectedIndexChanged;
        }

        private PluginControl<CryptoOperation> ConfigControl
        {
            get { return panelConfig.Controls.Count > 0 ? panelConfig.Controls[0] as PluginControl<CryptoOperation> : null; }
        }

        private void cbProvider_SelectedIndexChanged(object sender, EventArgs e)
        {
            panelConfig.Controls.DisposeAndClear();
            var factory = cbProvider.SelectedItem as CryptoOperationFactory;
            PluginControl<CryptoOperation> control = factory != null ? factory.CreatePluginControl() : null;
            if (control != null)
            {
                control.Dock = DockStyle.Fill;
                panelConfig.Controls.Add(control);
            }
        }

        /// <summary>Shows an operation; its kind can no longer be changed.</summary>
        public void SetCryptoOperation(CryptoOperation operation)
        {
            cbProvider.SelectedItem = CryptoOperationFactory.GetFactories().FirstOrDefault(f => f.GetPluginType() == operation.GetType());
            cbProvider.Enabled = false;
            if (ConfigControl != null)
            {
                ConfigControl.SetPluginConfig(operation);
            }
        }

        /// <summary>A new operation of the kind picked, with the settings entered; null when no kind is picked.</summary>
        public CryptoOperation GetCryptoOperation()
        {
            var factory = cbProvider.SelectedItem as CryptoOperationFactory;
            if (factory == null)
            {
                return null;
            }

            CryptoOperation operation = factory.CreatePlugin();
            GetCryptoOperation(operation);
            return operation;
        }

        public void GetCryptoOperation(CryptoOperation operation)
        {
            if (ConfigControl != null)
            {
                ConfigControl.GetPluginConfig(operation);
            }
        }
    }

    /// <summary>
    /// Defines a data source of a data template: its kind (a data source class of the loaded plugins), name and use.
    /// </summary>
    public class DataSourceForm : DialogFormBase
    {
        private readonly ComboBoxEdit cbKind;
        private readonly TextEdit tbxName;
        private readonly CheckEdit chkIsLiveSource;
        private readonly CheckEdit chkUseAsEntryQueue;
        private readonly CheckEdit chkReconfigureForTasks;
        private DataSource dataSource;

        public DataSourceForm()
        {
            Text = "Data source";
            cbKind = AddRow("Kind", new ComboBoxEdit());
            cbKind.DropDownStyle = ComboBoxStyle.DropDownList;
            cbKind.Properties.Items.AddRange(GetDataSourceTypes().ToArray());
            tbxName = AddRow("Name", new TextEdit());
            chkIsLiveSource = AddRow(null, new CheckEdit { Text = "Live source" });
            chkUseAsEntryQueue = AddRow(null, new CheckEdit { Text = "Use as entry queue" });
            chkReconfigureForTasks = AddRow(null, new CheckEdit { Text = "Reconfigure for each task" });
        }

        /// <summary>The kinds of data source: the concrete data source classes of the loaded assemblies.</summary>
        private static IEnumerable<Type> GetDataSourceTypes()
        {
            return AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic)
                .SelectMany(a =>
                {
                    try { return a.GetTypes(); }
                    catch (ReflectionTypeLoadException ex) { return ex.Types.Where(t => t != null).ToArray(); }
                })
                .Where(t => typeof(DataSource).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null);
        }

        public void SetDataSource(DataSource source)
        {
            dataSource = source;
            if (!cbKind.Properties.Items.Contains(source.GetType()))
            {
                cbKind.Properties.Items.Add(source.GetType());
            }

            cbKind.SelectedItem = source.GetType();
            cbKind.Enabled = false;
            tbxName.Text = source.Name;
            chkIsLiveSource.Checked = source.IsLiveSource;
            chkUseAsEntryQueue.Checked = source.UseAsEntryQueue;
            chkReconfigureForTasks.Checked = source.ReconfigureForTasks;
        }

        /// <summary>The source shown, or a new one of the kind picked, with the values entered; null when no kind is picked.</summary>
        public DataSource GetDataSource()
        {
            if (dataSource == null)
            {
                var type = cbKind.SelectedItem as Type;
                if (type == null)
                {
                    return null;
                }

                dataSource = (DataSource)Activator.CreateInstance(type);
            }

            dataSource.Name = tbxName.Text.Trim();
            dataSource.IsLiveSource = chkIsLiveSource.Checked;
            dataSource.UseAsEntryQueue = chkUseAsEntryQueue.Checked;
            dataSource.ReconfigureForTasks = chkReconfigureForTasks.Checked;
            return dataSource;
        }
    }

    /// <summary>Picks the log of a task: a task log plugin and its settings.</summary>
    public class TaskLogForm : DialogFormBase
    {
        private readonly ComboBoxEdit cbTaskLog;
        private readonly Panel panelConfig;
        private TaskLog taskLog;

        public TaskLogForm()
        {
            Text = "Task log";
            ClientSize = new System.Drawing.Size(460, 320);
            cbTaskLog = AddRow("Log", new ComboBoxEdit());
            cbTaskLog.DropDownStyle = ComboBoxStyle.DropDownList;
            cbTaskLog.Properties.Items.AddRange(TaskLogFactory.GetFactories().ToArray());
            panelConfig = AddRow(null, new Panel());
            cbTaskLog.SelectedIndexChanged += cbTaskLog_SelectedIndexChanged;
            btnOk.Enabled = false;
        }

        private PluginControl<TaskLog> ConfigControl
        {
            get { return panelConfig.Controls.Count > 0 ? panelConfig.Controls[0] as PluginControl<TaskLog> : null; }
        }

        private void cbTaskLog_SelectedIndexChanged(object sender, EventArgs e)
        {
            panelConfig.Controls.DisposeAndClear();
            var factory = cbTaskLog.SelectedItem as TaskLogFactory;
            btnOk.Enabled = factory != null;
            PluginControl<TaskLog> control = factory != null ? factory.CreatePluginControl() : null;
            if (control != null)
            {
                control.Dock = DockStyle.Fill;
                panelConfig.Controls.Add(control);
                if (taskLog != null && factory.GetPluginType() == taskLog.GetType())
                {
                    if (control is TaskLogControl)
                    {
                        (control as TaskLogControl).SetTaskLog(taskLog);
                    }
                    else
                    {
                        control.SetPluginConfig(taskLog);
                    }
                }
            }
        }

        public void SetTaskLog(TaskLog log)
        {
            taskLog = log;
            if (log != null)
            {
                cbTaskLog.SelectedItem = TaskLogFactory.GetFactories().FirstOrDefault(f => f.GetPluginType() == log.GetType());
            }
        }

        /// <summary>The log shown when its plugin is still picked, else a new log of the plugin picked.</summary>
        public TaskLog GetTaskLog()
        {
            var factory = (TaskLogFactory)cbTaskLog.SelectedItem;
            TaskLog result = taskLog != null && factory.GetPluginType() == taskLog.GetType() ? taskLog : factory.CreatePlugin();
            if (ConfigControl is TaskLogControl)
            {
                (ConfigControl as TaskLogControl).GetTaskLog(result);
            }
            else if (ConfigControl != null)
            {
                ConfigControl.GetPluginConfig(result);
            }
            return result;
        }
    }

    /// <summary>Creates a configuration storage of a plugin for an encoding template, with the plugin's settings.</summary>
    public class CreateConfigurationStorageForm : DialogFormBase
    {
        private readonly ConfigurationStorageFactory factory;
        private readonly EncodingTemplate template;
        private readonly PluginControl<ConfigurationStorage> configControl;

        public CreateConfigurationStorageForm(ConfigurationStorageFactory factory, EncodingTemplate template)
        {
            this.factory = factory;
            this.template = template;
            Text = "Create configuration storage - " + factory.Name;
            ClientSize = new System.Drawing.Size(460, 320);
            btnOk.Text = "Create";
            btnOk.DialogResult = DialogResult.None;
            btnOk.Click += btnOk_Click;
            configControl = factory.CreatePluginControl();
            AddRow(null, configControl != null ? (Control)configControl : new Panel());
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                ConfigurationStorage storage = factory.CreatePlugin();
                if (configControl != null)
                {
                    configControl.GetPluginConfig(storage);
                }
                storage.EncodingTemplate = template;
                storage.AuthenticateAdmin(true);
                storage.CreateConfiguration();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }

}
