/*
 * Plugin base that turns a JSON encoding description into chip actions. LoadPlugins fills a static
 * registry from the Chips and ConfigurationStorages plugin folders, and GetPlugin needs it to run
 * first, then picks a factory by its Type. Load reads the shared core settings and builds the data
 * source from the same JSON text.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using DataWriterLib.DataSource;
using DataWriterReaderLib;
using DataWriterLib.Service;

namespace DataWriterLib.Chip
{
    public abstract class JSONEncodingFactory
    {
        internal static IEnumerable<JSONEncodingFactory> jsonEncodingFactories;

        public abstract string Type { get; }
        public abstract string CardType { get; }

        public long EncodingCost { get; set; }
        public bool FormatFirst { get; set; }
        public string PrintTemplate { get; set; }
        public string ScreenTemplate { get; set; }

        public abstract ChipAction GetChipAction(EncodingTemplate template);

        public virtual DataTemplate CustomDataFields(DataTemplate datatemplate)
        {
            return datatemplate;
        }

        /// <summary>
        /// Factories from both folders share one registry, with Chips enumerated first, so for a
        /// duplicate Type GetPlugin returns the Chips factory.
        /// </summary>
        public static void LoadPlugins(string baseDirectory = null)
        {
            //ChipPlugins and ConfigurationStorages
            jsonEncodingFactories = PluginHelper<JSONEncodingFactory>.GetAll("Chips", baseDirectory)
                .Concat(PluginHelper<JSONEncodingFactory>.GetAll("ConfigurationStorages", baseDirectory));
        }

        public static JSONEncodingFactory GetPlugin(string type)
        {
            // If this assertion fails and execution goes on, the foreach below fails on the null
            // registry.
            Trace.Assert(jsonEncodingFactories != null, "Please load plugins first.");

            // The first factory whose Type equals the argument is returned; no match gives null.
            JSONEncodingFactory chipPlugin = null;
            foreach (JSONEncodingFactory it in jsonEncodingFactories)
            {
                if (it.Type == type)
                {
                    chipPlugin = it;
                    break;
                }
            }
            return chipPlugin;
        }

        public bool ManuallyCreateRecords { get; set; }
        public DataSource.DataSource DataSource { get; set; }

        public virtual bool Load(string content)
        {
            // Only the core keys are read here. Missing keys leave defaults (0, false, null).
            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<JSONCore>(content);
            EncodingCost = result.EncodingCost;
            FormatFirst = result.FormatFirst;
            PrintTemplate = result.PrintTemplate;
            ScreenTemplate = result.ScreenTemplate;

            //Set DataSource
            bool manuallyCreateRecords = false;
            // The data source is built separately from the whole JSON text and reports through the
            // out parameter whether records must be created manually.
            DataSource = JSONDataSourceFactory.GetDataSource(content, out manuallyCreateRecords);
            ManuallyCreateRecords = manuallyCreateRecords;

            return true;
        }

        /// <summary>
        /// The JSON key names come from the DataMember names, e.g. encoding_cost for EncodingCost.
        /// </summary>
        [System.Serializable]
        [System.Runtime.Serialization.DataContractAttribute]
        public class JSONCore
        {
            [System.Runtime.Serialization.DataMemberAttribute(Name = "encoding_cost")]
            public long EncodingCost { get; set; }

            [System.Runtime.Serialization.DataMemberAttribute(Name = "format_first")]
            public bool FormatFirst { get; set; }

            [System.Runtime.Serialization.DataMemberAttribute(Name = "printtemplate")]
            public string PrintTemplate { get; set; }

            [System.Runtime.Serialization.DataMemberAttribute(Name = "screentemplate")]
            public string ScreenTemplate { get; set; }
        }
    }
}
