using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DataWriter.DbLayer;

namespace DataWriterLib.DataSource
{
    /// <summary>
    /// Where the values of a data template's fields come from and go to (a file, a database, a web service...), as a
    /// data source plugin implements it. A static source is read when records are created; a live source is read
    /// and written at the stages of each record's production. An entry-queue source gives the records to produce.
    /// </summary>
    [Serializable]
    [DataContract]
    public abstract class DataSource : DWObject<DataSource>
    {
        protected DataSource()
            : base(null)
        {
            DataSourceFields = new List<DataSourceField>();
            DataSourceTaskConfigs = new List<DataSourceTaskConfig>();
        }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public virtual DataTemplate DataTemplate { get; set; }

        /// <summary>Read and written while each record is produced, rather than when it is created.</summary>
        [DataMember]
        public bool IsLiveSource { get; set; }

        /// <summary>The source hands the records to produce, one at a time.</summary>
        [DataMember]
        public bool UseAsEntryQueue { get; set; }

        /// <summary>Each task gets its own settings of the source (DataSourceTaskConfig).</summary>
        [DataMember]
        public bool ReconfigureForTasks { get; set; }

        [DataMember]
        public virtual List<DataSourceField> DataSourceFields { get; set; }

        public virtual List<DataSourceTaskConfig> DataSourceTaskConfigs { get; set; }

        /// <summary>Settings a new task starts with.</summary>
        [DataMember]
        public virtual DataSourceTaskConfig DefaultDataSourceTaskConfig { get; set; }

        /// <summary>Settings of the task being worked on, null for the source's own settings.</summary>
        [IgnoreDataMember, System.ComponentModel.DataAnnotations.Schema.NotMapped, System.Xml.Serialization.XmlIgnore]
        public DataSourceTaskConfig CurrentDataSourceTaskConfig { get; private set; }

        public void SetCurrentDataSourceTaskConfig(DataSourceTaskConfig config)
        {
            CurrentDataSourceTaskConfig = config;
        }

        /// <summary>
        /// Fills DataSourceFields with the fields the source offers: afresh with recreate, else adding the ones
        /// that are missing.
        /// </summary>
        public abstract void CreateFields(bool recreate);

        /// <summary>Opens the source; an entry queue looks for the next record of the session.</summary>
        public abstract void StartNavigation(bool entryQueue, EncodingSession session = null);

        public abstract void StopNavigation();

        /// <summary>Records still to read; -1 while an entry queue has none ready.</summary>
        public abstract int GetRecordsLeft(TaskRecord record = null);

        /// <summary>Takes the source's current row for the record.</summary>
        public abstract void AllocateRecordContext(TaskRecord record, EncodingSession session = null);

        public abstract void DestroyRecordContext(TaskRecord record);

        /// <summary>The field's value for the record, formatted with the macro format when one is given.</summary>
        public abstract object GetFieldValue(TaskRecord record, DataSourceField field, string format = "");

        public abstract void SetFieldValue(TaskRecord record, DataSourceField field, object value, string format = "");

        /// <summary>Tells a live source that a stage of the record's production is over.</summary>
        public virtual void InformEncodingStageEnded(TaskRecord record, DataSourceStage stage)
        {
        }

        /// <summary>Tells a live source that the encoding process was canceled.</summary>
        public virtual void Canceled()
        {
        }

        /// <summary>Whether the field's values fit in a template field of this maximum.</summary>
        public virtual bool CheckDataFieldMaxValue(DataSourceField field, ulong maxValue)
        {
            return true;
        }

        /// <summary>One line describing the source.</summary>
        public abstract string GetSummary();

        /// <summary>Editor of the source's per-task settings.</summary>
        public abstract DataSourceTaskConfigControl CreateDataSourceTaskConfigControl();

        public override void Clone(object copy)
        {
            var source = (DataSource)copy;
            source.Name = Name;
            source.DataTemplate = DataTemplate;
            source.IsLiveSource = IsLiveSource;
            source.UseAsEntryQueue = UseAsEntryQueue;
            source.ReconfigureForTasks = ReconfigureForTasks;
            source.DefaultDataSourceTaskConfig = DefaultDataSourceTaskConfig != null ? DefaultDataSourceTaskConfig.Clone() as DataSourceTaskConfig : null;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
