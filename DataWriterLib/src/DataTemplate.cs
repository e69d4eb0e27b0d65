/*
 * A data template ties an encoding template to data sources and to a list of data fields, and it
 * produces encoding tasks. CreateNewTask links the per-source task configurations and decides how
 * many records to create: the explicit count, the records left in the primary or first source, or
 * unlimited for a live source or no source. It then saves the task and generates the records
 * either inline or on a new thread. CleanFields keeps DataTemplateFields in step with the encoding
 * template's data fields, and GetAllServicesFields groups field names by service.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.ComponentModel.DataAnnotations.Schema;
using DataWriter.DbLayer;
using d3lwinformstools;
using DataWriterLib.DataSource;
using log4net;
using DataWriterLib.Chip;
using DataWriterLib.Process;
using DataWriterSelfUILib;

#region Usings of Resources
using System.Windows.Forms;
using System;
using DataWriterLib.Properties;
using System.Diagnostics;
#endregion

namespace DataWriterLib
{
    #region Classes

    public class DataTemplate : DWObject<DataTemplate>
    {
        #region Fields

        public string Name { get; set; }
        /// <summary>
        /// Used for record-creation errors when no message box can be shown.
        /// </summary>
        protected static readonly ILog Log = LogManager.GetLogger(typeof(DataTemplate));

        #endregion


        //Constructeur
        public DataTemplate()
            : base(null)
        {
            // The collections start empty so that callers and CreateNewTask can use them without
            // null checks.
            DataSources = new List<DataSource.DataSource>();
            DataTemplateFields = new List<DataTemplateField>();
            Tasks = new List<EncodingTask>();
        }

        #region Associations

        public virtual EncodingTemplate EncodingTemplate { get; set; }

        public virtual List<DataSource.DataSource> DataSources { get; set; }

        public virtual DataSource.DataSource PrimaryDataSource { get; set; }

        public int RecommendedStartIndex { get; set; }

        public virtual List<DataTemplateField> DataTemplateFields { get; set; }

        public virtual List<EncodingTask> Tasks { get; set; }
        #endregion


        #region methods

        /// <summary>
        /// Returns if a datasource will be used on a live update stage.
        /// </summary>
        /// <param name="dataSource">The datasource to test.</param>
        /// <param name="stage">The update stage.</param>
        /// <returns>True if the datasource is used otherwise false.</returns>
        public bool IsDataSourceUsedOnStage(DataSource.DataSource dataSource, DataSourceStage stage)
        {
            // The break leaves only the inner loop, but once result is true it stays true, so the
            // answer is true if any link of any field matches both the stage and the source.
            var result = false;
            foreach (var dataTemplateField in DataTemplateFields)
            {                
                foreach (var fieldLink in dataTemplateField.DataTemplateSourceFieldLinks)
                {
                    if (fieldLink.DataSourceField != null && fieldLink.LiveStage == stage && fieldLink.DataSourceField.DataSource == dataSource)
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;

        }

        /// <summary>
        /// Creates a new task with the given number of records.
        /// </summary>
        /// <param name="nbRecords">Number of record to create</param>
        public EncodingTask CreateNewTask(string name, int nbRecords, Dictionary<DataSource.DataSource, DataSourceTaskConfig> dsConfigs = null, bool dontSaveInDb = false)
        {
            // Convenience overload that creates records on the calling thread with no progress
            // callback.
            return CreateNewTask(name, nbRecords, dsConfigs, dontSaveInDb, false, null);
        }
        
        public EncodingTask CreateNewTask(string name, int nbRecords, Dictionary<DataSource.DataSource, DataSourceTaskConfig> dsConfigs, bool dontSaveInDb, bool async, Action <int, int> notifyRecordCreated)
        {
            var task = new EncodingTask { Name = name, DataTemplateOwner = this, DontSaveRecordsInDB = dontSaveInDb, };

            // Each non-null configuration is linked both ways, to the new task and to its data
            // source, which is taken from the dictionary key; null values are skipped.
            if (dsConfigs != null)
            {
                foreach (var pair in dsConfigs)
                {
                    if (pair.Value != null)
                    {
                        pair.Value.Task = task;
                        pair.Value.DataSource = pair.Key;
                        pair.Key.DataSourceTaskConfigs.Add(pair.Value);
                        task.DataSourceTaskConfigs.Add(pair.Value);
                    }
                }
            }

            // When dsConfigs is given, every source in DataSources must be one of its keys,
            // otherwise the dictionary indexer throws before the task is saved.
            if (DataSources.Count > 0)
            {
                //initialisation of the data sources
                if(dsConfigs != null)
                    foreach (DataSource.DataSource dataSource in DataSources)
                        dataSource.SetCurrentDataSourceTaskConfig(dsConfigs[dataSource]);
                    
                // Example: with nbRecords 0, no primary source and a first source that is not live
                // with 120 records left, the task gets 120 records; a live source instead marks
                // the task unlimited.
                var countingSource = PrimaryDataSource ?? DataSources[0];
                if (nbRecords == 0)
                {
                    if (countingSource.IsLiveSource)
                    {
                        task.HasUnlimitedRecords = true;
                    }
                    else
                    {
                        nbRecords = countingSource.GetRecordsLeft();
                    }
                }
            }
            else if (nbRecords == 0)
            {
                // With no data source, a zero count also means an unlimited task.
                task.HasUnlimitedRecords = true;
            }

            task.Date = System.DateTime.Now;

            // The task is saved before any record is created.
            task.DbLayer.SetContext(this);
            task.DbLayer.SaveToDB();

            // The thread that creates the data
            var work = new System.Action(() =>
            {
                // Unlimited tasks keep nbRecords at 0, so no records are created up front.
                if (nbRecords > 0)
                {
                    for (int i = 0; i < nbRecords; i++)
                    {
                        try
                        {
                            // The second argument is true for the first record, every thirtieth
                            // and the last; for 65 records that is i = 0, 30, 60 and 64.
                            task.CreateNewRecord(null, (i == nbRecords - 1) || (i % 30 == 0));
                            // The callback receives the count created so far and the count
                            // remaining, so after the first of 65 records it gets (1, 64).
                            if (notifyRecordCreated != null)
                                notifyRecordCreated(i + 1, nbRecords - (i + 1));
                        }
                        catch (Exception ex)
                        {
                            // The first failure stops the loop, so the task keeps only the records
                            // created before it. A message box appears only in an interactive
                            // session without a debugger; otherwise the error is logged.
                            if (Environment.UserInteractive && !Debugger.IsAttached)
                            {
                                MessageBox.Show(ex.Message + (ex.InnerException != null ? Environment.NewLine + ex.InnerException.Message : ""), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                Log.Info(ex);
                            }
                            break;
                        }
                    }
                }
            });

            // In async mode the task is returned while records are still being created on the new
            // thread, and only the callback reports progress.
            if (async)
            {
                var thr = new System.Threading.Thread(work.Invoke);
                thr.Start();
            }
            else
            {
                work();
            }

            return task;
        }

        /// <summary>
        /// Copies only the name, the encoding template reference and the start index; the data
        /// sources, fields and tasks of the copy stay the empty lists made by the constructor.
        /// </summary>
        public override object Clone()
        {
            DataTemplate copy = new DataTemplate();
            Clone(copy);
            return copy;
        }

        public override void Clone(object copy)
        {
            DataTemplate copyDT = copy as DataTemplate;
            if(copyDT == null)
            {
                // A target that is not a DataTemplate is silently left unchanged.
                return;
            }
            
            copyDT.Name = Name;
            copyDT.EncodingTemplate = EncodingTemplate;
            copyDT.RecommendedStartIndex = RecommendedStartIndex;
        }

        public void CleanFields()
        {
            IEnumerable<EncodingTemplateField> fields = EncodingTemplate.GetAllDataFields();

            // Only encoding fields whose template field has left the encoding template are
            // removed, and action fields are kept. ToList takes a snapshot so that
            // DataTemplateFields can be modified inside the loop.
            foreach (DataTemplateField field in DataTemplateFields.Where(field => field is DataTemplateEncodingField && !fields.Contains((field as DataTemplateEncodingField).TemplateField)).ToList())
            {
                DataTemplateFields.Remove(field);
                
                // A snapshot is iterated while each record field is detached from its record and
                // deleted from the database.
                foreach (TaskRecordField record in field.TaskRecordFields.ToArray())
                {
                    record.Record.Fields.Remove(record);
                    record.DbLayer.DeleteFromDB();
                }
                
                field.TaskRecordFields.Clear();
                field.DbLayer.DeleteFromDB();
            }

            // Adds an encoding field for each template data field with no matching name. Matching
            // uses GetDefaultFieldName, so any field with that name, including an action field,
            // counts as present.
            foreach (EncodingTemplateField field in fields)
            {
                if (DataTemplateFields.FirstOrDefault(f => f.GetDefaultFieldName() == field.Name) == null)
                {
                    DataTemplateEncodingField dataField = new DataTemplateEncodingField();
                    dataField.DataTemplate = this;
                    dataField.TemplateField = field;
                    DataTemplateFields.Add(dataField);
                }
            }


        }

        /// <summary>
        /// Returns one entry per service, listing only the names that also have a data template
        /// field, ordered by IndexOrder rather than by service order. For example, if a service
        /// lists B then A, with A at IndexOrder 1 and B at 2, the entry holds A then B.
        /// </summary>
        public ServiceInfo[] GetAllServicesFields(string typeFilter = "")
        {
            List<ServiceInfo> result = new List<ServiceInfo>();

            IDictionary<string, string[]> services = EncodingTemplate.GetAllServicesFields(typeFilter);

            List<DataTemplateField> dtfields = DataTemplateFields.OrderBy(f => f.IndexOrder).ToList();

            foreach (var service in services)
            {
                List<string> temp = new List<string>();
                foreach (DataTemplateField field in dtfields)
                {
                    if (service.Value.Contains(field.GetDefaultFieldName()))
                    {
                        temp.Add(field.GetDefaultFieldName());
                    }
                }

                result.Add(new ServiceInfo(service.Key, temp.ToArray()));
            }

            return result.ToArray();
        }

        public void CleanTasks()
        {
            // Every task's records are cleaned first, then the shared database context is reset.
            foreach (EncodingTask task in Tasks)
            {
                task.CleanRecords();
            }

            DbLayerFactory.GetSingletonInstance().ResetContext();
        }

        public string GetDescription()
        {
            return EncodingTemplate.GetDescription();
        }
        #endregion
    } // end class DataTemplate : DWObject<DataTemplate>

    #endregion

} // end namespace DataWriterLib
