/*
 * Holds the settings of one encoding job bound to a data template and builds that job's task
 * records. CreateNewRecord registers a record with the database layer unless DontSaveRecordsInDB
 * is set, and gives it an index from GetAccurateRecommendedStartIndex. It then attaches process
 * steps, either supplied by the caller or chosen from the task flags, and fills the record's
 * fields from the owner template while each non-queue data source holds a per-record context. The
 * printing configuration lives in memory and is stored as binary-serialized bytes through
 * DbPrintingEngineConfig. CleanRecords works on a fresh database copy of the task rather than on
 * this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Diagnostics;
using System.Threading.Tasks;
using System.ComponentModel.DataAnnotations.Schema;

using log4net;
using log4net.Appender;

using DataWriter.DbLayer;

using DataWriterReaderLib;
using DataWriterReaderLib.Printing;

using DataWriterLib.Chip;
using DataWriterLib.DataSource;
using DataWriterLib.Database;
using DataWriterLib.Process;
using DataWriterLib.Service;
using DataWriterLib.Properties;
using DataWriterLib.TaskLog;

using DataWriterSelfUILib;

using MacroEngine;

namespace DataWriterLib
{
    public class EncodingTask : DWObject<EncodingTask>
    {

        protected static readonly ILog log = LogManager.GetLogger(typeof(EncodingTask));

        public EncodingTask()
            : base()
        {
            // Among the optional creation steps, only the encode step is on by default, and steps
            // that are not available count as successful.
            HasUnlimitedRecords = false;
            AutoCreateUnlimitedRecords = true;
            CancelRecordOnProcessCancel = false;
            AskUserForProcessStep = false;
            HasEncodeCreationStep = true;
            HasHologramCreationStep = false;
            OnlyOneRecordAtTime = false;
            StrictlyCheckCSN = false;
            PrintingTemplateFromServer = false;
            NotAvailableStepsAreSuccess = true;
            CancelRecordOnCanceledCreationStep = false;

            // The collections start empty rather than null, so CreateNewRecord and callers can add
            // to them without checks.
            DataSourceTaskConfigs = new List<DataSourceTaskConfig>();
            Records = new List<TaskRecord>();
            WorkControllerLinks = new List<WorkControllerLink>();
        }

        public virtual DataTemplate DataTemplateOwner { get; set; }
        public virtual EncodingTemplate InitialEncodingTemplate { get; set; }
        public virtual List<DataSourceTaskConfig> DataSourceTaskConfigs { get; set; }
        public virtual List<TaskRecord> Records { get; set; }
        /// <summary>
        /// This is the task-level counter. GetAccurateRecommendedStartIndex reads it only when the
        /// owner template has no data sources or its primary source is reconfigured for tasks.
        /// </summary>
        public virtual int RecommendedStartIndex { get; set; }
        public virtual TaskLog.TaskLog TaskLog { get; set; }
        public bool IsLocked { get; set; }
        public bool HasUnlimitedRecords { get; set; }

        /// <summary>
        /// Returns null when the task has no printing configuration, when no template name can be
        /// resolved, or when rendering the front throws (the error is logged). It works on a clone
        /// of PrintingEngineConfig, so setting TemplateName for a preview leaves the task's
        /// configuration as it was.
        /// </summary>
        public Image GetRecordPreview(IDictionary<string, object> fields = null, string printingTemplate = null)
        {
            Image recordPreview = null;

            PrintingEngineConfig printingEngineConfig = PrintingEngineConfig != null ? PrintingEngineConfig.Clone() as PrintingEngineConfig : new PrintingEngineConfig();

            if (fields == null) fields = new Dictionary<string, object>();
            // The template is resolved in priority order: an explicit argument wins and is written
            // into the clone, then the configured TemplateName, then the value of the data field
            // named by PrintingEngineField. For example, with no argument, an empty TemplateName,
            // PrintingEngineField "Model" and fields["Model"] = "A", printingTemplate becomes "A".
            // Only the first branch writes into the clone.
            if (!String.IsNullOrEmpty(printingTemplate)) //Template d'impression défini dans les données avant encodage. Choix final.
            {
                printingEngineConfig.TemplateName = printingTemplate;
            }
            else if (!String.IsNullOrEmpty(printingEngineConfig.TemplateName)) //Template d'impression par défaut (Avant la surcharge par le champ de donnée si il la contient)
            {
                printingTemplate = printingEngineConfig.TemplateName;
            }
            else if (!String.IsNullOrEmpty(printingEngineConfig.PrintingEngineField) && fields.ContainsKey(printingEngineConfig.PrintingEngineField)) //Source pour le template de la carte
            {
                printingTemplate = FieldHelper.GetFieldStringValue(fields[printingEngineConfig.PrintingEngineField]);
            }
            
            // The test uses the task's own PrintingEngineConfig, not the clone, so a task without
            // a printing configuration never renders, even though a default config was built
            // above.
            if(PrintingEngineConfig != null && !String.IsNullOrEmpty(printingTemplate))
            {
                PrintingEngine printingEngine = new PrintingEngine();
                DataWriterReaderLib.DWSharedConfiguration.PrintConfiguration printConfig = GetActualDeviceSettings().Print.Clone() as DataWriterReaderLib.DWSharedConfiguration.PrintConfiguration;
               
                printingEngine.InitTask(printConfig, printingEngineConfig);
                PrintingEngineCard printingEngineCard = printingEngine.NewCard(fields);
                try
                {
                    recordPreview = printingEngineCard.GetCardFront();
                }
                catch (Exception ex)
                {
                    log.Error("GetDefaultRecordPreview exception.", ex);
                }
                // UnInitTask runs after the catch, so it is still reached when GetCardFront fails.
                printingEngine.UnInitTask();
            }
            return recordPreview;
        }

        public bool AutoCreateUnlimitedRecords { get; set; }
        public bool CancelRecordOnProcessCancel { get; set; }
        public bool DontSaveRecordsInDB { get; set; }
        public DateTime Date { get; set; }

        public string Name { get; set; }
        public bool FormatBeforeEncode { get; set; }

        public virtual List<WorkControllerLink> WorkControllerLinks { get; set; }
        public bool CheckIfAlreadyEncoded { get; set; }
        public virtual EncodingTemplate CheckTemplate { get; set; }


        /// <summary>
        /// This property is not a database column; it is persisted through DbPrintingEngineConfig.
        /// </summary>
        [NotMapped]
        public PrintingEngineConfig PrintingEngineConfig { get; set; }

        public virtual DataWriterReaderLib.DWSharedConfiguration DeviceSettings { get; set; }

        /// <summary>
        /// This is the database form of PrintingEngineConfig. The getter serializes it with
        /// BinaryFormatter and returns an empty array when it is null. The setter maps an empty
        /// array back to null and otherwise deserializes.
        /// </summary>
        public byte[] DbPrintingEngineConfig
        {
            get
            {
                if (PrintingEngineConfig != null)
                {
                    MemoryStream memoryStream = new MemoryStream();
                    BinaryFormatter binaryFormatter = new BinaryFormatter();
                    binaryFormatter.Serialize(memoryStream, PrintingEngineConfig);
                    // MemoryStream.ToArray still returns the written bytes after Close, so closing
                    // first is harmless.
                    memoryStream.Close();
                    return memoryStream.ToArray();
                }
                else return new byte[0];
            }
            set
            {
                if (value.Length != 0)
                {
                    MemoryStream memoryStream = new MemoryStream();
                    memoryStream.Write(value, 0, value.Length);
                    // The stream must be rewound after writing, or Deserialize would start at the
                    // end and find no data.
                    memoryStream.Seek(0, SeekOrigin.Begin);
                    BinaryFormatter binaryFormatter = new BinaryFormatter();
                    PrintingEngineConfig = (PrintingEngineConfig)binaryFormatter.Deserialize(memoryStream);
                    memoryStream.Close();
                }
                else
                {
                    PrintingEngineConfig = null;
                }
            }
        }


        public bool AskUserForProcessStep { get; set; }
        public bool HasReadCreationStep { get; set; }
        public bool HasEncodeCreationStep { get; set; }
        public bool HasHologramCreationStep { get; set; }
        public bool OnlyOneRecordAtTime { get; set; }
        public bool StrictlyCheckCSN { get; set; }
        public bool PrintingTemplateFromServer { get; set; }
        public bool NotAvailableStepsAreSuccess { get; set; }
        public bool ReadCreationStepFirst { get; set; }
        public bool EnsureTokenUse { get; set; }
        public bool CancelRecordOnCanceledCreationStep { get; set; }

        
        /// <summary>
        /// Task-specific device settings take precedence; when they are null, the process-wide
        /// shared instance is used.
        /// </summary>
        public DataWriterReaderLib.DWSharedConfiguration GetActualDeviceSettings()
        {
            return DeviceSettings ?? DataWriterReaderLib.DWSharedConfiguration.GetSingletonInstance();
        }
        
        /// <summary>
        /// Returns the next record index and, when increment is true, advances whichever counter it
        /// read. The owner template's counter is used when the template has data sources and the
        /// primary source (or the first one, if none is primary) is not reconfigured for tasks.
        /// Indexes then run across all tasks of that template. Example: template counter 5 with a
        /// non-reconfigured source returns 5, the template counter becomes 6 and the task counter
        /// is unchanged. DataTemplateOwner must be set.
        /// </summary>
        public int GetAccurateRecommendedStartIndex(bool increment = true)
        {
            int accurateRecommendedStartIndex = -1;
            if (DataTemplateOwner.DataSources.Count > 0)
            {
                DataSource.DataSource dataSource = DataTemplateOwner.PrimaryDataSource != null ? DataTemplateOwner.PrimaryDataSource : DataTemplateOwner.DataSources[0];
                if (!dataSource.ReconfigureForTasks)
                {
                    accurateRecommendedStartIndex = DataTemplateOwner.RecommendedStartIndex;
                    if (increment) DataTemplateOwner.RecommendedStartIndex++;
                }
            }
            // -1 marks "template counter not used". If the template counter itself held -1, the
            // task counter would be used instead.
            if (accurateRecommendedStartIndex == -1)
            {
                accurateRecommendedStartIndex = RecommendedStartIndex;
                if (increment) RecommendedStartIndex++;
            }
            return accurateRecommendedStartIndex;
        }
        /// <summary>
        /// Order matters here. The record joins the DB context first, because every default step
        /// takes its factory from record.DbLayer. Data sources then start navigation and allocate a
        /// record context before fields are added, and release it afterwards. With
        /// DontSaveRecordsInDB, the record is neither added nor saved and the index counter is not
        /// incremented, so successive unsaved records receive the same index.
        /// </summary>
        public void CreateNewRecord(TaskRecord record, CreationStep[] steps = null, bool save = true)
        {
            if (DontSaveRecordsInDB)
            {
                save = false;
            }
            else
            {
                record.DbLayer.SetContext<EncodingTask>(this);
                record.DbLayer.AddToDB();
            }

            record.TaskOwner = this;
            Records.Add(record);
            record.Index = GetAccurateRecommendedStartIndex(!DontSaveRecordsInDB);

            // Supplied steps replace the flag-based defaults entirely; each one is bound to this
            // record's DB context and to the record itself.
            if (steps != null)
            {
                foreach (CreationStep step in steps)
                {
                    step.DbLayer.SetContext<TaskRecord>(record);
                    step.Record = record;
                    record.ProcessSteps.Add(step);
                }
            }
            else
            {
                // The default step order is encode, then print (only with a printing configuration
                // and printing software set in the device settings), then hologram (only with a
                // printing configuration). Read comes either first or last, depending on
                // ReadCreationStepFirst. Example: with every flag on and read first, the steps are
                // Read, Encode, Print, Hologram.
                if (HasEncodeCreationStep)
                {
                    record.ProcessSteps.Add(new EncodeStep(record.DbLayer.GetFactory()) { Record = record });
                }
                if (PrintingEngineConfig != null)
                {
                    if (!string.IsNullOrEmpty(GetActualDeviceSettings().Print.PrintingSoftware))
                    {
                        record.ProcessSteps.Add(new PrintStep(record.DbLayer.GetFactory()) { Record = record });
                    }
                    if (HasHologramCreationStep)
                    {
                        record.ProcessSteps.Add(new HologramStep(record.DbLayer.GetFactory()) { Record = record });
                    }
                }
                if (HasReadCreationStep)
                {
                    CreationStep rStep = new ReadIdStep(record.DbLayer.GetFactory()) { Record = record };

                    if (ReadCreationStepFirst)
                    {
                        record.ProcessSteps.Insert(0, rStep);
                    }
                    else
                    {
                        record.ProcessSteps.Add(rStep);
                    }
                }
            }

            // Entry-queue sources are skipped. Every other source is positioned on the config
            // linked to this task (null when none is linked), starts navigation and allocates a
            // context for the record before fields are filled.
            foreach (DataSource.DataSource dataSource in DataTemplateOwner.DataSources)
            {
                if (!dataSource.UseAsEntryQueue)
                {
                    dataSource.SetCurrentDataSourceTaskConfig(dataSource.DataSourceTaskConfigs.FirstOrDefault((DataSourceTaskConfig d) => d.Task == this));
                    dataSource.StartNavigation(false);
                    dataSource.AllocateRecordContext(record);
                }
            }

            // Fields are added in ascending IndexOrder; ToList snapshots the ordered sequence
            // before the loop.
            foreach (DataTemplateField dataTemplateField in DataTemplateOwner.DataTemplateFields.OrderBy(f => f.IndexOrder).ToList())
            {
                record.AddFieldFromDataTemplate(dataTemplateField);
            }

            // This mirrors the setup loop: the same non-queue sources release the record context
            // and stop navigation.
            foreach (DataSource.DataSource dataSource in DataTemplateOwner.DataSources)
            {
                if (!dataSource.UseAsEntryQueue)
                {
                    dataSource.DestroyRecordContext(record);
                    dataSource.StopNavigation();
                }
            }

            // When save is false, neither the record nor its children are persisted;
            // DontSaveRecordsInDB forces this.
            if (save)
            {
                record.DbLayer.SaveToDB();
                record.DbLayer.SaveChildrensToDB();
            }
        }
        /// <summary>
        /// Creates a record with this task's DB factory, runs the same setup, and returns it.
        /// </summary>
        public TaskRecord CreateNewRecord(CreationStep[] steps = null, bool save = true)
        {
            TaskRecord record = new TaskRecord(DbLayer.GetFactory());
            CreateNewRecord(record, steps, save);
            return record;
        }

        public override object Clone()
        {
            EncodingTask task = new EncodingTask();
            this.Clone(task);
            return task;
        }

        /// <summary>
        /// Copies configuration onto an existing task. Date is set to the current time rather than
        /// copied. Records, WorkControllerLinks, DataSourceTaskConfigs, TaskLog and Name are left
        /// as the target had them. DataTemplateOwner and InitialEncodingTemplate are assigned by
        /// reference, while PrintingEngineConfig goes through its own Clone.
        /// </summary>
        public override void Clone(object copy)
        {
            EncodingTask task = copy as EncodingTask;

            task.DataTemplateOwner = DataTemplateOwner;
            task.InitialEncodingTemplate = InitialEncodingTemplate;
            task.IsLocked = IsLocked;
            task.HasUnlimitedRecords = HasUnlimitedRecords;

            task.Date = DateTime.Now;
            task.RecommendedStartIndex = RecommendedStartIndex;
            task.HasReadCreationStep = HasReadCreationStep;
            task.HasEncodeCreationStep = HasEncodeCreationStep;
            task.HasHologramCreationStep = HasHologramCreationStep;
            task.NotAvailableStepsAreSuccess = NotAvailableStepsAreSuccess;
            task.ReadCreationStepFirst = ReadCreationStepFirst;
            task.EnsureTokenUse = EnsureTokenUse;
            task.CancelRecordOnCanceledCreationStep = CancelRecordOnCanceledCreationStep;

            if (PrintingEngineConfig != null)
            {
                task.PrintingEngineConfig = PrintingEngineConfig.Clone() as PrintingEngineConfig;
            }
        }


        /// <summary>
        /// Disposes any factory passed in, opens a new one, and returns the task with this
        /// Identifier from among the tasks the default user may encode records for. It throws when
        /// there is no match. The caller owns the new factory through the ref parameter and must
        /// dispose it.
        /// </summary>
        private EncodingTask GetTaskObject(ref DbLayerQueryFactory instanceTaskQuery)
        {
            if (instanceTaskQuery != null)
            {
                instanceTaskQuery.Dispose();
                instanceTaskQuery = null;
            }
            instanceTaskQuery = DbLayerQueryFactory.GetInstance(true);
            var encodingTasks = instanceTaskQuery.CreateEncodingTaskQueryDb().GetAllEncodingTasks(Process.LocalWorkController.DefaultUser, AccessRights.EncodeRecords).ToArray();
            foreach (EncodingTask task in encodingTasks)
            {
                if (task.Identifier == Identifier)
                {
                    return task;
                }
            }
            throw new Exception("Task not found");
        }

        /// <summary>
        /// Cleans the fields of each record of the database copy of this task, not of this
        /// instance's Records. At every 1000th position (i = 1000, 2000, …), after cleaning that
        /// record, it disposes the factory, reloads the task, and continues at the same index in
        /// the reloaded Records. The last factory is disposed after the loop.
        /// </summary>
        public void CleanRecords()
        {
            DbLayerQueryFactory taskQuery = null;
            EncodingTask task = GetTaskObject(ref taskQuery);

            for (int i = 0; i < task.Records.Count; i++)
            {
                task.Records[i].CleanFields();

                if ((i % 1000) == 0 && i != 0)
                {
                    if (taskQuery != null)
                    {
                        taskQuery.Dispose();
                    }
                    taskQuery = null;
                    task = GetTaskObject(ref taskQuery);
                }
            }


            if (taskQuery != null)
            {
                taskQuery.Dispose();
            }
            taskQuery = null;
        }

        /// <summary>
        /// Needs DataTemplateOwner, unlike ToString, which tolerates a missing owner.
        /// </summary>
        public string GetDescription()
        {
            return string.Format("{0}: {1}", Resources.TaskName, Name) + Environment.NewLine + DataTemplateOwner.GetDescription();
        }

        public override string ToString()
        {
            return string.Format("{0} : {1} - {2} ({3})", Identifier, Name, DataTemplateOwner != null ? DataTemplateOwner.Name : string.Empty, this.Date);
        }
    }
}
