using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DataWriter.DbLayer;
using DataWriterLib;
using DataWriterLib.Database;
using DataWriterLib.Chip;
using DataWriterLib.Process;
using MemoryCardChip;
using Xunit;

// The engine keeps its database layer, configuration and plugins in static singletons: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataWriter.Tests
{
    /// <summary>
    /// Starts the engine as the program does: plugins from the folders beside it (DbLayers holds the PostgreSQL
    /// layer), then the configuration, which picks the database layer. The first use creates the schema afresh.
    /// </summary>
    public static class DataWriterDatabase
    {
        private static readonly object sync = new object();
        private static bool started;

        public static DbLayerQueryFactory Start()
        {
            lock (sync)
            {
                if (!started)
                {
                    FactoryHelper.LoadAllPlugins();
                    DWConfiguration.GetSingletonInstance().DbLayerConfig.RecreateDatabase();
                    started = true;
                }
                else
                {
                    // Other tests replace the plugin list and the layer singleton: take the configured ones again.
                    DbLayerFactory.LoadPlugins();
                }
                DWConfiguration.GetSingletonInstance().CreateInstancesFromConfig();
                return DbLayerQueryFactory.GetSingletonInstance();
            }
        }

        /// <summary>
        /// An encoding template for memory cards whose action writes the data template field EmployeeId, and a
        /// task of that data template with one record per value.
        /// </summary>
        public static EncodingTask CreateTask(string name, params string[] employeeIds)
        {
            var template = new EncodingTemplate { Name = name + " template", Type = MemoryCardChipFactory.ChipType, Root = new RootChipAction() };
            var write = new WriteZoneAction { Offset = 32, Length = 16 };
            template.Root.AddChildren(write);
            EncodingTemplate.ChangeChipObjectOwner(template.Root, template);
            template.DbLayer.SaveToDB();

            var dataTemplate = new DataTemplate { Name = name + " data", EncodingTemplate = template };
            var field = new DataTemplateActionField { Name = "EmployeeId", ActionField = "Data", Action = write, DataTemplate = dataTemplate };
            dataTemplate.DataTemplateFields.Add(field);
            write.DataTemplateActionFields.Add(field);
            template.DataTemplates.Add(dataTemplate);
            dataTemplate.DbLayer.SaveToDB();
            dataTemplate.DbLayer.SaveChildrensToDB();

            EncodingTask task = dataTemplate.CreateNewTask(name, employeeIds.Length);
            for (int i = 0; i < employeeIds.Length; i++)
            {
                task.Records[i].GetFieldByName("EmployeeId").Value = employeeIds[i];
                task.Records[i].DbLayer.SaveChildrensToDB();
            }
            return task;
        }

        /// <summary>Tells the process that its client is ready for each record, as an encoding view does.</summary>
        public static IDisposable ClientReady(Action notify)
        {
            var stop = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                while (!stop.WaitOne(50))
                {
                    try { notify(); }
                    catch (Exception) { }
                }
            }) { IsBackground = true };
            thread.Start();
            return new Stopper(stop);
        }

        private class Stopper : IDisposable
        {
            private readonly ManualResetEvent stop;
            public Stopper(ManualResetEvent stop) { this.stop = stop; }
            public void Dispose() { stop.Set(); }
        }
    }
}
