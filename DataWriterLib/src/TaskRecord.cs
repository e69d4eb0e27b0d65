/*
 * Holds one row of an encoding task: its fields, creation steps, state, optional token and
 * optional badge. Field values belong to DataTemplateFields of the owner's data template and are
 * filled from data sources when a field is added. ReSyncFromDataSources and ReSyncToDataSources
 * reload or push them back, opening a record context on every non entry-queue data source around
 * the per-field work. State changes go through ChangeState, which forwards them to the token and
 * badge. Services on actions of the owner's encoding template are set up and torn down for the
 * record by walking the action tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using DataWriter.DbLayer;
using Guid = System.Guid;
using System.ComponentModel;
using DataWriterLib.Chip;
using Newtonsoft.Json;
using System.Drawing;
using DataWriterReaderLib;
using DataWriterLib.Process;
using DataWriterLib.Identification;
using DataWriterLib.Service;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using DataWriterLib.DataSource;
using DataWriterSelfUILib;

namespace DataWriterLib
{
    public class TaskRecord : DWObject<TaskRecord>
    {
        public TaskRecord(DbLayerFactory factory)
            : base(factory)
        {
            DefaultValues();
        }

        public TaskRecord() : base(null)
        {
            DefaultValues();
        }

        [Bindable(false)]
        [Browsable(false)]
        public virtual EncodingTask TaskOwner { get; set; }

        /// <summary>
        /// Stays at -1 until an index is assigned; DefaultValues and keepDS clones use -1.
        /// </summary>
        [DisplayName("Index")]
        public virtual int Index { get; set; }

        /// <summary>
        /// Set from outside only through ChangeState, which also stamps LastUpdate and notifies the
        /// token and badge.
        /// </summary>
        [DisplayName("State")]
        public virtual TaskState State { get; protected set; }
        [DisplayName("LastUpdate")]
        public virtual DateTime LastUpdate { get; set; }

        [Bindable(false)]
        [Browsable(false)]
        public virtual BindingList<TaskRecordField> Fields { get; set; }

        [Bindable(false)]
        [Browsable(false)]
        public virtual EncodingToken Token { get; set; }

        public virtual BindingList<CreationStep> ProcessSteps { get; set; }

        [Bindable(false)]
        [Browsable(false)]
        public virtual Badge Badge { get; set; }

        /// <summary>
        /// Sorts by the template's IndexOrder; every field needs a DataTemplateField, or the key
        /// selector throws while enumerating.
        /// </summary>
        public IEnumerable<TaskRecordField> GetOrderedListOfFields()
        {
            return Fields.OrderBy(f => f.DataTemplateField.IndexOrder);
        }

        /// <summary>
        /// Only Canceled and Created change the badge, to Failure and Produced; other states leave
        /// it as it is. The token is told after State is updated, so it sees the new value.
        /// </summary>
        public void ChangeState(TaskState state)
        {
            LastUpdate = DateTime.Now;
            State = state;

            if (Token != null)
                Token.NotifyAssociatedRecordStateChanged(this);

            if (Badge != null)
            {
                if (State == TaskState.Canceled)
                    Badge.ChangeState(BadgeState.Failure);
                else if (State == TaskState.Created)
                    Badge.ChangeState(BadgeState.Produced);
            }

        }

        /// <summary>
        /// StepType.none yields null without searching; any other type gives the first matching
        /// step, or null.
        /// </summary>
        public CreationStep GetStepFromType(StepType stepType)
        {
            CreationStep step = null;

            if (stepType != StepType.none)
            {
                step = ProcessSteps.FirstOrDefault(s => s.Type == stepType);
            }

            return step;
        }

        /// <summary>
        /// Renders through the owning task, passing every field as a name/value map; the result is
        /// null when no task owns the record.
        /// </summary>
        public Image GetPreview()
        {
            Image img = null;
            if (TaskOwner != null)
                img = TaskOwner.GetRecordPreview(GetKVFields());

            return img;
        }

        /// <summary>
        /// Shared by both constructors, so a new record starts as New with empty, non-null
        /// collections.
        /// </summary>
        protected void DefaultValues()
        {
            Index = -1;
            LastUpdate = DateTime.Now;
            State = TaskState.New;
            Fields = new BindingList<TaskRecordField>();
            ProcessSteps = new BindingList<CreationStep>();
        }

        public override object Clone()
        {
            TaskRecord record = new TaskRecord();
            Clone(record);
            return record;
        }

        public override void Clone(object copy)
        {
            Clone(copy, true);
        }


        /// <summary>
        /// With keepDS true, the fields are copied one by one and attached to the copy, and its
        /// index is set to -1. With keepDS false, only values are copied, into fields the copy
        /// already holds under the same default name; fields missing from the copy are skipped.
        /// Process steps are copied in both cases.
        /// </summary>
        public void Clone(object copy, bool keepDS)
        {
            TaskRecord record = copy as TaskRecord;

            record.TaskOwner = this.TaskOwner;
            // The copy starts as New whatever this record's state is, and State is set directly,
            // so no token or badge is notified.
            record.State = TaskState.New;

            foreach (CreationStep step in this.ProcessSteps)
            {
                CreationStep newStep = step.Clone() as CreationStep;

                // Each copied step is pointed at the new record so it no longer refers to this
                // one.
                newStep.Record = record;
                record.ProcessSteps.Add(newStep);
            }

            if (keepDS)
            {
                record.Index = -1;
                foreach (TaskRecordField field in Fields)
                {
                    TaskRecordField newField = (TaskRecordField)field.Clone();
                    newField.Record = record;
                    record.Fields.Add(newField);
                }
            }
            else
            {
                foreach (TaskRecordField field in Fields)
                {
                    if (field.DataTemplateField != null)
                    {
                        TaskRecordField taskField = record.GetFieldByName(field.DataTemplateField.GetDefaultFieldName());
                        if (taskField != null)
                            taskField.Value = field.Value;
                    }
                }
            }
        }

        public void SetIdentifiant(string identifiant)
        {
        }

        public string GetIdentifiant()
        {
            return string.Empty;
        }

        /// <summary>
        /// Linear scan that returns the first field whose template's default name equals fieldName,
        /// compared case-sensitively; null when none matches.
        /// </summary>
        public TaskRecordField GetFieldByName(string fieldName)
        {
            TaskRecordField retField = null;
            foreach (TaskRecordField field in Fields)
            {
                if (field.DataTemplateField.GetDefaultFieldName() == fieldName)
                {
                    retField = field;
                    break;
                }
            }
            return retField;
        }

        /// <summary>
        /// displayOnly drops fields marked DontDisplay and canWriteOnly drops read-only ones; with
        /// both false every field is kept. Keys are default field names, so two fields sharing a
        /// name make Dictionary.Add throw ArgumentException.
        /// </summary>
        public IDictionary<string, object> GetKVFields(bool displayOnly = false, bool canWriteOnly=false)
        {
            Dictionary<string, object> ret = new Dictionary<string, object>();
            foreach (TaskRecordField field in Fields)
            {
                if (!displayOnly || !field.DataTemplateField.DontDisplay)
                {
                    if (!canWriteOnly || !field.DataTemplateField.IsReadOnly)
                    {
                        ret.Add(field.DataTemplateField.GetDefaultFieldName(), field.Value);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Needs TaskOwner, its data template and that template's encoding template to be set; the
        /// walk starts at the encoding template's root action.
        /// </summary>
        public void InitServices()
        {
            InitServices(TaskOwner.DataTemplateOwner.EncodingTemplate.Root);
        }

        /// <summary>
        /// Depth-first: a service on an action is set up before those of its child actions.
        /// </summary>
        protected void InitServices(ChipAction action)
        {
            if (action is IServiceOnAction)
            {
                ChipService service = (action as IServiceOnAction).ChipService;
                if (service != null)
                    service.InitServiceForRecord(this);
            }

            foreach (ChipAction actionInAction in action.Actions)
                InitServices(actionInAction);
        }

        /// <summary>
        /// Does nothing when the record has no owner.
        /// </summary>
        public void UnInitServices()
        {
            if (TaskOwner != null)
                UnInitServices(TaskOwner.DataTemplateOwner.EncodingTemplate.Root);
        }

        protected void UnInitServices(ChipAction action)
        {
            if (action is IServiceOnAction)
            {
                ChipService service = (action as IServiceOnAction).ChipService;
                if (service != null)
                    service.UnInitServiceForRecord(this);
            }

            foreach (ChipAction actionInAction in action.Actions)
                UnInitServices(actionInAction);
        }

        /// <summary>
        /// fields and values pair up by position, and only the shorter length is checked. A null or
        /// empty value matches anything; otherwise a missing field fails. Values compare against
        /// the field's string form: "*" matches all, "*23" matches "0123" by suffix, and "AB*"
        /// matches "ABC" by prefix. A star in the middle is compared literally. The loop stops at
        /// the first mismatch.
        /// </summary>
        public bool CheckMatch(string[] fields, string[] values)
        {
            bool match = true;

            for (int i = 0; i < fields.Length && i < values.Length && match; ++i)
            {
                if (!string.IsNullOrEmpty(values[i]))
                {
                    TaskRecordField field = GetFieldByName(fields[i]);

                    if (field != null)
                    {
                        string fieldValue = FieldHelper.GetFieldStringValue(field.Value);

                        match = (fieldValue == values[i]);

                        if (!match && values[i].Length >= 1)
                        {
                            if (values[i] == "*")
                                match = true;
                            else if (values[i][0] == '*')
                                match = fieldValue.EndsWith(values[i].Substring(1));
                            else if (values[i][values[i].Length - 1] == '*')
                                match = fieldValue.StartsWith(values[i].Substring(0, values[i].Length - 1));
                        }
                    }
                    else
                        match = false;
                }
            }

            return match;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Null checked at callsite")]
        public void AddFieldFromDataTemplate(DataTemplateField field)
        {
            TaskRecordField f = new TaskRecordField(DbLayer.GetFactory());
            f.Record = this;
            f.DataTemplateField = field;

            if (!f.LoadValueFromDataSource())
            {
                // Writing through GetRealFieldWithoutMirroring puts the default on the field a
                // mirror points at, since a mirror field's own setter keeps no value.
                f.GetRealFieldWithoutMirroring().Value = f.DataTemplateField.GetDefaultFieldValue();
            }

            field.TaskRecordFields.Add(f);
            Fields.Add(f);

            if (!TaskOwner.DontSaveRecordsInDB)
                f.DbLayer.AddToDB();
        }

        /// <summary>
        /// Adds only template fields that have no field of the same default name yet; existing
        /// fields keep their values.
        /// </summary>
        public void CleanFields()
        {
            foreach (var field in TaskOwner.DataTemplateOwner.DataTemplateFields)
            {
                if (GetFieldByName(field.GetDefaultFieldName()) == null)
                {
                    AddFieldFromDataTemplate(field);
                }
            }
        }

        /// <summary>
        /// Shows the CSN field's text through its ToString, and an empty gap when the record has no
        /// such field.
        /// </summary>
        public override string ToString()
        {
            return $"Task Record #{Index} - CSN: {GetFieldByName("CSN")}";
        }

        /// <summary>
        /// Loads only through Read-mode links, since force is false. Each non entry-queue source
        /// gets this task's config, or null when it has none for the task, and a record context is
        /// open around the loads; afterwards the contexts are closed and navigation stops.
        /// </summary>
        public void ReSyncFromDataSources()
        {
            foreach (var dataSource in TaskOwner.DataTemplateOwner.DataSources.Where(d => !d.UseAsEntryQueue))
            {
                dataSource.SetCurrentDataSourceTaskConfig(dataSource.DataSourceTaskConfigs.FirstOrDefault(d => d.Task == TaskOwner));
                dataSource.StartNavigation(false);
                dataSource.AllocateRecordContext(this);
            }

            foreach (var field in Fields)
            {
                field.LoadValueFromDataSource(false);
            }

            foreach (var dataSource in TaskOwner.DataTemplateOwner.DataSources.Where(d => !d.UseAsEntryQueue))
            {
                dataSource.DestroyRecordContext(this);
                dataSource.StopNavigation();
            }
        }

        /// <summary>
        /// Same bracketing as ReSyncFromDataSources, but each field saves through its Write-mode
        /// links instead of loading.
        /// </summary>
        public void ReSyncToDataSources()
        {
            foreach (var dataSource in TaskOwner.DataTemplateOwner.DataSources.Where(d=>!d.UseAsEntryQueue))
            {
                dataSource.SetCurrentDataSourceTaskConfig(dataSource.DataSourceTaskConfigs.FirstOrDefault(d => d.Task == TaskOwner));
                dataSource.StartNavigation(false);
                dataSource.AllocateRecordContext(this);
            }

            foreach (var field in Fields)
            {
                field.SaveValueToDataSource();
            }

            foreach (var dataSource in TaskOwner.DataTemplateOwner.DataSources.Where(d => !d.UseAsEntryQueue))
            {
                dataSource.DestroyRecordContext(this);
                dataSource.StopNavigation();
            }

        }
    }
}
